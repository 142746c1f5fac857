/*
 * Decides, once per delivery, whether the batsman hits the ball, misses it or is struck by it, and
 * sets the ball's flags and physics to match. OnTriggerEnter arms it when the ball enters the
 * trigger during STATES.BOWLER_BALLED. battingTriggerUpdate then gets a shot from BattingAI or
 * BattingUIControls and calls shotExecuteUpdate, which acts once the ball reaches the batsman's
 * depth. A miss goes through checkIfBodyHitAndSetOutIfNeeded, which may record an LBW and knocks
 * the ball back.
 */
using UnityEngine;
using System.Collections;

public class BattingTrigger : MonoBehaviour
{
   
    public AnimationCurve distanceToMagnitudeCurve;
    public static BattingTrigger bt;
    public BallInformationHolder ballInfoHolder;
    bool isBattingActive;
    BallChar balchar;
    Transform ball;
    public BattingShotChar battingShot;
    /// <summary>
    /// True once a shot has been chosen for the current delivery; reset in OnTriggerEnter.
    /// </summary>
    public bool isShotAvailable;
    bool aiDoneAnimation;
    /// <summary>
    /// Guards shotExecuteUpdate so that each delivery is resolved only once.
    /// </summary>
    bool shotExecuted;
    Vector3 forceAdded;
    void Awake()
    {
        bt = this;
        ball  = ballInfoHolder.transform;
    }

    void Start()
    {

    }

    private void shotExecuteUpdate()
    {
        if (!shotExecuted)
        {
            // Fires once the ball's z passes half a unit before the batsman's ideal depth; with
            // batsmanIdealZposition 10, that is at any z above 9.5.
            if ((BattingUIControls.instance.batsmanIdealZposition - 0.5f - ballInfoHolder.myTransform.position.z) < 0f)
            {
                shotExecuted = true;
                
                Debug.Log("executeShot");
                // No shot chosen by then: the ball is not struck, and only a body hit can follow.
                if (!isShotAvailable)
                {
                    ballInfoHolder.ballchar.isStruckByBat = false;
                    GameStateManager.gsm.changeState_battingTrigger_BatsmanReactionComplete();
                    Debug.Log("NoHit::: Because Of: no shot played ");
                    checkIfBodyHitAndSetOutIfNeeded();
                }
                else
                {
                        // Timing error is the gap in z between the ideal shot point, shifted by
                        // the shot's timing adjustment, and where the ball was when the shot
                        // started; e.g. ideal 8 plus 0.2 against 7.9 gives 0.3.
                        float batsmanBallDistance = Mathf.Abs(BattingAI.btAI.idealShotPos.position.z + battingShot.shotTimingAdjustmentValue - battingShot.ballPosWhenShotStarted.z);
                        float magnitude = 4f - 2f * batsmanBallDistance;
                        // The difficulty curve maps that timing error to hit strength; a negative
                        // result counts as a late miss below.
                        magnitude = MatchMakingData.mmd.difficultyMode.difficultyCurve.Evaluate(batsmanBallDistance);

                        // Line error compares the ball's x with the bat's reach, batsman x plus
                        // shot x over 2.4; e.g. 0 + 1.2/2.4 = 0.5 against a ball at 0.8 gives 0.3,
                        // within the 0.5 limit.
                        float batsmanBallDistanceX = Mathf.Abs((battingShot.batsmanPosition.x + battingShot.shotDirection.x / 2.4f) - ballInfoHolder.myTransform.position.x);
                        Debug.Log("Diffrence ideal shot and my timing" + Mathf.Abs((BattingAI.btAI.idealShotPos.position.z - battingShot.ballPosWhenShotStarted.z)));
                        Debug.Log("MAGINITUDE OF HITTTTTTT >>>" + magnitude + " <<<<<");
                        Debug.Log("DELTA XXX >>>" + batsmanBallDistanceX + " <<<<<");
                        

                        if (battingShot.isPowerHit)
                        {
                            // Added before the checks, so a power hit can lift a slightly negative
                            // curve value above zero.
                            magnitude += 5.0f;
                        }

                        // Checked first: a power ball is always missed, and unlike the other
                        // misses it skips the body-hit check.
                        if (BallInformationHolder.ballInfo.ballchar.isPowerBall)
                        {
                            Debug.Log("PowerBall Encountered Batsman BoundToMiss");
                            ballInfoHolder.ballchar.isStruckByBat = false;
                            GameStateManager.gsm.changeState_battingTrigger_BatsmanReactionComplete();
                             SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.Missed);
                       
                        }
                        else if (magnitude < 0)
                        {
                            ballInfoHolder.ballchar.isStruckByBat = false;
                            GameStateManager.gsm.changeState_battingTrigger_BatsmanReactionComplete();
                            Debug.Log("NoHit::: Because Of: Magnitude - late to press shot");
                            checkIfBodyHitAndSetOutIfNeeded();
                        }
                        else if (batsmanBallDistanceX > 0.5)
                        {
                            ballInfoHolder.ballchar.isStruckByBat = false;
                            GameStateManager.gsm.changeState_battingTrigger_BatsmanReactionComplete();
                            Debug.Log("NoHit::: Because Of: batsmanBallDistanceX : incorrect Line");
                            checkIfBodyHitAndSetOutIfNeeded();
                        }
                        else
                        {
                            // Stopping the tween hands the ball to the rigidbody. Velocity is
                            // built from the shot direction, a random lift of 0.1 to 0.4 and a
                            // third of the ball's last path direction, scaled by magnitude times 2
                            // and then by 7.
                            iTween.Stop(ballInfoHolder.gameObject);
                            ballInfoHolder.ballchar.isStruckByBat = true;
                            Debug.Log("Shot is Hit:::");
                            GameStateManager.gsm.changeState_battingTrigger_BatsmanReactionComplete();

                            Vector3[] finalPath = ballInfoHolder.ballchar.finalPath;
                            forceAdded = (battingShot.shotDirection + UnityEngine.Random.Range(0.1f, 0.4f) * Vector3.up + (finalPath[finalPath.Length - 1] - finalPath[finalPath.Length - 2]).normalized / 3f) * magnitude * 2;

                            Debug.Log(magnitude);

                            ball.GetComponent<Rigidbody>().isKinematic = false;
                            ball.GetComponent<Rigidbody>().useGravity = true;
                            ball.GetComponent<Rigidbody>().velocity = forceAdded * 7f;
                            Debug.Log("FORCE OF HITTTTTTT >>>" + forceAdded.magnitude + " <<<<<");
                            Debug.Log(">> BALL _VELOCITY_ AFTER HIT" + ball.GetComponent<Rigidbody>().velocity);
                            SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.BatHit);
                        }
                        
                                
                        // Runs after all branches, so vibration also follows a miss when the
                        // magnitude is high; a stored vib value of 1 turns it off.
                        if (magnitude > 2.2 && PlayerPrefs.GetInt("vib") != 1)
                        {
                            Handheld.Vibrate();
                        }
                        Debug.Log("BAT_____HIT__SOUND");
                        // Integer Random.Range(0, 4) yields 0 to 3, so this extra sound plays on
                        // about one strong stroke in four.
                        if (magnitude > 3f && UnityEngine.Random.Range(0, 4) == 2)
                        {

                            SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.PowerFulMagnitudeHitCouldBeSixOrFour);
                        } 
                }
            }
        }
    }

    /// <summary>
    /// Only reacts when BatsmanColliderBody reports a hit. The LBW test ray-casts from the ball's
    /// current position along its last movement direction, and a free hit can never be given out
    /// here.
    /// </summary>
    private void checkIfBodyHitAndSetOutIfNeeded()
    {
        if (BatsmanColliderBody.bcb.isHit)
        {
            iTween.Stop(ball.gameObject);
            BallInformationHolder.ballInfo.ballchar.isHitByLeg = true;

            BallInformationHolder.ballInfo.ballchar.wouldHitWicketIfContinued =  BallInformationHolder.ballInfo.checkIfWicketWillHitOnCurrentPath();

            if (BallInformationHolder.ballInfo.ballchar.wouldHitWicketIfContinued && !BallInformationHolder.ballInfo.ballchar.isFreeHit)
            {
                BallInformationHolder.ballInfo.ballchar.isWicket = true;
                BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.LBW;
                Debug.Log("hitting Wicket && not free hit");
            }

            Debug.Log("ExecutingTill Here");
            Debug.Log(BallInformationHolder.ballInfo.ballchar.wouldHitWicketIfContinued);
            ball.GetComponent<Rigidbody>().isKinematic = false;
            ball.GetComponent<Rigidbody>().useGravity = true;
            Vector3 oDir = BallInformationHolder.ballInfo.direction;
            // Turns the rebound back down the pitch, keeping a fifth of the incoming depth speed
            // before normalising, then sends it off at speed 3.
            oDir.z = -(Mathf.Abs(oDir.z) * 0.2f);
            oDir.Normalize();
            ball.GetComponent<Rigidbody>().velocity = (oDir) * 3;
            SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.BodyHit);
                       StartCoroutine(ballHitPlayer());
        }
        else
        {    
            SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.Missed);
           
        }
       
    }

    /// <summary>
    /// After 1.5 s the ball's motion is cleared with gravity off, and it is placed at the wicket
    /// keeper.
    /// </summary>
    System.Collections.IEnumerator ballHitPlayer()
    {
        yield return new WaitForSeconds(1.5f);
        Debug.Log("AFTER COUTIRNE DELAY");
        BallInformationHolder.ballInfo.resetRigidBall();
        ball.position = WicketKeeperTrigger.wk.wicketKeeper.position;
    }

    public void battingTriggerUpdate(bool isBattingAIOn, bool isBattingUIOn)
    {
        if (isBattingAIOn)
        {
            if (!shotExecuted)
            {

                if (!isShotAvailable)
                {
                    // The AI's shot is requested once per delivery, on the first update after
                    // arming.
                    battingShot = BattingAI.btAI.getBattingShot(ballInfoHolder);
                    isShotAvailable = true;
                    Debug.Log("battingTriggerUpdate:::::::::::::isShotAvailable");
                }
                else
                {
                    // The AI animation starts only once, when the ball passes the point where the
                    // shot began.
                    if (ballInfoHolder.myTransform.position.z > battingShot.ballPosWhenShotStarted.z && !aiDoneAnimation)
                    {
                        aiDoneAnimation = true;
                        Debug.Log("SSSSSSSS::::" + battingShot);
                        BattingUIControls.instance.playAnimForAI(battingShot);
                    }
                    BattingUIControls.instance.positionBatsmanForAI(battingShot);
                    shotExecuteUpdate();
                }
            }
        }
        else
        {
            BattingUIControls.instance.MyUpdate(ballInfoHolder.ballchar);

                // In player mode the first shot offered by the UI is kept for the delivery; later
                // ones are not read.
                if (!isShotAvailable)
                {
                    if (BattingUIControls.instance.isShotAvailable)
                    {
                        battingShot = BattingUIControls.instance.getBattingShot();
                        isShotAvailable = true;

                        Debug.Log("shotFOUND");
                    }
                }
                else
                {
                    shotExecuteUpdate();
                }

            // Called every frame, even before a shot exists, so a missing press still resolves as
            // no shot once the ball passes. shotExecuted stops the second call in a frame from
            // acting again.
            shotExecuteUpdate();
           
        }
    }
    

    void OnTriggerEnter(Collider c)
    {
        // Arms only during STATES.BOWLER_BALLED, so other trigger entries are ignored; resetting
        // the three flags starts a fresh delivery.
        if (GameStateManager.gsm.CurrentState == STATES.BOWLER_BALLED)
        {
            Debug.Log("OnTriggerEnterBatsMantrigger");
            balchar = ballInfoHolder.ballchar;
            isShotAvailable = false;
            aiDoneAnimation = false;
            shotExecuted = false;
            GameStateManager.gsm.changeState_bowlerBalled_battingTrigger();
            Debug.Log("OnTriggerEnterBatsMantriggereeeeeeeee");
        }
    }

    
}
