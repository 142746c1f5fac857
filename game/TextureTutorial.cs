/*
 * Shows one of two tutorial images, swipe or touch, picked from the stored preference, and bumps a
 * saved showing count each time. checkForTapUpdate then moves the game to the controls-ready state
 * and hides both images.
 */
using UnityEngine;

public class TextureTutorial : MonoBehaviour 
{

	static public TextureTutorial tt;

	public bool       isTutorialVisible = false;

	public GameObject swipeTexture;
	public GameObject touchTexture;

	private void Awake() {
		// Each Awake overwrites the shared static, so the last one to run wins.
		tt = this;
	}


	public void checkForTapUpdate() {

		// GetMouseButton stays true on every frame the button is held.
		if (Input.GetMouseButton(0))
		{
			GameStateManager.gsm.changeState_Tutorial_ControlsReady();
			Hide ();
		}

	}


	public void Show() {

		Prefences.p.setTutorialCount (Prefences.p.getTutorialCount () + 1);

		isTutorialVisible = true;

		if (Prefences.p.IsSwipeActive()) {
			swipeTexture.SetActive(true);
			touchTexture.SetActive(false);
		} else {
			touchTexture.SetActive(true);
			swipeTexture.SetActive(false);
		}
	}

	public void Hide() {	
		isTutorialVisible = false;
		touchTexture.SetActive(false);
		swipeTexture.SetActive(false);
	}
	


}
