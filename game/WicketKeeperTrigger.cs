/*
 * Moves the wicket keeper and settles the outcome when the ball reaches the keeper's trigger,
 * based on the current GameStateManager state. When the ball was missed by the batsman, it decides
 * between wide, bowled and a plain dot and then calls the umpire after half a second. When a hit
 * ball arrives slowly, it may give a catch. When the ball is thrown back during a run, it marks a
 * run-out. In every handled case the ball's iTween motion is stopped and the ball is parked off
 * the field at (-30, -20, -20).
 */
using UnityEngine;
using System.Collections;

public class WicketKeeperTrigger : MonoBehaviour {

	public Animation keeperAnimation;
	string keeperCatchAnim = "keeperCatch";
	string keeperDiveCatchAnim = "keeperDiveCatch";
	string keeperIdleAnim = "keeperIdle";
	string keeperStumpingAnim = "keeperStumping";
	public static WicketKeeperTrigger wk;
	public float wideWidth;
	public Transform wicketKeeper;
	private Transform ball;
	public Transform WideLeft;
    public Transform WideRight;
	public Transform rightStumpPosition;
	BallInformationHolder ballInfo;
    public Transform indicatorsForTesting;

	void Awake()
	{ wk = this;
	}

	void Start ()
	{
		// Start needs an object tagged "ball" in the scene.
		ball = GameObject.FindGameObjectWithTag("ball").transform;
		ballInfo = ball.GetComponent<BallInformationHolder> ();
	}

	public void updateKeeper (STATES state)
	{
		switch (state) {
		case STATES.BATSMAN_TRIGGER:
			Vector3 keeperPosition = wicketKeeper.position;
			// The keeper moves to halfway between this trigger and the ball along x. With the
			// trigger at x 0 and the ball at x 2, the keeper goes to x 1.
			keeperPosition.x = (ballInfo.transform.position.x - transform.position.x) / 2 + transform.position.x;
			keeperPosition.x = (ballInfo.transform.position.x - transform.position.x) / 2 + transform.position.x;
            wicketKeeper.transform.position = keeperPosition;
			break;

		case STATES.BATSMAN_REACTION_COMPLETE:
			break;
		}
	}

	void OnTriggerEnter (Collider other)
	{
        Debug.Log("WicketKeeperTriggerEnter" + GameStateManager.gsm.CurrentState);
		if (other.gameObject.tag == "ball") {
			// Stops and parks the ball for every state except a hit ball in flight, which is
			// handled further down.
			if (GameStateManager.gsm.CurrentState != STATES.BALL_HITTED_TRAVELLING)
			 {
				iTween.Stop(BallInformationHolder.ballInfo.myTransform.gameObject);
				BallInformationHolder.ballInfo.myTransform.position = new Vector3 (-30, -20,-20);
				Running.r.HideUI ();
            }

            if (GameStateManager.gsm.CurrentState == STATES.BATSMAN_REACTION_COMPLETE) {
                
                Debug.Log("WicketKeeperTrigger_ batsmanReactionComplete");
				keeperAnimation.Play (keeperCatchAnim);
				keeperAnimation.PlayQueued (keeperIdleAnim);
                // No-balls and balls off the pad skip the wide and bowled check.
                if (!ballInfo.ballchar.isNoBall && !ballInfo.ballchar.isHitByLeg)
                {
                    float standotWidth = 0.2f;
                    
                    // The off-side edge is the right stump when it lies more than 0.22 beyond the
                    // batsman; otherwise it is the batsman's x plus 0.2. With the stump at 0.3 and
                    // the batsman at 0, the edge is 0.3. With the batsman at 0.5 it becomes 0.7.
                    float sideWidth = rightStumpPosition.position.x > (BattingUIControls.instance.batmansTrans.position.x + 0.22f) ? rightStumpPosition.position.x : (BattingUIControls.instance.batmansTrans.position.x + standotWidth);
                    
                    // A ball strictly between WideLeft and that edge is legal. It counts as bowled
                    // only if the stumps were hit and it is not a free hit.
                    if (ballInfo.ballchar.positionNextToStumps.x > WideLeft.position.x && ballInfo.ballchar.positionNextToStumps.x < sideWidth)
                    {
                        Debug.Log("Missed but not WIDE");
                        ballInfo.ballchar.isWideBall = false;
                        if(Wicket.wicket.wicketHit && !ballInfo.ballchar.isFreeHit) {
                        ballInfo.ballchar.isWicket = true;
                        ballInfo.ballchar.outType = OUT_TYPE.BOLD;
                        }
                    }
                    else
                    {
                        Debug.Log("HHHHEEERRREEE" + WideLeft.position.x + "::::" + sideWidth + ":::::" + ballInfo.ballchar.positionNextToStumps.x + ":::" + (BattingUIControls.instance.batmansTrans.position.x + standotWidth) );
                        ballInfo.ballchar.isWideBall = true;
                        Debug.Log("WIDE");
                    }

                }

                Debug.Log("position");
                iTween.Stop(BallInformationHolder.ballInfo.myTransform.gameObject);
                BallInformationHolder.ballInfo.myTransform.position = new Vector3(-30, -20,-20);
                // Gives the keeper's catch animation half a second before the umpire state change.
                StartCoroutine(DelayedCallToUmpire());
            
            }

            if (GameStateManager.gsm.CurrentState == STATES.BALL_HITTED_TRAVELLING)
            {
                Debug.Log("WicketKeeperTrigger_ batsman hitter travelling");
                keeperAnimation.Play(keeperCatchAnim);
                // Only a hit ball slower than 13 units/s is taken by the keeper; faster balls pass
                // through this block untouched.
                if (BallInformationHolder.ballInfo.GetComponent<Rigidbody>().velocity.magnitude < 13)
                {
                    // Counts as a catch only if the ball has not bounced and is neither a no-ball
                    // nor a free hit.
                    if (!BallInformationHolder.ballInfo.ballchar.hasBounced && !BallInformationHolder.ballInfo.ballchar.isNoBall && !BallInformationHolder.ballInfo.ballchar.isFreeHit)
                    {
                        BallInformationHolder.ballInfo.ballchar.isWicket = true;
                        BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.CATCH;
                        Debug.Log("caught and out by keeper catch");
                    }
                    Running.r.HideUI();
                    keeperAnimation.Play(keeperCatchAnim);
                    BallInformationHolder.ballInfo.resetRigidBall();
                    iTween.Stop(BallInformationHolder.ballInfo.myTransform.gameObject);
                    BallInformationHolder.ballInfo.myTransform.position = new Vector3(-30, -20, -20);
                    GameStateManager.gsm.changeState_BallHittedTraveling_Umpire();
                    Debug.Log("caught  by keeper catch");
                }
			} 
			
			// A throw reaching the keeper while the batsmen are still running is recorded as a
			// wicket (run-out).
			if (GameStateManager.gsm.CurrentState == STATES.BALL_TRAVELLING_BACK) {// run out
				Debug.Log ("WicketKeeperTrigger_ ball travelling back");
                if (Running.r.isRunning) {
                    ballInfo.ballchar.isWicket = true;

                }
                keeperAnimation.Play (keeperCatchAnim);
                BallInformationHolder.ballInfo.resetRigidBall();
                iTween.Stop(BallInformationHolder.ballInfo.myTransform.gameObject);
                BallInformationHolder.ballInfo.myTransform.position = new Vector3(-30, -20, -20);
				GameStateManager.gsm.changeState_BallHittedTraveling_Umpire ();
			}
		}
	}
	
	/// <summary>
	/// Waits 0.5 s so the catch animation can play before the umpire state is entered.
	/// </summary>
	IEnumerator DelayedCallToUmpire()
	{
		yield return new WaitForSeconds (0.5f);
		GameStateManager.gsm.changeState_BatsmanReactionComplete_Umpire();
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "ball") {
		}
	}
}
