/*
 * Holds the only code that flips the sound setting. A click, whether direct or forwarded from
 * MusicONScript through clicked, inverts the flag in Prefences.p, redraws this button, restarts
 * MenuBg through MusicPlayer.mp and asks MusicONScript to redraw. Unlike the assist pair, both
 * buttons here show musicOnSprite when sound is on.
 */
using UnityEngine;
 
public class MusicOffScript : MonoBehaviour
{
	public MusicONScript  musicOnControl;
	public string OffTexture, OnTexture;
	private UISprite btnImage;
	public UI2DSprite setMusicSprite;
	public Sprite musicOnSprite, musicOffSprite;

	// Use this for initialization
	void Start ()
	{
		btnImage = GetComponent<UISprite>();
		btnImage.spriteName = Prefences.p.IsSoundActive () ? OnTexture : OffTexture;
		
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("u off big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("u off small");
		}
		btnImage.SetDirty();
	}
	
	/// <summary>
	/// Public entry so MusicONScript can cause the same flip as a direct click.
	/// </summary>
	public void  clicked()
	{
		OnClick();
	}

	void OnClick()
	{
		Debug.Log("off Clicked");
		setMusicOFFState(true);
		musicOnControl.setMusicONState(false);
	}

	public void setMusicOFFState( bool state )
	{
		
		// Each call inverts the stored flag, so a second call within the same click would undo the
		// first.
		Prefences.p.setSound(!Prefences.p.IsSoundActive ());
		btnImage.spriteName = Prefences.p.IsSoundActive () ? OnTexture : OffTexture;
		
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("d off big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("d off big");
		}

		btnImage.SetDirty();
		MusicPlayer.mp.StopMusic();
		MusicPlayer.mp.PlayOnlyOneInstance( MusicPlayer.mp.MenuBg );
		Debug.Log("music Button");
	}
	
	void  Update()
	{
		btnImage.spriteName = Prefences.p.IsSoundActive () ? OnTexture : OffTexture;
		
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("u off big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("u off small");
		}
	}
}
