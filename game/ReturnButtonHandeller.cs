/*
 * Routes the Escape or Home key for every screen. Awake keeps this object across scene loads and
 * publishes it as rbh. Other scripts set CurrentScreen as screens change. Update switches on that
 * code when the key is released and either calls a screen's handler, raises a flag that
 * ManageScenesinMenu polls, or reloads MenuScene.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;

public class ReturnButtonHandeller : MonoBehaviour {


	public static ReturnButtonHandeller rbh;
	void Awake(){
		
		DontDestroyOnLoad(this.gameObject);
		rbh = this;
	}
	

	// Use this for initialization
	void Start () {
		CurrentScreen = ScreenStates.Splash;
	}

	int _currentScreen;
	public int CurrentScreen{
		get{ return _currentScreen;}
		set{
			// Every set moves the old code into _previousScreen, even when the value is unchanged.
			// For example, going from Menu to QuitDialog leaves the previous screen at 0 and the
			// current screen at -2.
			_previousScreen = _currentScreen;
			_currentScreen = value;
			Debug.Log("screenChangedTo :::" + _currentScreen);
		}
	}

	int _previousScreen;
	public int PreviousScreen{
		get{ return _previousScreen;}
		set{
			_previousScreen = value;
			Debug.Log("prevScreenChangedTo ::: " + _previousScreen);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape) ||  Input.GetKeyUp(KeyCode.Home)){

			// Codes with no case, such as TargetScreen and NOPROCESSING, make the key do nothing.
			switch(_currentScreen){

				case ScreenStates.QuitDialog:
					ManageLockedItems.mli.onReturnButtonPressed();
					CurrentScreen = ScreenStates.Menu;
					break;

				case ScreenStates.Splash:
					break;

				case ScreenStates.Menu:
					ManageLockedItems.mli.onReturnButtonPressed();

					CurrentScreen = ScreenStates.QuitDialog;
					break;

				case ScreenStates.Settings:
					
					CurrentScreen = ScreenStates.Menu;
					Application.LoadLevel("MenuScene");
					break;

				case ScreenStates.Store:
					
					// The settings back flag is reused here. ManageScenesinMenu answers it by
					// showing the main menu and setting Menu.
					OnClickBack_Setting.backclickSetting = true;
					break;

				case ScreenStates.TeamSelection:
					
					OnClickBack_TeamSel.backclickTS = true;
					break;

				case ScreenStates.StadiumSelection:
					
					CurrentScreen = ScreenStates.Menu;
					Application.LoadLevel("MenuScene");
					break;

				case ScreenStates.BattingScoreCard:
					break;

				case ScreenStates.BowlingScoreCard:
					break;

				case ScreenStates.MatchOver:

					MatchResultScreen.mrs.mainButton();
					break;
			}

		}
	}
}
