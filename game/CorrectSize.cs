using UnityEngine;

public class CorrectSize : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GUITexture guiTexture = GetComponent<GUITexture> ();
		// Rescales the inset from an 800x480 layout to the screen. An x of 100 on a screen 1600
		// wide becomes 200.
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x * Screen.width/800,guiTexture.pixelInset.y * Screen.height/480,guiTexture.pixelInset.width * Screen.width/800,guiTexture.pixelInset.height * Screen.height/480);
	}
}
