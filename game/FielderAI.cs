/*
 * Runs one fielder's reaction to a hit ball through AIUpdate, which other code calls. Fielders
 * other than the one Fielderfollowball marks as closest play idle. The closest one plays its run
 * clip until it is within 2.5 units, then stops the ball's tween and motion and starts
 * runnedAfterAnimation once. A ball reached before bouncing, off a delivery that is neither a
 * no-ball nor a free hit, is a catch: the wicket is recorded, the catch plays, the ball is parked
 * away and the game moves to the umpire state. Any other ball is picked up and thrown along an
 * arcing iTween path to the wicketkeeper.
 */
using UnityEngine;
using System.Collections;

public class FielderAI : MonoBehaviour
{

    public Transform wicketLookTarget;
    public Transform ball;
    public bool isballHit = false;
    float timeSkip;

    /// <summary>
    /// Set when this fielder reaches the ball, so the pick-up sequence starts only once;
    /// FielderManager.refreshPositions clears it.
    /// </summary>
    public bool isThrowStarted;
    


    string fielderCatchAnim = "fielder_catch";
    string fielderRunAnim = "fielder_run";
    string fielderPickAnim = "fielder_pick";
    /// <summary>
    /// These names must match clips on this object's Animation component.
    /// </summary>
    string fielderThrowAnim = "fielder_through";
    string fielderIdleAnim = "fielder_ideal";
    string fielderPickNThrowAnim = "fielder_pickNthrow";

    void Start()
    {
        // Plays the run clip 20% faster than recorded.
        GetComponent<Animation>()[fielderRunAnim].speed = 1.2f;
    }

    public void AIUpdate() {
     

        // Fielders are matched to the closest one by GameObject name, so the names must be unique.
        if (!transform.name.Equals(Fielderfollowball.ffd.closest.name))
        {
            GetComponent<Animation>().Play(fielderIdleAnim);
        }

        if (transform.name.Equals(Fielderfollowball.ffd.closest.name) && !isThrowStarted)
        {
            if (Vector3.Distance(transform.position, ball.position) > 2.5f)
            {
                transform.GetComponent<Animation>().Play(fielderRunAnim);
            }
            else
            {
                iTween.Stop(ball.gameObject);
                // The ball is made non-kinematic without gravity, and its velocity and rotation
                // are zeroed, so it stays put while the coroutine handles it.
                ball.GetComponent<Rigidbody>().isKinematic = false;
                ball.GetComponent<Rigidbody>().useGravity = false;
                ball.GetComponent<Rigidbody>().velocity = Vector3.zero;	
                ball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                ball.GetComponent<Rigidbody>().rotation = Quaternion.identity;


                // A catch needs the ball to be unbounced, and the delivery must be neither a
                // no-ball nor a free hit.
                if (!BallInformationHolder.ballInfo.ballchar.hasBounced && !BallInformationHolder.ballInfo.ballchar.isNoBall && !BallInformationHolder.ballInfo.ballchar.isFreeHit)
                {
                    Debug.Log("CatchedByFielder");
                    BallInformationHolder.ballInfo.ballchar.isWicket = true;
                    BallInformationHolder.ballInfo.ballchar.outType = OUT_TYPE.CATCH;
                }
                

                isThrowStarted = true;
                StartCoroutine(runnedAfterAnimation());
            }

        }
    }

    IEnumerator runnedAfterAnimation()
    {
        // The same test as the catch in AIUpdate: a clean catch off a no-ball or a free hit is
        // fielded and thrown back like any other ball.
        if (!BallInformationHolder.ballInfo.ballchar.hasBounced && !BallInformationHolder.ballInfo.ballchar.isNoBall && !BallInformationHolder.ballInfo.ballchar.isFreeHit)
        {

            ball.gameObject.SetActive(false);
            transform.LookAt(wicketLookTarget);
            transform.GetComponent<Animation>().Play(fielderCatchAnim);

            // The ball is hidden for the first 55% of the catch clip. It is then shown and tweened
            // up 3.5 units over the remaining 45%.
            yield return new WaitForSeconds(GetComponent<Animation>()[fielderCatchAnim].clip.length * 0.55f);

            transform.LookAt(wicketLookTarget);
            ball.gameObject.SetActive(true);

            ball.position = transform.position + transform.forward * 0.6f + new Vector3(0f, 1.2f, 0f);

            iTween.MoveTo(ball.gameObject, iTween.Hash("path", new Vector3[]{
                    transform.position + transform.forward*0.6f + new Vector3(0f,1.2f,0f),	
                    transform.position + transform.forward*0.6f + new Vector3(0f,3.2f,0f),
                    transform.position + transform.forward*0.6f + new Vector3(0f,4.2f,0f),	
                    transform.position + transform.forward*0.6f + new Vector3(0f,4.7f,0f)},
                               "time", GetComponent<Animation>()[fielderCatchAnim].clip.length * 0.45f,
                               "easetype", iTween.EaseType.linear)
                );

            SfxPlayer.sfxPlayer.playSound(SfxPlayer.sfxPlayer.FielderCatch);
            yield return new WaitForSeconds(GetComponent<Animation>()[fielderCatchAnim].clip.length * 0.45f);


            transform.GetComponent<Animation>().Play(fielderIdleAnim);


            float travelTime = (transform.position - WicketKeeperTrigger.wk.wicketKeeper.position).magnitude / 35;
            ball.gameObject.transform.position = transform.position + new Vector3(0f, 1.2f, 0f);


            Running.r.HideUI();
            Debug.Log("WicketKeeperTrigger_ ball travelling backddfdhrtdftffjf");
            if (Running.r.isRunning)
            {
                BallInformationHolder.ballInfo.ballchar.isWicket = true;
            }

            BallInformationHolder.ballInfo.resetRigidBall();
            iTween.Stop(BallInformationHolder.ballInfo.myTransform.gameObject);
            // The ball is parked well below the field before the umpire state starts.
            BallInformationHolder.ballInfo.myTransform.position = new Vector3(-30f, -20f, -20f);

            GameStateManager.gsm.changeState_BallHittedTraveling_Umpire();

          
        }
        else
        {
            // Otherwise the fielder plays the whole pick clip, then faces the wicket and throws.
            // The ball stays hidden until 90% of the throw clip has played.
            transform.GetComponent<Animation>().Play(fielderPickAnim);

            yield return new WaitForSeconds(GetComponent<Animation>()[fielderPickAnim].clip.length);

            transform.LookAt(wicketLookTarget);

            transform.GetComponent<Animation>().Play(fielderThrowAnim);
            transform.GetComponent<Animation>().PlayQueued(fielderIdleAnim);

            ball.gameObject.SetActive(false);
            yield return new WaitForSeconds(GetComponent<Animation>()[fielderThrowAnim].clip.length * 0.9f);

            ball.gameObject.SetActive(true);

            // travelTime is the distance to the wicketkeeper divided by 35, so a throw from 70
            // units away takes 2 seconds.
            float travelTime = (transform.position - WicketKeeperTrigger.wk.wicketKeeper.position).magnitude / 35;
			ball.gameObject.transform.position = transform.position + new Vector3(0f, 1.2f, 0f);


            // The two middle points sit 30% and 70% along the line and are raised by travelTime
            // units, so longer throws arc higher. When the move ends, iTween calls bounceback on
            // this GameObject.
            iTween.MoveTo(ball.gameObject, 
                          iTween.Hash("path", new Vector3[]{
                transform.position + new Vector3(0f,1.2f,0f),
				0.7f * transform.position + 0.3f * WicketKeeperTrigger.wk.wicketKeeper.position + new Vector3(0f,1.2f,0f) + Vector3.up * travelTime,
				0.3f * transform.position + 0.7f * WicketKeeperTrigger.wk.wicketKeeper.position + new Vector3(0f,1.2f,0f)+ Vector3.up * travelTime,
				WicketKeeperTrigger.wk.wicketKeeper.position+ new Vector3(0f,1.2f,0f)
				},
                                        "time", travelTime, "easetype", iTween.EaseType.linear, "onComplete", "bounceback", "onCompleteTarget", this.gameObject));

            // The state changes when the throw starts, not when it arrives.
            GameStateManager.gsm.changeState_BallHittedTravelling_BallTravellingBack();

        }
    }

    public void playIdleAnimation()
    {
        GetComponent<Animation>().Play(fielderIdleAnim);
    }

    public void lookAtWicket()
    {
        transform.LookAt(wicketLookTarget);
    }

}
