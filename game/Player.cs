using System;
using UnityEngine;

/// <summary>
/// A squad member with his batting and bowling figures for the match. Serializable so a squad
/// can be set up in the inspector.
/// </summary>
[Serializable]
public class Player
{
    public string name;
    // Empty until he bats; Team sets "NOT OUT" when he comes in and "OUT" when he goes.
    public string battingStatus;
    public int runsScored;
    public int ballsFaced;
    public bool isOut;

    public int oversBowled;
    public int totalValidBallsBowled;
    public int runsGiven;
    public int wicketsTaken;

    public Player(string name)
    {
        this.name = name;
        resetAllData();
    }

    /// <summary>
    /// Credits the batsman's runs; a wide is not a ball faced.
    /// </summary>
    public void addPlayedBall(BallChar bc)
    {
        runsScored += bc.getBatsmanScore();
        if (!bc.isWideBall)
            ballsFaced++;
    }

    /// <summary>
    /// Wides and no-balls give runs but are not legal balls, so they do not count towards his
    /// overs. A run out is not the bowler's wicket.
    /// </summary>
    public void addBowledBallAndWicketsTaken(BallChar bc)
    {
        runsGiven += bc.getScore();
        if (!bc.isWideBall && !bc.isNoBall)
        {
            totalValidBallsBowled++;
            oversBowled = totalValidBallsBowled / 6;
        }
        if (bc.isWicket && bc.outType != OUT_TYPE.RUNOUT)
            wicketsTaken++;
    }

    public void resetAllData()
    {
        battingStatus = string.Empty;
        runsScored = 0;
        ballsFaced = 0;
        isOut = false;
        oversBowled = 0;
        totalValidBallsBowled = 0;
        runsGiven = 0;
        wicketsTaken = 0;
    }
}
