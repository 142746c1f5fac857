/*
 * Plays the umpire's signals for the last delivery and moves the match on to the next ball.
 * UmpireUpdate is called repeatedly and starts UmpireCorutine once per delivery, guarded by
 * startedCouritine. The coroutine reads the ball's BallChar and plays a pop-up and a queued clip
 * for each decision in turn, waiting out each clip. It then calls OverManager.OverUpdate, may open
 * the team sheet, and sets changeState. Once no sheet is showing, and outside batting-only mode
 * the innings is not over, UmpireUpdate switches GameStateManager to controls-ready and clears
 * both flags for the next delivery.
 */
using UnityEngine;
using System.Collections;
using NeocortexData;




public class Umpire : MonoBehaviour {

	public Animation umpireAnim;
	/// <summary>
	/// The playback speed for every queued clip; each wait divides the clip length by it so the
	/// timing matches the slowed playback.
	/// </summary>
	float speedFactor;
	public Camera NGUICamera;

	public static Umpire ump;
	public Animation umpireAnimation;
	
	public BallInformationHolder ballInfoHolder;
	
	public GameObject targetSheetGo;
	
	bool executeOnce = false;
	
	
	string fourAnim = "umpireFour";
	string sixAnim = "umpireSix";
	string freeHitAnim = "umpireFreeHit";
	string idleAnim = "umpireIdle";
	string noBallAnim = "umpireNoBall";
	string wideBallAnim = "umpireWideBall";
	string outAnim = "umpireOut";
	
	public bool startedCouritine=false;
	
	public bool changeState=false;

	
	void Awake(){
		ump = this;
		}

	void Start ()
	{

		// The coroutine reads the ball's data from this field, which is found once here; the ball
		// object must be tagged "ball" and carry a BallInformationHolder.
		ballInfoHolder = GameObject.FindGameObjectWithTag ("ball").GetComponent<BallInformationHolder> ();
		changeState = false;
		// Every one of these clip names must exist on umpireAnim, or the indexer returns null and
		// Start throws.
		umpireAnim [fourAnim].speed = 0.9f;
		umpireAnim [sixAnim].speed = 0.9f;
		umpireAnim [freeHitAnim].speed = 0.9f;
		umpireAnim [idleAnim].speed = 0.9f;
		umpireAnim [noBallAnim].speed = 0.9f;
		umpireAnim [wideBallAnim].speed = 0.9f;
		umpireAnim [outAnim].speed = 0.9f;
        speedFactor = 0.9f;
		// PlayQueued returns the new queued AnimationState, so its speed is set on that return
		// value rather than on the clip.
		umpireAnim.PlayQueued (idleAnim).speed = speedFactor;

	}
	
	public void TakeDecisionAndAnimate (){
		executeOnce = false;
	}
	
	public void UmpireUpdate (BallInformationHolder ballInfoHolder)
	{
		// The guard makes sure the coroutine starts only once per delivery; both flags are cleared
		// again when control is handed on.
		if (startedCouritine == false) 
		{
			startedCouritine=true;
			StartCoroutine (UmpireCorutine ());
		}
		// changeState is set at the end of the coroutine; once the match is over, control is never
		// handed back.
		if(changeState && GameStateManager.gsm.CurrentState != STATES.MATCH_OVER)
		{
			if(MatchMakingData.mmd.mode.isBattingOnly)
			{
				if(!IngameTeamSheet.its.isSheetVisible)
				{
					GameStateManager.gsm.changeState_Umpire_ControlsReady ();
					changeState = false;
					startedCouritine = false;
				}
			}
			else
			{
		// While the innings is over nothing happens here and both flags stay set; TargetSheet.Hide
		// clears CheckIsInningOver, and the next call then completes the handover.
		if(!IngameTeamSheet.its.isSheetVisible && !OverManager.ovm.CheckIsInningOver)
		{
			GameStateManager.gsm.changeState_Umpire_ControlsReady ();
			changeState = false;
			startedCouritine=false;
		}
		else if(!IngameTeamSheet.its.isSheetVisible && OverManager.ovm.CheckIsInningOver)
		{
		}
			}
		}
	}
	
	public IEnumerator UmpireCorutine ()
	{
		Debug.Log ("ddddd");
		
		BallChar bc = ballInfoHolder.ballchar;
		
		if (bc.isFour) {
			UmpireDecisionPops.instance.popFOUR(1f);
			umpireAnim.PlayQueued (fourAnim).speed=speedFactor;
			Debug.Log(umpireAnim.GetClip(fourAnim).length);
			// Each wait is the clip length divided by speedFactor, plus 0.2 s; for example, a 1.8
			// s clip at 0.9 waits 2.0 + 0.2 = 2.2 s, in scaled time, so pausing also halts the
			// sequence.
			yield return new WaitForSeconds(umpireAnim.GetClip(fourAnim).length/speedFactor+0.2f);
			umpireAnim.PlayQueued (idleAnim).speed=speedFactor;
		}
		else if (bc.isSix) {
			UmpireDecisionPops.instance.popSIX(1f);
			umpireAnim.PlayQueued (sixAnim).speed=speedFactor;
			yield return new WaitForSeconds(umpireAnim.GetClip(sixAnim).length/speedFactor+0.2f);
			umpireAnim.PlayQueued (idleAnim).speed=speedFactor;
		}
		
		// No-ball is checked apart from four and six, so a boundary off a no-ball plays both
		// signal sets. Only a run-out on a no-ball adds the OUT signal; other wickets on a no-ball
		// show none.
		if (bc.isNoBall) {
			
			SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.noBallSignal);
			if (bc.isWicket && bc.outType == OUT_TYPE.RUNOUT) {
				UmpireDecisionPops.instance.popNOBALL(1f);
				umpireAnim.PlayQueued (noBallAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(noBallAnim).length/speedFactor+0.2f);
				UmpireDecisionPops.instance.popFREEHIT(1f);
				umpireAnim.PlayQueued (freeHitAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(freeHitAnim).length/speedFactor+0.2f);
				UmpireDecisionPops.instance.popOUT(1f);
				umpireAnim.PlayQueued (outAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(outAnim).length/speedFactor+0.2f);
				umpireAnim.PlayQueued (idleAnim).speed=speedFactor;
			}
			else if (bc.isWicket) {
				UmpireDecisionPops.instance.popNOBALL(1f);
				umpireAnim.PlayQueued (noBallAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(noBallAnim).length/speedFactor+0.2f);
				UmpireDecisionPops.instance.popFREEHIT(1f);
				umpireAnim.PlayQueued (freeHitAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(freeHitAnim).length/speedFactor+0.2f);
				umpireAnim.PlayQueued (idleAnim).speed=speedFactor;
			} else  {
				
				UmpireDecisionPops.instance.popNOBALL(1f);
				umpireAnim.PlayQueued (noBallAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(noBallAnim).length/speedFactor+0.2f);
				UmpireDecisionPops.instance.popFREEHIT(1f);
				umpireAnim.PlayQueued (freeHitAnim).speed=speedFactor;
				yield return new WaitForSeconds(umpireAnim.GetClip(freeHitAnim).length/speedFactor+0.2f);
				umpireAnim.PlayQueued (idleAnim).speed=speedFactor;

			}
		} 
		else if (bc.isWicket) {
			UmpireDecisionPops.instance.popOUT(1f);
			SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.Out);
			umpireAnim.PlayQueued (outAnim).speed=speedFactor;
			yield return new WaitForSeconds(umpireAnim.GetClip(outAnim).length/speedFactor+0.2f);
			umpireAnim.PlayQueued (idleAnim).speed=speedFactor;
		} 
		
		
		
		// Wide is checked on its own as well, after any no-ball or wicket signals.
		if (bc.isWideBall) {
			UmpireDecisionPops.instance.popWIDE(1f);
			umpireAnim.PlayQueued (wideBallAnim).speed=speedFactor;
			yield return new WaitForSeconds(umpireAnim.GetClip(wideBallAnim).length/speedFactor+0.2f);
			umpireAnim.PlayQueued (idleAnim).speed=speedFactor;
		}
		
			
		//increment Over number and wicket total if any
		OverManager.ovm.OverUpdate (ballInfoHolder.ballchar);
		
		Debug.Log (OverManager.ovm.ballNumber);
		BallChar lastBall = OverManager.ovm.currentInnings.getLastDelivery ();
		// An over is complete when ballNumber has wrapped to 0 and the last delivery was not a
		// no-ball or wide; a missing last delivery also counts as complete.
		if (OverManager.ovm.ballNumber == 0 && (lastBall == null || (!lastBall.isNoBall && !lastBall.isWideBall))) {
				Debug.Log ("overCompleteScreen");
				displayCorrectSheet ();
			// An ad event fires after every over except the final one, and the name depends on
			// whether the over number is even or odd.
			if(OverManager.ovm.overNumber !=MatchMakingData.mmd.noOfOvers){
				if(OverManager.ovm.overNumber%2 == 0){
				Neocortex.onCustomEventG("OnCustomEvenOver",Neocortex.AdPlacement.LOADING);
				}else{
				Neocortex.onCustomEventG("OnCustomOddOver",Neocortex.AdPlacement.LOADING);
			}
			}
		} else {			
			// A wicket in mid-over also opens the team sheet.
			if (OverManager.ovm.currentInnings.getLastDelivery().isWicket) {
				
				displayCorrectSheet();
			}
			
		}


		
		// Tells UmpireUpdate that the signals are done and the game may move to the next ball.
		changeState = true;
		Debug.Log ("OUT_OFROUTINE");
	}

	public void resetUmpireBools ()
	{
		changeState = false;
		startedCouritine = false;
	}

	public void displayCorrectSheet ()
	{
		// Nothing is shown while the match result screen is up.
		if (!MatchResultScreen.mrs.isVisible) {
			if (GameStateManager.gsm.isBattingUIOn) {
				// Depth 1 makes the NGUI camera draw the sheet above the game view; when batting
				// it shows your team, and when bowling it shows the team currently batting.
				NGUICamera.depth=1;
				IngameTeamSheet.its.showBattingTeamSheet (MatchMakingData.mmd.yourTeam, false);
									Debug.Log("battingSheetScreen");
			} else if (GameStateManager.gsm.isBowlingUIOn) {
				NGUICamera.depth=1;
				IngameTeamSheet.its.showBattingTeamSheet (OverManager.ovm.currentInnings.battingTeam, false);
				Debug.Log("bowlingSheetScreen");
			}else{
				// With neither batting nor bowling UI on, no sheet opens and the handover is
				// allowed at once.
				changeState=true;
			}
		}
	}
}
