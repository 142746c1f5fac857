/*
 * Shows the sound setting as the on half of a paired button, laid out like AssistOnScript but
 * reading IsSoundActive. A click flips the setting through MusicOffScript.clicked and then
 * redraws. Every call to setMusicONState also stops the music and starts MenuBg again.
 */
using UnityEngine;
 
public class MusicONScript : MonoBehaviour
{
	public MusicOffScript musicOffControl;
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
			Debug.Log("u on big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("u on small");
		}
		btnImage.SetDirty();
	}

	void OnClick()
	{
		// The flip must run first so that setMusicONState below reads the new flag.
		musicOffControl.clicked();
		
		setMusicONState(true);
	}
	public void setMusicONState(bool state)
	{
		btnImage.spriteName =Prefences.p.IsSoundActive () ? OnTexture :  OffTexture;
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("d on big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("d on small");
		}
		btnImage.SetDirty();
		// A click on this button reaches this restart twice, once from MusicOffScript and once
		// from the call below clicked, while MusicOffScript restarts the music once more.
		MusicPlayer.mp.StopMusic();
		MusicPlayer.mp.PlayOnlyOneInstance( MusicPlayer.mp.MenuBg );
		Debug.Log("music Button");
	}
	
	void Update()
	{
		btnImage.spriteName =Prefences.p.IsSoundActive () ? OnTexture :  OffTexture;
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("u on big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("u on small");
		}
	}
}
