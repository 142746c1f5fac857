using UnityEngine;

public class CorrectSize : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GUITexture g = GetComponent<GUITexture> ();
		// Rescales the inset from an 800x480 layout to the screen. An x of 100 on a screen 1600
		// wide becomes 200.
		g.pixelInset = new Rect(g.pixelInset.x * Screen.width/800,g.pixelInset.y * Screen.height/480,g.pixelInset.width * Screen.width/800,g.pixelInset.height * Screen.height/480);
	}
}
