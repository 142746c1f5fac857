/*
 * Drives the in-match HUD. RefreshValues copies the score and over from OverManager.ovm, and the
 * special-shot counts from Prefences.p, into the NGUI labels and sprites. pauseButtonPressed
 * toggles pause by setting Time.timeScale, swapping the shot controls for the pause dialog and
 * notifying Neocortex. ShowStatus puts a short message on screen for 2.5 seconds, and the static
 * sp gives other scripts access to the panel.
 */
using UnityEngine;
using System.Collections;
using NeocortexData;

public class ScorePanel : MonoBehaviour {
	public static  ScorePanel sp;
	public bool isPaused;
	public UIButton PauseButton;
	public UILabel Country;
	public UILabel RunsAndWickets; 
	public UILabel Over ;
	public UILabel ThisOverScore;
	public UILabel powerHits;
	public UILabel upperCuts;
	public UILabel helicopterShots;
	public UILabel scoopShots;
	public SpriteTextureSwitcher upperCutTextureSwitcher;
	public SpriteTextureSwitcher helicopterShotTextureSwitcher;
	public SpriteTextureSwitcher scoopShotTextureSwitcher;
	public UISprite yourSmallFlag;
	public UILabel generalStatus;
	public Transform Radar;
	public GameObject PauseDialog;
	public GameObject ShotButton;
	public GameObject swipe;
	public GameObject displayDialogSpecialShotInfo;
	


	void Awake ()
	{
		sp = this;
		ShotButton.SetActive (true);
	}

	void Update ()
	{
		//for pausing game using keypad
		if ((Input.GetKeyUp (KeyCode.Escape) || Input.GetKeyUp (KeyCode.Home)) && ReturnButtonHandeller.rbh.CurrentScreen == ScreenStates.NOPROCESSING)
			pauseButtonPressed ();
	}

	public void RefreshValues ()
	{
		// The flag sprite is looked up by the batting team's full name, lowercased and trimmed, so
		// atlas sprite names must follow that form.
		yourSmallFlag.spriteName = OverManager.ovm.currentInnings.battingTeam.fullName.ToLower ().Trim ();
		yourSmallFlag.SetDirty ();

		// The special-shot info dialog is hidden whenever your own team is bowling.
		if (OverManager.ovm.currentInnings.bowlingTeam == MatchMakingData.mmd.yourTeam) {
			displayDialogSpecialShotInfo.SetActive(false);
		}
		else
			displayDialogSpecialShotInfo.SetActive(true);


		Country.text= OverManager.ovm.currentInnings.battingTeam.name ;
		// For example, 45 runs and 3 wickets show as "45/3", and over 4 ball 2 shows as "4.2".
		RunsAndWickets.text = OverManager.ovm.run + "/" + OverManager.ovm.wicket;
		Over.text = OverManager.ovm.overNumber + "." + OverManager.ovm.ballNumber;
		powerHits.text=Prefences.p.getPowerHit().ToString();
		upperCuts.text=Prefences.p.getUpperCut().ToString();
		helicopterShots.text=Prefences.p.getHelicopterShot().ToString();
		scoopShots.text=Prefences.p.getScoopShot().ToString();
		// Each shot icon switches to its active state only when at least one use of that shot is
		// left.
		helicopterShotTextureSwitcher.setState(Prefences.p.getHelicopterShot()>0);
		scoopShotTextureSwitcher.setState(Prefences.p.getScoopShot()>0);
		upperCutTextureSwitcher.setState(Prefences.p.getUpperCut()>0);
		sp.GetComponent<UIPanel> ().Refresh ();
	}
	public void pauseButtonPressed ()
	{
		// With timeScale at 0, physics and WaitForSeconds coroutines halt, but Update still runs,
		// so Escape or Home can unpause.
		if (isPaused) {
			Time.timeScale = 1;
			swipe.SetActive (true);
			isPaused = false;
			ShotButton.SetActive (true);
			PauseDialog.SetActive (false);
			Neocortex.onPlayingG (Neocortex.AdPlacement.LOADING);
		} else if (!isPaused) {
			isPaused = true;
			ShotButton.SetActive (false);
			swipe.SetActive (false);
			Time.timeScale = 0;
			PauseDialog.SetActive (true);
			Neocortex.onPauseMenuG (Neocortex.AdPlacement.LOADING);
		}
	}

	public void menuButtonPressed ()
	{
		ReturnButtonHandeller.rbh.CurrentScreen=ScreenStates.Menu;
		// This toggles pause; from the pause dialog it restores Time.timeScale to 1, which would
		// otherwise carry over into the loaded scene.
		pauseButtonPressed();
		Application.LoadLevel ("MenuScene");
	}

	public void showButtonPressed ()
	{
	}

	public void hideButtonPressed ()
	{
	}

	public void ShowStatus (string str)
	{	
		StartCoroutine(showStatus(str));
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so while the game is paused the message stays on screen.
	/// </summary>
	IEnumerator showStatus(string str){
		generalStatus.text = str;
		yield return new WaitForSeconds(2.5f);
		generalStatus.text = string.Empty;
	}
	
}
