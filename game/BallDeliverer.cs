/*
 * Flies a delivery along an iTween path from the bowling point to the bounce point. When that
 * tween completes, it flies the ball along a second path from the bounce to a computed end point
 * beyond it. setBallToDeliver stores the ball and shares it with BallInformationHolder, and
 * deliverBall then starts the flight. Starting also works out positionNextToStumps, the point on
 * the post-bounce path at the stumps' depth.
 */
using UnityEngine;
using System;

public class BallDeliverer : MonoBehaviour {

    public static BallDeliverer bd;
    public BallChar ballChar;
    public Transform ball;
    public Transform StumpsPosition;
    public Transform WideLeft;
    public Transform WideRight;
    public float bounceSettings = 0.5f;
    /// <summary>
    /// Flight time of the pre-bounce leg, reused as the duration of the post-bounce leg.
    /// </summary>
    private float time;
    void Awake()
    {     

        bd = this;
    }

    public void deliverBall()
    {
       startDelivery(ballChar);
    }

    /// <summary>
    /// Mirrors the approach past the bounce point. With bounceSettings 0.5, from (0,2,0), bounce
    /// (0,0,15) and spin 0.6, the difference (0,-2,15) has y flipped to 2, gains 1 - 15/15 plus a
    /// random 0 to 0.1, and is halved to about 1. x then gains 0.6 and y loses 0.2, and adding the
    /// bounce gives about (0.6, 0.8, 30).
    /// </summary>
    private Vector3 calculateFinalPosition(BallChar ballChar)
    {
        Vector3 computePath = ballChar.bouncePosition - ballChar.balledFrom;
        computePath.y =  - computePath.y;
        computePath.y += (1.0f - (computePath.z) / 15.0f + UnityEngine.Random.Range(0f, 0.1f));
        computePath.y *= bounceSettings;

        computePath.x += ballChar.spinSwingValue;
        computePath.y -= ballChar.spinSwingValue/3f;
       

        computePath += ballChar.bouncePosition;
        return computePath;
    }
  
    void startDelivery(BallChar ballChar)
    {

        this.ballChar = ballChar;
        ball.position = ballChar.balledFrom;
        BallInformationHolder mBallinfo = ball.GetComponent<BallInformationHolder>();
        mBallinfo.ballchar = ballChar;
        // Time is depth travelled over speed, e.g. 18 units at speed 24 gives 0.75 s; the arc
        // heights of both paths grow with it.
        time = (ballChar.bouncePosition.z-ballChar.balledFrom.z) /  ballChar.speed;
        
        // The onComplete message calls bounceback on this object by name, so that method name must
        // match; the last point stops 0.1 short of the bounce in z.
        iTween.MoveTo(ball.gameObject, iTween.Hash("path", new Vector3[] {    ballChar.balledFrom,                        
                                                                            0.70f * ballChar.balledFrom + 0.30f * ballChar.bouncePosition + Vector3.up*time/10f,
                                                                            0.30f * ballChar.balledFrom + 0.70f * ballChar.bouncePosition + Vector3.up*time/10f,
                                                                             ballChar.bouncePosition - new Vector3(0,0,0.1f)
                                                                                                    }, "time", time, "easetype", iTween.EaseType.linear,"onComplete", "bounceback", "onCompleteTarget", gameObject));
        Vector3 finalPosition = calculateFinalPosition(ballChar);
        ballChar.finalPosition = finalPosition;

        ballChar.finalPath = new Vector3[] {  ballChar.bouncePosition,             
                                            0.3f* finalPosition + 0.7f*ballChar.bouncePosition+Vector3.up*time/5f,         
                                            0.7f * finalPosition + 0.3f* ballChar.bouncePosition+ Vector3.up * time / 5f,
                                            finalPosition};
        
        // Fraction of the post-bounce depth at which the stumps lie, e.g. bounce z 15, stumps z
        // 18, final z 30 gives 0.2, which PointOnPath takes as a fraction along finalPath.
        float timeToReachStumps = (StumpsPosition.position.z - mBallinfo.ballchar.bouncePosition.z) / (mBallinfo.ballchar.finalPosition.z - mBallinfo.ballchar.bouncePosition.z);
        Debug.Log("" + timeToReachStumps);
        Debug.Log(mBallinfo.ballchar.finalPath[0] + ": " + mBallinfo.ballchar.finalPath[1] + ": " + mBallinfo.ballchar.finalPath[2] + ": " + mBallinfo.ballchar.finalPath[3]);
        mBallinfo.ballchar.positionNextToStumps = iTween.PointOnPath(mBallinfo.ballchar.finalPath, timeToReachStumps);
        mBallinfo.ballchar.positionNextToStumps.z += 0.3f;
        Debug.Log(mBallinfo.ballchar.positionNextToStumps + "::");
      
    }
    
    public void bounceback()
    {
        ball.gameObject.transform.position = ballChar.finalPath[0];
        iTween.MoveTo(ball.gameObject, iTween.Hash("path", ballChar.finalPath, "time",  time, "easetype", iTween.EaseType.linear ));
    } 

    public void setBallToDeliver(BallChar bc)
    {
       
        this.ballChar = bc;
        BallInformationHolder.ballInfo.ballchar = ballChar;
    }
}
