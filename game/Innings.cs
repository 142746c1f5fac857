/*
 * Holds one innings' score counters and its list of deliveries, and forwards each delivery to the
 * batting and bowling teams. The team links and the delivery list are excluded from serialization,
 * so only the counters persist.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
[Serializable]
public class Innings
{
    [NonSerialized]
    public Team battingTeam;
    [NonSerialized]
    public Team bowlingTeam;

    [NonSerialized]
    public List<BallChar> deliveries = new List<BallChar>(10);

    public bool isInningOver;
    public int runsScored;

    public int oversPlayed;
    public int ballno;

    public int wicketsFallen;

    public int extras;

    #region Ball Sent Updates
    /// <summary>
    /// Returns null when no ball has been bowled yet.
    /// </summary>
    public BallChar getLastDelivery()
    {
        if (deliveries.Count > 0)
            return deliveries[deliveries.Count - 1];
        else
            return null;
    }

    public bool isLastBallNoBall()
    {
        if (deliveries.Count > 0)
        {
            return deliveries[deliveries.Count - 1].isNoBall;
        }
        else
            return false;
    }

    /// <summary>
    /// Counts one extra per wide or no-ball, regardless of any runs scored off it, and overwrites
    /// the extras field with the result.
    /// </summary>
    public int evaluateExtras()
    {
        extras = 0;
        foreach (BallChar bc in deliveries)
        {
            if (bc.isWideBall || bc.isNoBall)
                extras++;
        }
        return extras;
    }

    /// <summary>
    /// Passes along whether the previous delivery was a no-ball, so the new ball is created with
    /// that knowledge.
    /// </summary>
    public BallChar getNextBall(Vector3 balledFrom, Vector3 bouncePosition, BallType bt, float spinSwing, float speed)
    {
        return BallChar.createNewBall(balledFrom, bouncePosition, bt, spinSwing, speed, isLastBallNoBall());
    }

    public void setScore(int runsScored, int oversPlayed, int ballno, int wicketsFallen)
    {
        this.runsScored = runsScored;
        this.oversPlayed = oversPlayed;
        this.ballno = ballno;
        this.wicketsFallen = wicketsFallen;
    }


    /// <summary>
    /// Records the ball first, then updates the batsman and the bowler; both teams must already be
    /// assigned.
    /// </summary>
    public void updateDelivery(BallChar bc)
    {
        deliveries.Add(bc);
        battingTeam.updateBatsman(bc);
        bowlingTeam.updateBowler(bc);
    }

    public void bringNewBatsMan()
    {
        battingTeam.bringNewBatsMan();
    }

    public void lastBatsmanOut()
    {
        battingTeam.bringNewBatsMan();
    }


    // All the inning Innings
    public void startInnings() //When Innings starts
    {
        battingTeam.setFirstBatsman();
        bowlingTeam.setFirstBowler();
    }

    /// <summary>
    /// Clears the counters, the deliveries and both teams' data, so both team links must be set
    /// first.
    /// </summary>
    public void resetInningsData()
    {
        isInningOver = false;
        runsScored = 0;
        oversPlayed = 0;
        ballno = 0;
        wicketsFallen = 0;
        deliveries.Clear();
        battingTeam.resetAllData();
        bowlingTeam.resetAllData();
    }
    #endregion
}
