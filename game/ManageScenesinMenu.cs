/*
 * Drives the menu scene by polling static click flags that the button scripts set. On each frame,
 * every raised flag is cleared first, so a click is handled once. The handler then swaps which
 * screen objects are active, updates ReturnButtonHandeller.rbh.CurrentScreen and fires an ad
 * event. Start shows only the main menu and syncs the sound icon with the saved preference. The
 * stadium branch raises GoToToss_Screen.GoToToss before the toss check runs, so both run in the
 * same Update.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;
using ChartboostSDK;

public class ManageScenesinMenu : MonoBehaviour {
	
	public GameObject scene1_mainmenu;
	public GameObject scene5_Setting;
	public GameObject scene_countrySelection;
	public GameObject scene6_matchSettings;
	public GameObject scene11_store;
	public GameObject scene7_StadiumSelection;
	public GameObject scene8_Toss;
	public GameObject scene9_ShowBattingTeamSquad;
	public GameObject scene10_ShowBowlingTeamSquad;
	
	public static GameObject battingButton;
	public static GameObject BowlingButton;
	public static GameObject backbuttonSetting;
	public static GameObject flag1;
	public static GameObject flag2;
	
	public GUITexture soundTexture;
	public Texture soundOnTexture;
	public Texture soundOffTexture;
	/// <summary>
	/// Flipped alongside the preference, but the icon is always chosen from
	/// Prefences.p.IsSoundActive(), not from this field.
	/// </summary>
	public bool soundonoff = false;
	
	
	void Start () {

		Debug.Log("Before FB Init and PublishInstall");
		Debug.Log("After FB Init and PublishInstall");
		
		Debug.Log("Call on mainmenug");
        NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.INTERSTITIAL);
		
		ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.Menu;
		scene1_mainmenu.SetActive (true);
		scene5_Setting.SetActive(false);
		scene6_matchSettings.SetActive(false);
		scene_countrySelection.SetActive(false);
		scene7_StadiumSelection.SetActive(false);
		scene8_Toss.SetActive(false);
		scene9_ShowBattingTeamSquad.SetActive(false);
		scene10_ShowBowlingTeamSquad.SetActive(false);
		
		soundTexture.texture = soundOnTexture;
		soundonoff = Prefences.p.IsSoundActive();
		soundTexture.texture = (Prefences.p.IsSoundActive())?soundOnTexture:soundOffTexture;
	}
	
	// Update is called once per frame
	void Update () {
		
		// A mouse release over the sound icon inverts the stored sound preference and redraws the
		// icon from it. It then stops the music and restarts the menu track.
		if(Input.GetMouseButtonUp(0) && soundTexture.HitTest(Input.mousePosition))
		{
			soundonoff = !soundonoff;
			Prefences.p.setSound(!(Prefences.p.IsSoundActive()));
			soundTexture.texture = (Prefences.p.IsSoundActive())?soundOnTexture:soundOffTexture;
			
			MusicPlayer.mp.StopMusic();
			MusicPlayer.mp.PlayOnlyOneInstance( MusicPlayer.mp.MenuBg );
			Debug.Log("music Button");
		}
		
		if(OnClickSetting.Settingclick)
		{
			ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.Settings;
			
			OnClickSetting.Settingclick = false;
			scene1_mainmenu.SetActive (false);
			scene5_Setting.SetActive (true);
			
			soundTexture.texture = (Prefences.p.IsSoundActive())?soundOnTexture:soundOffTexture;
		     NeocortexData.Neocortex.onCustomEventG("OnCustomSettingScreen",NeocortexData.Neocortex.AdPlacement.BANNER);
		}
		// This branch only hides the main menu and sets the Store code. No store object is
		// activated here.
		if(Onclickstore.storeClick)
		{
			ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.Store;
			
				
			Onclickstore.storeClick = false;
			scene1_mainmenu.SetActive (false);
		     NeocortexData.Neocortex.onCustomEventG("OnCustomStoreScreen",NeocortexData.Neocortex.AdPlacement.INTERSTITIAL);
		}
		
		// This branch must stay above the GoToToss check, because the flag it raises is consumed
		// further down in the same frame.
		if(OnClickGTCS.openstadiumSelection)
		{
			OnClickGTCS.openstadiumSelection = false;
			scene6_matchSettings.SetActive(false);
			scene_countrySelection.SetActive(false);
			scene7_StadiumSelection.SetActive(false);
			GoToToss_Screen.GoToToss = true;
			
			ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.StadiumSelection;
			
			NeocortexData.Neocortex.onCustomEventG("OnCustomStadiumScreen",NeocortexData.Neocortex.AdPlacement.BANNER);
		}
		if(GoToToss_Screen.GoToToss)
		{
			// ReturnButtonHandeller has no case for NOPROCESSING, so the back key does nothing
			// while the toss screen is up.
			ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.NOPROCESSING;
			
			GoToToss_Screen.GoToToss = false;
			scene7_StadiumSelection.SetActive(false);
			scene8_Toss.SetActive(true);
			
			// The toss starts with the mode's full overs list and its first entry. For
			// batting-only modes, these are replaced by the player's pick on OverSelectionPanel,
			// and bowling is chosen for the player straight away.
			TossScene.ts.allowedOvers = MatchMakingData.mmd.mode.allowedOvers;
			TossScene.ts.selectedOvers = MatchMakingData.mmd.mode.allowedOvers[0];
			System.GC.Collect ();
			if(MatchMakingData.mmd.mode.isBattingOnly)
			{
				TossScene.ts.allowedOvers = OverSelectionPanel.osp.allowedOvers;
				TossScene.ts.selectedOvers = OverSelectionPanel.osp.selectedOvers;
				TossScene.ts.activeIndex = OverSelectionPanel.osp.activeIndex;
				TossScene.ts.onClickBowling();
			}
		}
		if(OnClickBack_Setting.backclickSetting)
		{
			OnClickBack_Setting.backclickSetting = false;
			scene1_mainmenu.SetActive (true);
			scene5_Setting.SetActive (false);
			soundTexture.texture = (Prefences.p.IsSoundActive())?soundOnTexture:soundOffTexture;
			
			ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.Menu;
			
			NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.INTERSTITIAL);
		}
		if(OnClickBack_TeamSel.backclickTS)
		{
			OnClickBack_TeamSel.backclickTS = false;
			scene1_mainmenu.SetActive(true);
			scene6_matchSettings.SetActive(false);
			scene_countrySelection.SetActive(false);
			
			ReturnButtonHandeller.rbh.CurrentScreen = ScreenStates.Menu;
			
			NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.INTERSTITIAL);
		}
		// Hiding this object as well stops its Update, so no menu flags are polled once the match
		// starts.
		if(JumptoMatch.jumpToMatch){
			JumptoMatch.jumpToMatch = false;
			scene9_ShowBattingTeamSquad.SetActive(false);
			scene10_ShowBowlingTeamSquad.SetActive(false);
			gameObject.SetActive(false);
		}
	}
}
