/*
 * Drives one half of a paired vibration button. Its UISprite shows OnTexture or OffTexture
 * according to Prefences.p.IsVibrationActive(), and the linked UI2DSprite shows the opposite
 * image: musicOffSprite while vibration is active. A click flips the stored preference here, then
 * asks the paired VibrationOnScript to redraw. Update re-reads the preference every frame, so both
 * buttons follow changes made elsewhere.
 */
using UnityEngine;

public class VibrationOffScript : MonoBehaviour {


	public VibrationOnScript musicOnControl;

	public string OffTexture;
	public string OnTexture;
	private UISprite btnImage;
	public UI2DSprite setMusicSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;

	// Use this for initialization
	void Start ()
	{
		btnImage = GetComponent<UISprite>();
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;
		if(btnImage.spriteName == OnTexture)
		{
			setMusicSprite.sprite2D = musicOffSprite;
			Debug.Log("u off big");
		}
		else if(btnImage.spriteName == OffTexture)
		{
			setMusicSprite.sprite2D = musicOnSprite;
			Debug.Log("u off small");
		}
		btnImage.SetDirty();
	}

	/// <summary>
	/// Public entry that VibrationOnScript calls, so a click on either button performs the same
	/// single toggle.
	/// </summary>
	public void clicked()
	{
		OnClick();
	}

	void OnClick()
	{
		Debug.Log("off Clicked");
		setMusicOFFState(true);
		musicOnControl.setMusicONState(false);
	}

	/// <summary>
	/// Toggles rather than sets: the state argument is never read, so each call inverts the stored
	/// value once.
	/// </summary>
	public void setMusicOFFState(bool state)
	{
		Prefences.p.setVibration(!Prefences.p.IsVibrationActive());
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;
		if(btnImage.spriteName == OnTexture)
		{
			setMusicSprite.sprite2D = musicOffSprite;
			Debug.Log("d off big");
		}
		else if(btnImage.spriteName == OffTexture)
		{
			setMusicSprite.sprite2D = musicOnSprite;
			Debug.Log("d off big");
		}
		btnImage.SetDirty();
	}

	void Update()
	{
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;
		if(btnImage.spriteName == OnTexture)
		{
			setMusicSprite.sprite2D = musicOffSprite;
			Debug.Log("u off big");
		}
		else if(btnImage.spriteName == OffTexture)
		{
			setMusicSprite.sprite2D = musicOnSprite;
			Debug.Log("u off small");
		}
	}
}
