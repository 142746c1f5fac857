/*
 * Generates random deliveries for the computer bowler, choosing the bounce spot, bowling side,
 * spin and speed within fixed ranges and having OverManager's current innings create the ball.
 */
using UnityEngine;

public class BowlingAI : MonoBehaviour {
    
    public bool ballFromLeft;

    public Transform leftBallingPos;
    public Transform rightBallingPos;
    public Transform defaultBouncePosition;

    public float spinMax;
    public float spinMin;
    public float bouncePosMaxX;
    public float bouncePosMaxZ;
    public float bouncePosMinX;
    public float bouncePosMinZ;
    public float minSpeed;
    public float maxSpeed;

    public static BowlingAI bAI;

    public void Awake()
    {
        bAI = this;
    }

    
    /// <summary>
    /// Overwrites any inspector values with fixed ranges on start.
    /// </summary>
    void Start () {
        spinMax = 0.9f;
        spinMin = -0.9f;
        bouncePosMaxX = 0.4f;
        bouncePosMaxZ = 4.5f;
        bouncePosMinX = -0.4f;
        bouncePosMinZ = -3.0f;
        minSpeed = 21f;
        maxSpeed = 26f;
    }
    public static BallChar generateBall()
    {
        BowlingAI bai = bAI;
        Vector3 bouncePosition = bai.defaultBouncePosition.position;
        // With the Start ranges, the bounce lands within 0.4 either side of the default spot in x,
        // and from 3 before to 4.5 past it in z.
        bouncePosition.x += Random.Range(bai.bouncePosMinX, bai.bouncePosMaxX);
        bouncePosition.z += Random.Range(bai.bouncePosMinZ, bai.bouncePosMaxZ);

        // Integer Random.Range(0, 10) gives 0 to 9, so the side switches on about one ball in ten;
        // the runner is placed on the opposite side.
        bai.ballFromLeft = (Random.Range(0, 10) == 4) ? (!bai.ballFromLeft) : bai.ballFromLeft;
        Vector3 balledFrom = bai.ballFromLeft ? bai.leftBallingPos.position : bai.rightBallingPos.position;

        BowlerRunning.br.setSideLeft(bai.ballFromLeft);
        Running.r.setRunnerPosLeft(!bai.ballFromLeft);
        float spin = Random.Range(bai.spinMin, bai.spinMax);

        float speed = Random.Range(bai.minSpeed, bai.maxSpeed);
        BallChar ball = OverManager.ovm.currentInnings.getNextBall(balledFrom, bouncePosition, BallType.SPIN, spin, speed);
        // Only speeds above maxSpeed - 1 (25 with the Start values) can be no-balls, each with a
        // one-in-ten chance.
        if (speed > bai.maxSpeed - 1)
        {
            Debug.Log("FastBall Condition");
            ball.isNoBall = (Random.Range(0, 10) == 2) ? true : false;
        }
        return ball;
    }
}
