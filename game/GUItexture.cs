/*
 * Rescales this GUITexture's pixel inset once at start, from a 1920 by 1200 layout to the current
 * screen, and stores the result in pixelinset. For example, an x of 960 becomes 640 on a screen
 * 1280 wide.
 */
using UnityEngine;

public class GUItexture : MonoBehaviour {

	public Rect pixelinset;

	void Start()
	{
		GUITexture gui_texture = GetComponent<GUITexture>();
		gui_texture.pixelInset = new Rect(gui_texture.pixelInset.x * Screen.width/1920f,gui_texture.pixelInset.y*Screen.height/1200f,
                                          gui_texture.pixelInset.width/1920f * Screen.width, gui_texture.pixelInset.height/1200f * Screen.height);
		pixelinset = gui_texture.pixelInset;
	}
}
