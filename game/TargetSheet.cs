/*
 * Shows the target between innings. show sets both flag sprites and builds a sentence with the
 * opponent's score and the runs needed, which is the opponent's runs plus one, choosing
 * "run"/"runs" and "wicket"/"wickets" by count. The seven-argument overload also freezes time.
 * Hide swaps the ad head, closes the sheet, re-enables the radar and loads the second innings. It
 * restores time only if the sheet froze it, and outside batting-only mode it moves the game to the
 * umpire-ready state.
 */
using UnityEngine;
using GreedyGame.Runtime.Common;
public class TargetSheet : MonoBehaviour {
	public static TargetSheet ts;
	public bool isVisible;
	public UILabel targetMessage;
	public UISprite yourTeam;
	public UISprite opponentTeam;
	public bool shownFromInningOver;
	public void Awake(){
		ts=this;
	}
	public void show(string OppName,int OppRuns,string OppOvers,int OppWickets,string yourName, int totalOvers,bool shownFromInningOver){
		show (OppName, OppRuns, OppOvers , OppWickets ,yourName , totalOvers);
		// Time is frozen only through this overload, and the flag records that so Hide knows to
		// restore timeScale.
		Time.timeScale=0;
		this.shownFromInningOver=shownFromInningOver;
		}
	
	public void show(string OppName,int OppRuns,string OppOvers,int OppWickets,string yourName, int totalOvers){
		yourTeam.spriteName = yourName.ToLower ().Trim ();
		opponentTeam.spriteName=OppName.ToLower().Trim();
		yourTeam.SetDirty ();
		opponentTeam.SetDirty ();
		isVisible=true;
		// The branches only change word forms; for example, 1 run for 3 wickets gives "1 run for 3
		// wickets" and "need to score 2 runs".
		if (OppWickets <= 1 && OppRuns == 0) {
			targetMessage.text = OppName + " has scored " + OppRuns + " run for " + OppWickets + " wicket " +
				"\n " + yourName + " need to score " + (OppRuns + 1) + " run to win the match";
		}else if(OppWickets <= 1 && OppRuns ==1){
			targetMessage.text = OppName + " has scored " + OppRuns + " run for " + OppWickets + " wicket " +
				"\n " + yourName + " need to score " + (OppRuns + 1) + " runs to win the match";
		}else if(OppWickets > 1 && OppRuns ==1 ){
			targetMessage.text = OppName + " has scored " + OppRuns + " run for " + OppWickets + " wickets " +
				"\n " + yourName + " need to score " + (OppRuns + 1) + " runs to win the match";
		}else if(OppWickets > 1 && OppRuns == 0){
			targetMessage.text = OppName + " has scored " + OppRuns + " run for " + OppWickets + " wickets " +
				"\n " + yourName + " need to score " + (OppRuns + 1) + " run to win the match";
		}else if(OppWickets <=1 && OppRuns>1){
			targetMessage.text = OppName + " has scored " + OppRuns + " runs for " + OppWickets + " wicket " +
				"\n " + yourName + " need to score " + (OppRuns + 1) + " runs to win the match";
		}else{
			targetMessage.text = OppName + " has scored " + OppRuns + " runs for " + OppWickets + " wickets " +
				"\n " + yourName + " need to score " + (OppRuns + 1) + " runs to win the match";
}
		targetMessage.UpdateNGUIText();
		System.GC.Collect ();
	}

	public void Hide(){
		GreedyAdManager.Instance.RemoveAllAdHead();
		GreedyAdManager.Instance.FetchAdHead("float-1838");
		isVisible=false;
		this.gameObject.SetActive(false);
		OverManager.ovm.Radar.SetActive (true);
		GameStateManager.gsm.loadSecondInnings ();
		// The other overload never set timeScale to 0, so time is restored only when this sheet
		// froze it.
		if (shownFromInningOver) {
			Time.timeScale = 1;
		}

		if(MatchMakingData.mmd.mode.isBattingOnly)
		{
			Debug.Log ("M.A.J.");
		}
		else
		{
		
		GameStateManager.gsm.changeState_Umpire_ControlsReady ();
		// Clearing the flag lets Umpire.UmpireUpdate, which waits while CheckIsInningOver is set,
		// hand control on after later balls.
		OverManager.ovm.CheckIsInningOver = false;


}

}
}
