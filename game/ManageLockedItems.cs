/*
 * Runs the mode-selection menu. Each playable mode handler stores the chosen mode in
 * MatchMakingData.mmd.mode, hides this object and shows the country selection screen. It then
 * records TeamSelection in ReturnButtonHandeller and fires a banner ad event. The locked-mode
 * handlers only raise Onclickstore.storeClick, which ManageScenesinMenu.Update reacts to on a
 * later frame. The static mli reference is set in Awake so ReturnButtonHandeller can reach the
 * quit-dialog toggle.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;
using ChartboostSDK;

public class ManageLockedItems : MonoBehaviour {

	public static ManageLockedItems mli;
	public GameObject countrySelectionScreen;
	public GameObject unlock_t20;
	public GameObject locked_t20;
	public GameObject unlock_odi;
	public GameObject locked_odi;
	public GameObject quitDialog;
	
	bool PlayT20Match = false;
	bool PlayQuickMatch = false;
	bool PlayODIMatch= false;
	/// <summary>
	/// Tracks whether quitDialog is shown. It starts false, so the first back press opens the
	/// dialog.
	/// </summary>
	bool dialogVisible = false;
	
	
	void Awake(){
		
		mli = this;
	}
	
	void Start ()
	{
		locked_t20.SetActive(false);
		
		MusicPlayer.mp.PlayOnlyOneInstance( MusicPlayer.mp.MenuBg );
	}
	
	public void onClickOneDayInternationalLocked(){
		Debug.Log("One Day International LOCKED Clicked");
		Onclickstore.storeClick = true;
	}
	
	public void onclickT20Locked(){
		Debug.Log("T20 LOCKED Clicked");
		Onclickstore.storeClick = true;

	}
	
	public void onClickOneDayInternational(){
		Debug.Log("One Day International Clicked");
		
		OnClickOneDayInternational.PlayODIMatch = true;
		PlayODIMatch = true;
		MatchMakingData.mmd.mode = AllModeData.oneDay;
		OnClickOneDayInternational.PlayODIMatch = false;
		gameObject.SetActive(false);
		countrySelectionScreen.SetActive(true);
		
		ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.TeamSelection;
		
		NeocortexData.Neocortex.onCustomEventG("OnCustomTeamSelection",NeocortexData.Neocortex.AdPlacement.BANNER);
	}
	
	public void onClickQuickMatch(){
		Debug.Log("Quick Clicked");
		
		MatchMakingData.mmd.mode = AllModeData.quickPlay;
		gameObject.SetActive(false);
		countrySelectionScreen.SetActive(true);
		ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.TeamSelection;
		
		NeocortexData.Neocortex.onCustomEventG("OnCustomTeamSelection",NeocortexData.Neocortex.AdPlacement.BANNER);
	}
	
	public void onclickT20(){
		Debug.Log("T20 Clicked");
		
		OnclickT20.PlayT20Match = true;
		PlayT20Match = true;
		MatchMakingData.mmd.mode = AllModeData.t20;
		OnclickT20.PlayT20Match = false;
		gameObject.SetActive(false);
		countrySelectionScreen.SetActive(true);
		
		ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.TeamSelection;
		
		NeocortexData.Neocortex.onCustomEventG("OnCustomTeamSelection",NeocortexData.Neocortex.AdPlacement.BANNER);
	}
	
	/// <summary>
	/// Each call flips the dialog. ReturnButtonHandeller calls this from both the Menu and
	/// QuitDialog states and switches CurrentScreen at the same time, so this flag and the screen
	/// code stay in step. Only the closing half logs the "No" answer.
	/// </summary>
	public void onReturnButtonPressed(){
		dialogVisible = !dialogVisible;
		quitDialog.SetActive(dialogVisible);
		if(!dialogVisible){
				FlurryAgent.Instance.logEvent("OnExitDialog: No");
		}
	}
	
	/// <summary>
	/// The "Yes" choice is logged before Application.Quit ends the app.
	/// </summary>
	public void quitGame(){
		FlurryAgent.Instance.logEvent("OnExitDialog: Yes");
		Application.Quit();
	}
	
	
	/// <summary>
	/// Works like the other mode handlers but selects the IPL mode.
	/// </summary>
	public void onclickIpl(){
		Debug.Log("IPL Clicked");
		
		OnClickIPL.PlayIPLMatch = true;
		MatchMakingData.mmd.mode = AllModeData.ipl;
		OnClickIPL.PlayIPLMatch = false;
		gameObject.SetActive(false);
		countrySelectionScreen.SetActive(true);
		
		ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.TeamSelection;
		
		NeocortexData.Neocortex.onCustomEventG("OnCustomTeamSelection",NeocortexData.Neocortex.AdPlacement.BANNER);
	}
}
