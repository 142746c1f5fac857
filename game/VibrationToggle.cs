/*
 * A standalone vibration toggle: each click inverts the vibration flag, swaps the button sprite to
 * match, and vibrates the device once when vibration has just been turned on.
 */
using UnityEngine;

public class VibrationToggle : MonoBehaviour {
	public string OffTexture;
	public string OnTexture;
	private UISprite btnImage;


	// Use this for initialization
	void Start ()
	{
		btnImage = GetComponent<UISprite>();
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;
		btnImage.SetDirty();
	}
	
	void OnClick()
	{
		Prefences.p.setVibration(!Prefences.p.IsVibrationActive());
		btnImage.spriteName = Prefences.p.IsVibrationActive() ? OnTexture : OffTexture;
		btnImage.SetDirty();

		// "vib" ends as 0 when vibration is now on and 1 when it is off.
		PlayerPrefs.SetInt("vib", 1);
		if(Prefences.p.IsVibrationActive())
		{
			Handheld.Vibrate();
			Debug.Log("within condition");
			PlayerPrefs.SetInt("vib", 0);
		}
		Debug.Log("vibration Button");
	}


}
