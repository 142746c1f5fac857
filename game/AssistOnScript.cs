/*
 * Shows the other half of the movement-assist toggle pair, picking its sprite name and picture
 * from Prefences.p. A click flips the stored flag through AssistOffScript.clicked, then redraws
 * this button, and Update repeats the redraw every frame.
 */
using UnityEngine;
 
public class AssistOnScript : MonoBehaviour
{
	public AssistOffScript musicOffControl;
	public string OffTexture, OnTexture;
	private UISprite btnImage;
	public UI2DSprite setMusicSprite;
	public Sprite musicOnSprite, musicOffSprite;
	// Use this for initialization
	void Start ()
	{
		btnImage = GetComponent<UISprite>();
		btnImage.spriteName = Prefences.p.IsMovementAssistActive () ? OnTexture : OffTexture;
		// When assist is on, this side shows musicOnSprite.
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
		// The flip must happen first so that the redraw below reads the new flag.
		musicOffControl.clicked();
		
		// Redraws a second time, since clicked has already called setMusicONState(false) on this
		// button.
		setMusicONState(true);
	}
	public void setMusicONState(bool state)
	{
		btnImage.spriteName =Prefences.p.IsMovementAssistActive () ? OnTexture :  OffTexture;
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
	}
	
	void Update()
	{
		btnImage.spriteName =Prefences.p.IsMovementAssistActive () ? OnTexture :  OffTexture;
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
