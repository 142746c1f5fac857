using UnityEngine;

public class MusicToggleBtn : MonoBehaviour
{
    public string OffTexture;
    public string OnTexture;
    /// <summary>
    /// Fetched in Start, so OnClick depends on Start having run first.
    /// </summary>
    UISprite btnImage;
    public UI2DSprite setMucisSprite;
    public Sprite musicOnSprite;
    public Sprite musicOffSprite;

	void Start ()
	{
		btnImage = GetComponent<UISprite>();
        btnImage.spriteName = (Prefences.p.IsSoundActive()) ? OnTexture : OffTexture;
        btnImage.SetDirty();
	}
	
    void OnClick()
    {
        // Flips the stored sound setting before the sprite is chosen, so the icon reflects the new
        // state.
        Prefences.p.setSound(!Prefences.p.IsSoundActive());
        btnImage.spriteName = (Prefences.p.IsSoundActive()) ? OnTexture : OffTexture;
        btnImage.SetDirty();

        // Music is stopped and the menu background requested whichever way the setting was
        // flipped.
        MusicPlayer.mp.StopMusic();
        MusicPlayer.mp.PlayOnlyOneInstance(MusicPlayer.mp.MenuBg);
        Debug.Log("music Button");
    }
}
