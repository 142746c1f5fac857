/*
 * Holds everything about one delivery: where it was bowled from and bounced, its speed and spin,
 * the flags set as it is played, and how runs and wickets are scored from those flags. Outside
 * this class instances come only from createNewBall, and boundaries are derived from
 * reachedBoundary and hasBounced.
 */
using System;
using UnityEngine;
[Serializable]
public class BallChar
{
    public Vector3 balledFrom;
    public Vector3 bouncePosition;
    public BallType balltype;
    public float spinSwingValue;
    public float speed;
    /// <summary>
    /// Excluded from serialization, so the player references are not saved with the ball data.
    /// </summary>
    [NonSerialized]public Player bowler;
    [NonSerialized] public Player batsman;
    public Vector3 finalPosition;
    public Vector3 positionNextToStumps;
    public Vector3[] finalPath;

    private BallChar()
    {
    }

    /// <summary>
    /// A boundary reached without a bounce counts as six; with a bounce, as in isFour below, it
    /// counts as four.
    /// </summary>
    public bool isSix
    {
        get
        {
            if (reachedBoundary &&hasBounced==false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    public bool isFour
    {
        get
        {
            if (reachedBoundary && hasBounced == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    public bool isDot
    {
        get
        {
            // Because wickets other than run outs score 0, a bowled, caught or LBW ball also
            // counts as a dot.
            return getScore() == 0;
        }
    }

    /// <summary>
    /// Run outs keep their runs plus extras, and every other out type scores nothing. Otherwise
    /// runs add to the boundary value plus one for each extra: a no-ball hit for four with runScore
    /// 0 gives 0 + 4 + 1 = 5.
    /// </summary>
    public int getScore()
    {
        if (isWicket)
        {
            switch (outType)
            {
                case OUT_TYPE.RUNOUT:
                    return runScore + (isWideBall ? 1 : 0) + (isNoBall ? 1 : 0);
                case OUT_TYPE.BOLD:
                case OUT_TYPE.CATCH:
                case OUT_TYPE.LBW:
                case OUT_TYPE.BOLD_CATCH_LBW:
                default:
                    return 0;
            }
        }
        else
        {
            return runScore +          (isSix  ? 6 : 0) +    (isFour ? 4 : 0) +   (isNoBall ? 1 : 0) + (isWideBall ? 1 : 0);
        }
    }

    public int getBatsmanScore()
    {
       // Removes the extras, so the no-ball four above credits the batsman with 4, and a plain
       // wide gives 1 - 1 = 0.
       return getScore() - (isWideBall ? 1 : 0) - (isNoBall ? 1 : 0);
    }

    
    public bool isTweening;

    /// <summary>
    /// Variables Which Determine The Ball Charecterstics
    /// </summary>
    
    public bool isFreeHit;
    public bool isNoBall;
    public bool isWideBall;
    public bool isStruckByBat;
    public bool isHitByLeg;
    public bool wouldHitWicketIfContinued;
    public bool isPowerBall;

    /// <summary>
    /// Varables Which Determine Score
    /// </summary>
    public int runScore=0;
    public bool reachedBoundary;
    public bool hasBounced;

    /// <summary>
    /// Wicket Variables
    /// </summary>
    public bool isWicket;
    public OUT_TYPE outType;
    
    /// <summary>
    /// Sets the delivery inputs and resets every play-time flag and runScore, so each ball starts
    /// unscored; isWicket starts false from construction.
    /// </summary>
    public static BallChar createNewBall(Vector3 balledFrom,Vector3 bouncePosition,BallType bt,float spinSwing,float speed,bool isFreeHit)
    {
        BallChar bc = new BallChar();
        bc.balledFrom = balledFrom; 
        bc.bouncePosition = bouncePosition;
        bc.balltype = bt;
        bc.spinSwingValue = spinSwing;
        bc.speed = speed;
        bc.isFreeHit = isFreeHit;

        bc.isWideBall=false;
        bc.isNoBall=false;
        bc.isStruckByBat = false;
        bc.hasBounced = false;
        bc.reachedBoundary = false;
        bc.isPowerBall = false;
        bc.isHitByLeg = false;
        bc.wouldHitWicketIfContinued = false;
        bc.runScore = 0;

        return bc;
    }
}
