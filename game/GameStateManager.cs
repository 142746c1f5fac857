/*
 * Runs one cricket match as a per-frame state machine. Update switches on the current STATES value
 * and calls a per-state update method, and each of those checks its exit condition and calls a
 * changeState_ method, which in turn calls setCurrentState. setCurrentState does the entry work
 * for the target state before it records the new state: it resets the ball's rigidbody, refreshes
 * the runner and fielder positions, and shows or hides the batting or bowling controls. The public
 * changeState_ methods let other components move the match on, for example when the run-up or the
 * umpire's decision ends. The AI and UI flags, set once per innings, hold which side the user
 * controls.
 */
using System.Timers;
using UnityEngine;

/// <summary>
/// These are the match phases, listed in the order a delivery normally passes through them.
/// SECOND_WALKIN has no case in Update, and WICKET_KEEPER_TRIGGER and MATCH_OVER have empty cases,
/// so no per-frame work runs in any of them.
/// </summary>
public enum STATES
{
    MENUS_LOADED,
    FIRST_BATTING_SHEET,
    SECOND_BATTING_SHEET,
    FIRST_WALKIN,
    SECOND_WALKIN,
    TUTORIAL_SCREEN,
    CONTROLS_READY,
    BOWLER_RUNNING,
    BOWLER_BALLED,
    BATSMAN_TRIGGER,
    WICKET_KEEPER_TRIGGER,
    BATSMAN_REACTION_COMPLETE,
    BALL_HITTED_TRAVELLING,
    BALL_CAUGHT,
    BALL_THROW_ANIMATION,
    BALL_TRAVELLING_BACK,

    UMPIRE_DECISIONS,
    MATCH_OVER
}

public class GameStateManager : MonoBehaviour {

    //Globals
    public BallInformationHolder ballInformationHolder;
    /// <summary>
    /// Static handle assigned in Awake, so it refers to whichever GameStateManager woke last.
    /// </summary>
    public static GameStateManager gsm;

    //Fields
    private STATES _currentState;

    /// <summary>
    /// Read-only view of the state; the state changes only through setCurrentState.
    /// </summary>
    public STATES CurrentState
    {
        get { return _currentState; }
    }

    /// <summary>
    /// menusLoadedUpdate and loadSecondInnings both set these together: the bowling AI flag is the
    /// inverse of the batting AI flag, and the batting UI is on exactly when the batting AI is off.
    /// </summary>
    public bool isBattingAIOn;
    public bool isBowlingAIOn;
    public bool isBattingUIOn;
    public GameObject targetSheetGo;

    /// <summary>
    /// Derived, not stored: the user bowls whenever they are not batting, so exactly one of the two
    /// UI flags is true.
    /// </summary>
    public bool isBowlingUIOn
    {
        get
        {
            return !isBattingUIOn;
        }
    }

    #region Utility Methods
    /// <summary>
    /// It clears generatedBall first, then runs the entry work, and assigns _currentState last.
    /// Anything called from inside therefore still sees the previous state through CurrentState.
    /// Entering FIRST_BATTING_SHEET or CONTROLS_READY resets the runners, fielders and ball, while
    /// the other states only toggle the controls or the umpire flags.
    /// </summary>
    public void setCurrentState(STATES newState)
    {
        Debug.Log(newState);
        generatedBall = null;
        if (newState == STATES.FIRST_BATTING_SHEET)
        {
            Running.r.resetPositionsForNextBall();
            FielderManager.fm.refreshPositions();

            if (isBattingAIOn)
                BattingUIControls.instance.ReadyBatsmanAnimationPlay();

            // The ball stays non-kinematic but has gravity off and all motion zeroed, so it hangs
            // still until it is delivered.
            ballInformationHolder.GetComponent<Rigidbody>().isKinematic = false;
            ballInformationHolder.GetComponent<Rigidbody>().useGravity = false;
            ballInformationHolder.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballInformationHolder.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            ballInformationHolder.GetComponent<Rigidbody>().rotation = Quaternion.identity;
        }
        if (newState == STATES.CONTROLS_READY)
        {
            Running.r.HideUI();
            //disable UI
			int ballRemaining = MatchMakingData.mmd.noOfOvers * 6 - (OverManager.ovm.currentInnings.ballno + OverManager.ovm.currentInnings.oversPlayed * 6);
            // In the first innings the popup shows the running score. In the chase it shows the
            // other side's total minus the runs scored so far plus one: a total of 45 with 30
            // scored gives 16 needed.
            if (OverManager.ovm.firstInnings == OverManager.ovm.currentInnings)
                PopStatus.popStatus.pop(string.Empty, string.Empty, OverManager.ovm.currentInnings.battingTeam.fullName.ToUpper() + " SCORED " +
                    OverManager.ovm.currentInnings.runsScored + " RUNS FROM " + OverManager.ovm.currentInnings.oversPlayed + "." + OverManager.ovm.currentInnings.ballno + " OVERS");
            else
                PopStatus.popStatus.pop(OverManager.ovm.currentInnings.battingTeam.fullName + " needs " + (OverManager.ovm.currentInnings.bowlingTeam.battingInnings.runsScored -
                     OverManager.ovm.currentInnings.runsScored + 1) + " runs ", ballRemaining + " balls remaining ", OverManager.ovm.currentInnings.battingTeam.fullName.ToUpper() + " NEEDS "
                                                + (OverManager.ovm.currentInnings.bowlingTeam.battingInnings.runsScored - OverManager.ovm.currentInnings.runsScored + 1) + " RUNS FROM " + ballRemaining + " BALLS ");
			// Clears the hit flag so the next delivery starts with the batsman unstruck.
			BatsmanColliderBody.bcb.isHit = false;
            Running.r.resetPositionsForNextBall();
            // Parks the ball at a fixed position until the next delivery is set up.
            BallInformationHolder.ballInfo.myTransform.position = new Vector3(-30, -20, -20);
            FielderManager.fm.refreshPositions();
            if (isBattingAIOn)
                BattingUIControls.instance.ReadyBatsmanAnimationPlay();

            ballInformationHolder.GetComponent<Rigidbody>().isKinematic = false;
            ballInformationHolder.GetComponent<Rigidbody>().useGravity = false;
            ballInformationHolder.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballInformationHolder.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            ballInformationHolder.GetComponent<Rigidbody>().rotation = Quaternion.identity;
            // Only the control set for the side the user plays is shown.
            if (isBattingUIOn)
                BattingUIControls.instance.ShowControls();
            else if (isBowlingUIOn)
                BowlingUIControls.instance.ShowControls();
        }
        else if (newState == STATES.BATSMAN_REACTION_COMPLETE)
        {
            // Once the batsman's reaction is over, the user's controls are hidden for the rest of
            // the delivery.
            if (isBattingUIOn)
                BattingUIControls.instance.HideControls();
            else if(isBowlingUIOn)
                BowlingUIControls.instance.HideControls();
        }
        else if (newState == STATES.UMPIRE_DECISIONS)
        {
            // Clears the umpire's flags before the decision phase starts.
            Umpire.ump.resetUmpireBools();
        }
        _currentState = newState;
    }
    #endregion

    // Use this for initialization
    void Awake () {
        gsm = this;
        // Finds the ball by its "ball" tag; if no object carries that tag, the GetComponent call
        // on the null result throws.
        ballInformationHolder = GameObject.FindGameObjectWithTag("ball").GetComponent<BallInformationHolder>();
    }

    void Start() {
        // Swaps the menu music for the gameplay track and reports an ad placement as play begins.
        MusicPlayer.mp.StopMusic(MusicPlayer.mp.MenuBg);
        MusicPlayer.mp.PlayOnlyOneInstance(MusicPlayer.mp.GamePlayBg);
        NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.GAMEOVER_MENU);
    }

    #region UpdateMethods

    /// <summary>
    /// In batting-only mode this waits for the target sheet to close, then shows the second sheet.
    /// Otherwise it waits for the team sheet to close and goes straight to the walk-in, skipping
    /// the second sheet.
    /// </summary>
    void firstBattingSheetUpdate()
    {
        if (MatchMakingData.mmd.mode.isBattingOnly)
        {
            if (!TargetSheet.ts.isVisible)
                changeState_FirstBattingSheet_SecondBattingSheet();
        }
        else
        {
            if (!IngameTeamSheet.its.isSheetVisible)
                changeState_SecondBattingSheet_FirstWalkin();
        }
    }

    void secondBattingSheetUpdate()
    {
        if (!IngameTeamSheet.its.isSheetVisible)
            changeState_SecondBattingSheet_FirstWalkin();
    }

    /// <summary>
    /// In the four post-hit states the running update keeps the batsmen moving while the ball is
    /// fielded and thrown back. The empty cases leave the match idle until an outside call changes
    /// state.
    /// </summary>
    void Update()
    {
        switch (_currentState)
        {
            case STATES.MENUS_LOADED:
                menusLoadedUpdate();
                break;

            case STATES.FIRST_BATTING_SHEET:
                firstBattingSheetUpdate();
                break;

            case STATES.SECOND_BATTING_SHEET:
                secondBattingSheetUpdate();
                break;

            case STATES.FIRST_WALKIN:
                firstWalkinUpdate();
                break;

            case STATES.TUTORIAL_SCREEN:
                TextureTutorial.tt.checkForTapUpdate();
                break;

            case STATES.CONTROLS_READY:
                controlsUpdate();
                break;
            case STATES.BOWLER_RUNNING:
                bowlerRunningUpdate();
                break;
            case STATES.BOWLER_BALLED:
                bowlerBowledUpdate();
                break;
            case STATES.BATSMAN_TRIGGER:
                BattingTriggerUpdate();
                // The keeper is updated alongside the batsman in both the trigger state and the
                // reaction state, and receives the current state so it can tell them apart.
                WicketKeeperTrigger.wk.updateKeeper(_currentState);
                break;
            case STATES.BATSMAN_REACTION_COMPLETE:
                BatsmanReactionCompleteUpdate();
                WicketKeeperTrigger.wk.updateKeeper(_currentState);
                break;
            case STATES.WICKET_KEEPER_TRIGGER:
                break;
            case STATES.BALL_HITTED_TRAVELLING:
                BallHittedTravelingUpdate();
                Running.r.UpdateRunning(ballInformationHolder.ballchar);
                break;
            case STATES.BALL_CAUGHT:
                Running.r.UpdateRunning(ballInformationHolder.ballchar);
                break;
            case STATES.BALL_THROW_ANIMATION:
                Running.r.UpdateRunning(ballInformationHolder.ballchar);
                break;
            case STATES.BALL_TRAVELLING_BACK:
                Running.r.UpdateRunning(ballInformationHolder.ballchar);
                break;
            case STATES.UMPIRE_DECISIONS:
                Umpire.ump.UmpireUpdate(ballInformationHolder);
                break;
            case STATES.MATCH_OVER:
                break;
        }
    }

    /// <summary>
    /// Holds the delivery chosen in controlsUpdate; every state change clears it to null.
    /// </summary>
    BallChar generatedBall;

    /// <summary>
    /// This runs for one frame only, because it ends by moving to FIRST_BATTING_SHEET. When the
    /// user bats first, the batting AI is off and the bowling AI is on. Shot counts come from
    /// PlayerPrefs, and PlayerPrefs.GetInt returns 0 for a missing key. These counts are loaded
    /// into both the preferences and the score panel.
    /// </summary>
    void menusLoadedUpdate()
    {
        OverManager.ovm.Init();
        this.isBattingAIOn = !MatchMakingData.mmd.userBatsFirst;
        this.isBowlingAIOn = !(isBattingAIOn);
        this.isBattingUIOn = !(isBattingAIOn);

        Prefences.p.setPowerHit(PlayerPrefs.GetInt("PowerShot"));
        ScorePanel.sp.powerHits.text = "" + PlayerPrefs.GetInt("PowerShot");
        Prefences.p.setUpperCut(PlayerPrefs.GetInt("UpperShot"));
        ScorePanel.sp.upperCuts.text = "" + PlayerPrefs.GetInt("UpperShot");
        Prefences.p.setHelicopterShot(PlayerPrefs.GetInt("HelicopterShot"));
        ScorePanel.sp.helicopterShots.text = "" + PlayerPrefs.GetInt("HelicopterShot");
        Prefences.p.setScoopShot(PlayerPrefs.GetInt("ScoopShot"));
        ScorePanel.sp.scoopShots.text = "" + PlayerPrefs.GetInt("ScoopShot");

        if (MatchMakingData.mmd.mode.isBattingOnly)
        {
            // In batting-only mode the first innings is settled here, before the target sheet
            // reads its totals from firstInnings.
            OverManager.ovm.autoPlayInningsAndUpdateIt();
        }

        // Records the mode, over count, difficulty and toss outcome as analytics events.
        FlurryAgent.Instance.logEvent(MatchMakingData.mmd.mode.name);

        FlurryAgent.Instance.logEvent(MatchMakingData.mmd.mode.isBattingOnly ? "BattingOnlyMode" : "CompleteMatchMode");
        FlurryAgent.Instance.logEvent("Number of Overs: " + MatchMakingData.mmd.noOfOvers);
        FlurryAgent.Instance.logEvent("Difficulty :" + MatchMakingData.mmd.difficultyMode.modeName);
        FlurryAgent.Instance.logEvent("OnToss" + (MatchMakingData.mmd.tossWon ? "Won selected " : "Lost received ") + (MatchMakingData.mmd.userBatsFirst ? "Batting" : "Bowling"));
        changeState_MenusLoaded_FirstBattingSheet();
    }
    /// <summary>
    /// Inverts the assignment made in menusLoadedUpdate, so a user who batted first now bowls
    /// against the batting AI. The bowling controls are re-initialised by calling their Start
    /// directly.
    /// </summary>
    public void loadSecondInnings()
    {
        this.isBattingAIOn = MatchMakingData.mmd.userBatsFirst;
        this.isBowlingAIOn = !(isBattingAIOn);
        this.isBattingUIOn = !(isBattingAIOn);
        BowlingUIControls.instance.Start();
    }

    void firstWalkinUpdate()
    {
        ExtraAnimation.ea.updateFirstWalkin();
    }

    void controlsUpdate()
    {
        // The batting AI always counts as ready; a human batsman must signal readiness before any
        // ball is chosen.
        bool isBatsmanReady = isBattingAIOn ? true : (
            BattingUIControls.instance.isBatsmanReady);

        // The bowling AI produces a ball at once, while a human bowler must first have one
        // available. Either way the state then moves to BOWLER_RUNNING. Because setCurrentState
        // clears generatedBall, the batting MyUpdate call below receives null on that frame.
        if (isBatsmanReady)
        {
            if (isBowlingAIOn)
            {
                generatedBall = BowlingAI.generateBall();
                BallDeliverer.bd.setBallToDeliver(generatedBall);
                changeState_controlsReady_bowlerRunning();
            }
            else if (isBowlingUIOn && BowlingUIControls.instance.isBallAvailable)
            {
                generatedBall = BowlingUIControls.instance.getBall();
                BallDeliverer.bd.setBallToDeliver(generatedBall);
                changeState_controlsReady_bowlerRunning();
            }
        }

        if (isBattingUIOn)
            BattingUIControls.instance.MyUpdate(generatedBall);
        else if (isBowlingUIOn)
            BowlingUIControls.instance.MyUpdate();
    }

    /// <summary>
    /// During the run-up and after release, the batting controls read the ball from the holder,
    /// because generatedBall was cleared on leaving CONTROLS_READY.
    /// </summary>
    void bowlerRunningUpdate()
    {
        BowlerRunning.br.UpdateBowlerRunning();
        if (isBattingUIOn)
            BattingUIControls.instance.MyUpdate(ballInformationHolder.ballchar);
    }

    void bowlerBowledUpdate()
    {
        if (isBattingUIOn)
            BattingUIControls.instance.MyUpdate(ballInformationHolder.ballchar);
    }

    void BattingTriggerUpdate()
    {
        BattingTrigger.bt.battingTriggerUpdate(isBattingAIOn, isBattingUIOn);
    }

    /// <summary>
    /// Waits until the bat has struck the ball. A delivery that is never struck leaves this state
    /// only through the public changeState_BatsmanReactionComplete_Umpire.
    /// </summary>
    void BatsmanReactionCompleteUpdate()
    {
        if (ballInformationHolder.ballchar.isStruckByBat)
        {
            changeState_BatsmanReactionComplete_BallTravelling();
            Running.r.ShowUI();
        }
    }

    void BallHittedTravelingUpdate()
    {
        FielderManager.fm.FielderUpdate();
        Vector3 position = ballInformationHolder.transform.position;
        // This is the horizontal distance from the origin, ignoring height, and anything beyond 85
        // counts as a boundary. For example, (60, 5, 61) gives √7321 ≈ 85.6, which is a boundary.
        float distFromCenter = Mathf.Sqrt(position.x * position.x + position.z * position.z);
        if (distFromCenter > 85)
        {
            Debug.Log("reachedBoundary");
            ballInformationHolder.ballchar.reachedBoundary = true;
            // A ball that has bounced plays the four sound; one that has not plays the six sound.
            if (ballInformationHolder.ballchar.hasBounced)
                SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.Four);
            else
                SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.Six);
			Running.r.HideUI();	
            Running.r.resetPositionsForNextBall();
            changeState_BallHittedTraveling_Umpire();
        }
    }
    #endregion

    #region StatesChanging
    /// <summary>
    /// In batting-only mode this activates the target sheet with the first innings' score and the
    /// user's team name. Otherwise it shows the current batting team's sheet.
    /// </summary>
    void changeState_MenusLoaded_FirstBattingSheet()
    {
        setCurrentState(STATES.FIRST_BATTING_SHEET);
        if (MatchMakingData.mmd.mode.isBattingOnly)
        {
            targetSheetGo.SetActive(true);
            TargetSheet.ts.show(OverManager.ovm.firstInnings.battingTeam.fullName, OverManager.ovm.firstInnings.runsScored,
                OverManager.ovm.firstInnings.oversPlayed.ToString(), OverManager.ovm.firstInnings.wicketsFallen,
                 MatchMakingData.mmd.yourTeam.fullName, MatchMakingData.mmd.noOfOvers);
        }
        else
            IngameTeamSheet.its.showBattingTeamSheet(OverManager.ovm.currentInnings.battingTeam, true);
    }

    /// <summary>
    /// Batting-only mode always shows the user's team here; a full match shows whichever team bats
    /// first.
    /// </summary>
    void changeState_FirstBattingSheet_SecondBattingSheet()
    {
        if (!MatchMakingData.mmd.mode.isBattingOnly)
        {
            if (MatchMakingData.mmd.userBatsFirst)
                IngameTeamSheet.its.showBattingTeamSheet(MatchMakingData.mmd.yourTeam, true);
            else
                IngameTeamSheet.its.showBattingTeamSheet(MatchMakingData.mmd.opponentTeam, true);
        }
        else
            IngameTeamSheet.its.showBattingTeamSheet(MatchMakingData.mmd.yourTeam, true);
        setCurrentState(STATES.SECOND_BATTING_SHEET);
    }

    void changeState_SecondBattingSheet_FirstWalkin()
    {
        setCurrentState(STATES.FIRST_WALKIN);
        ExtraAnimation.ea.startFirstWalkinAnim();
    }

    public void changeState_FirstWalkin_ControlUpdate()
    {
        setCurrentState(STATES.CONTROLS_READY);
    }

    public void changeState_FirstWalkin_TutorialScreen()
    {
        TextureTutorial.tt.Show();
        setCurrentState(STATES.TUTORIAL_SCREEN);
    }
    public void changeState_Tutorial_ControlsReady()
    {
        setCurrentState(STATES.CONTROLS_READY);
    }

    void changeState_controlsReady_bowlerRunning()
    {
        setCurrentState(STATES.BOWLER_RUNNING);
        BowlerRunning.br.StartBowlerRunning();
    }

    /// <summary>
    /// The ball is released before the state changes, and then the batting AI's shot availability
    /// is reset for this delivery.
    /// </summary>
    public void changeState_bowlerRunning_bowlerBalled()
    {
        BallDeliverer.bd.deliverBall();
        setCurrentState(STATES.BOWLER_BALLED);
        BattingAI.btAI.resetShotAvailability();
    }

    public void changeState_bowlerBalled_battingTrigger()
    {
        gsm.setCurrentState(STATES.BATSMAN_TRIGGER);
    }

    public void changeState_battingTrigger_BatsmanReactionComplete()
    {
        gsm.setCurrentState(STATES.BATSMAN_REACTION_COMPLETE);
    }

    void changeState_BatsmanReactionComplete_BallTravelling()
    {
        FielderManager.fm.startUpdate();
        gsm.setCurrentState(STATES.BALL_HITTED_TRAVELLING);
    }

    /// <summary>
    /// Here the umpire decides before the state switches, whereas
    /// changeState_BallHittedTraveling_Umpire switches the state first.
    /// </summary>
    public void changeState_BatsmanReactionComplete_Umpire()
    {
        Umpire.ump.TakeDecisionAndAnimate();
        setCurrentState(STATES.UMPIRE_DECISIONS);
    }

    public void changeState_Umpire_ControlsReady()
    {
        setCurrentState(STATES.CONTROLS_READY);
    }

    public void changeState_BallHittedTraveling_Umpire()
    {
        setCurrentState(STATES.UMPIRE_DECISIONS);
        Umpire.ump.TakeDecisionAndAnimate();
    }

    public void changeState_BallHittedTravelling_BallTravellingBack()
    {
        setCurrentState(STATES.BALL_TRAVELLING_BACK);
    }

    /// <summary>
    /// Fielders return to their positions before the umpire phase begins.
    /// </summary>
    public void changeState_BallTravellingBack_Umpire()
    {
        FielderManager.fm.refreshPositions();
        setCurrentState(STATES.UMPIRE_DECISIONS);
    }


    public void changeState_MatchOver()
    {
        setCurrentState(STATES.MATCH_OVER);
    }
    #endregion

    /// <summary>
    /// Removes any floating ads when this manager is destroyed.
    /// </summary>
    void OnDestroy()
    {
        GreedyGame.Runtime.Common.GreedyAdManager.Instance.RemoveAllAdHead();
    }

}
