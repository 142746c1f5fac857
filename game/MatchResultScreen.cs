/*
 * Shows the end-of-match overlay. Start hides it. showWonResult reveals the overlay and picks one
 * of the won, loss or tied windows. It fills in the labels and sets MatchOver, which
 * ReturnButtonHandeller routes to mainButton. mainButton returns to the menu scene.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;

public class MatchResultScreen : MonoBehaviour {

	public static MatchResultScreen mrs;

	public UILabel teamName;
	public UILabel status;
	public GameObject uiRoot;
	public GameObject wonWindow;
	public GameObject lossWindow;
	public GameObject tiedWindow;
	public GameObject bg;
	public bool isVisible;

	void Awake(){

		mrs = this;
	}

	// Use this for initialization
	void Start () {
	
		uiRoot.SetActive(false);
		bg.SetActive(false);
		wonWindow.SetActive(false);
		lossWindow.SetActive(false);
		isVisible = false;
	}

	public void showWonResult(bool isTie,bool isWin,string teamNameString, string statusString){

			NeocortexData.Neocortex.onGameoverG(NeocortexData.Neocortex.AdPlacement.BANNER); 
		   ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.MatchOver;
		isVisible = true;
		uiRoot.SetActive(true);
		bg.SetActive(true);

		// isTie is checked first, so a tie shows the tied window even when isWin is true.
		if(!isTie){
			if(isWin){

				wonWindow.SetActive(true);
				lossWindow.SetActive(false);
				tiedWindow.SetActive(false);

			}else {
				
				wonWindow.SetActive(false);
				lossWindow.SetActive(true);
				tiedWindow.SetActive(false);

			}

		}else {
			
			wonWindow.SetActive(false);
			lossWindow.SetActive(false);
			tiedWindow.SetActive(true);
		}

		teamName.text = teamNameString;
		status.text = statusString;

		Debug.Log("showResult");
	}

	public void mainButton(){

		Debug.Log("MainButtonPressed");
		// When the score panel is paused, its pause toggle is pressed once to resume play before
		// MenuScene loads.
		if(ScorePanel.sp.isPaused){
			ScorePanel.sp.pauseButtonPressed();
		}
		
		ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.Menu;
		Application.LoadLevel("MenuScene");
	}


}
