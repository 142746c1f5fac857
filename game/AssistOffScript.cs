/*
 * Drives one half of a paired toggle for the movement-assist flag. It reads the flag from
 * Prefences.p to pick its sprite name and picture, and it is the only one of the pair that flips
 * the stored flag. A click here flips the flag, then asks the paired AssistOnScript to redraw.
 * Update re-reads the flag every frame, so both buttons follow the preference.
 */
using UnityEngine;
 
public class AssistOffScript : MonoBehaviour
{
	public AssistOnScript  musicOnControl;
	public string OffTexture, OnTexture;
	private UISprite btnImage;
	public UI2DSprite setMusicSprite;
	public Sprite musicOnSprite, musicOffSprite;

	// Use this for initialization
	void Start ()
	{
		btnImage = GetComponent<UISprite>();
		btnImage.spriteName = Prefences.p.IsMovementAssistActive () ? OnTexture : OffTexture;
		
		// When assist is on, this button shows musicOffSprite, which is the reverse of the mapping
		// in AssistOnScript.
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("u off big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("u off small");
		}
		btnImage.SetDirty();
	}
	
	/// <summary>
	/// Public entry so AssistOnScript can cause the same flip as a direct click on this button.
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
		
		// Each call inverts the stored flag, so two calls in a row leave the setting unchanged.
		Prefences.p.setMovementAssist(!Prefences.p.IsMovementAssistActive ());
		btnImage.spriteName = Prefences.p.IsMovementAssistActive () ? OnTexture : OffTexture;
		
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("d off big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("d off big");
		}

		btnImage.SetDirty();
	}
	
	void  Update()
	{
		// Redraws every frame from the stored flag, so the picture follows changes made anywhere
		// else.
		btnImage.spriteName = Prefences.p.IsMovementAssistActive () ? OnTexture : OffTexture;
		
		if(btnImage.spriteName==OnTexture)
		{
			setMusicSprite.sprite2D=musicOffSprite;
			Debug.Log("u off big");
		}
		else if(btnImage.spriteName==OffTexture)
		{
			setMusicSprite.sprite2D=musicOnSprite;
			Debug.Log("u off small");
		}
	}
}
