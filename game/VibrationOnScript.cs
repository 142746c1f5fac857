/*
 * Draws the other half of the paired vibration button, mirroring VibrationOffScript with the
 * sprite mapping reversed: while vibration is active the linked UI2DSprite shows musicOnSprite. It
 * never writes the preference itself; it only reads it in Start, in every Update and in
 * setMusicONState.
 */
using UnityEngine;

public class VibrationOnScript : MonoBehaviour {
	public VibrationOffScript musicOffControl;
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
			setMusicSprite.sprite2D = musicOnSprite;
			Debug.Log("u on big");
		}
		else if(btnImage.spriteName == OffTexture)
		{
			setMusicSprite.sprite2D = musicOffSprite;
			Debug.Log("u on small");
		}

		btnImage.SetDirty();
	}
	
	void OnClick()
	{
		// The partner flips the preference and already calls setMusicONState, so the next line
		// only redraws again.
		musicOffControl.clicked();
		setMusicONState(true);
	}

	/// <summary>
	/// Redraw only: state is ignored and the preference is unchanged.
	/// </summary>
	public void setMusicONState(bool state)
	{
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;

		if(btnImage.spriteName == OnTexture)
		{
			setMusicSprite.sprite2D = musicOnSprite;
			Debug.Log("d on big");
		}
		else if(btnImage.spriteName == OffTexture)
		{
			setMusicSprite.sprite2D = musicOffSprite;
			Debug.Log("d on small");
		}
		btnImage.SetDirty();
	}

	void Update()
	{
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;
		if(btnImage.spriteName == OnTexture)
		{
			setMusicSprite.sprite2D = musicOnSprite;
			Debug.Log("u on big");
		}
		else if(btnImage.spriteName == OffTexture)
		{
			setMusicSprite.sprite2D = musicOffSprite;
			Debug.Log("u on small");
		}
	}
}
