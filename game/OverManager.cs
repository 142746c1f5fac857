using UnityEngine;

/// <summary>
/// Keeps the score of the match: the two innings, the current one's runs, wickets, overs and
/// balls, and the move from the first innings to the chase and from the chase to the result.
/// Reached through the static ovm set in Awake.
/// </summary>
public class OverManager : MonoBehaviour
{
    public static OverManager ovm;

    public GameObject Radar;
    /// <summary>
    /// True from the end of the first innings until the target sheet is closed; the umpire waits
    /// for it.
    /// </summary>
    public bool CheckIsInningOver;

    public Innings firstInnings;
    public Innings currentInnings;
    Innings secondInnings;

    // Figures of the current innings. overNumber counts whole overs; ballNumber the legal balls
    // of the over being bowled.
    public int run;
    public int wicket;
    public int overNumber;
    public int ballNumber;

    void Awake()
    {
        ovm = this;
    }

    /// <summary>
    /// Builds both innings from the toss and links each team to the innings it bats and bowls in.
    /// Resetting the first innings clears both squads' figures from any earlier match.
    /// </summary>
    public void Init()
    {
        Team firstTeam = MatchMakingData.mmd.getFirstBattingTeam();
        Team secondTeam = MatchMakingData.mmd.getSecondBattingTeam();

        firstInnings = new Innings();
        firstInnings.battingTeam = firstTeam;
        firstInnings.bowlingTeam = secondTeam;
        secondInnings = new Innings();
        secondInnings.battingTeam = secondTeam;
        secondInnings.bowlingTeam = firstTeam;

        firstTeam.battingInnings = firstInnings;
        firstTeam.bowlingInnings = secondInnings;
        secondTeam.battingInnings = secondInnings;
        secondTeam.bowlingInnings = firstInnings;

        CheckIsInningOver = false;
        firstInnings.resetInningsData();
        startInnings(firstInnings);
    }

    void startInnings(Innings innings)
    {
        currentInnings = innings;
        run = 0;
        wicket = 0;
        overNumber = 0;
        ballNumber = 0;
        innings.startInnings();
        ScorePanel.sp.RefreshValues();
    }

    /// <summary>
    /// Called by the umpire once per delivery, after his signal.
    /// </summary>
    public void OverUpdate(BallChar bc)
    {
        recordBall(bc);
        ScorePanel.sp.RefreshValues();
        if (isInningsOver())
            endInnings();
    }

    /// <summary>
    /// A wide or a no-ball is bowled again, so only legal balls count towards the over's six. On a
    /// wicket the next batsman comes in; with none left the last man stays, marked out, and the
    /// side is all out.
    /// </summary>
    void recordBall(BallChar bc)
    {
        currentInnings.updateDelivery(bc);
        run += bc.getScore();

        if (!bc.isWideBall && !bc.isNoBall)
        {
            if (++ballNumber == 6)
            {
                ballNumber = 0;
                overNumber++;
            }
        }

        if (bc.isWicket)
        {
            wicket++;
            if (currentInnings.battingTeam.isBatsmanleft)
                currentInnings.bringNewBatsMan();
            else
            {
                currentInnings.battingTeam.currentBatsman.isOut = true;
                currentInnings.battingTeam.currentBatsman.battingStatus = "OUT";
                currentInnings.isInningOver = true;
            }
        }

        currentInnings.setScore(run, overNumber, ballNumber, wicket);
    }

    /// <summary>
    /// An innings ends when its side is all out or its overs are bowled; the chase also ends as
    /// soon as it passes the first innings' score.
    /// </summary>
    bool isInningsOver()
    {
        return currentInnings.isInningOver || overNumber >= MatchMakingData.mmd.noOfOvers
            || (currentInnings == secondInnings && run > firstInnings.runsScored);
    }

    void endInnings()
    {
        currentInnings.isInningOver = true;
        if (currentInnings == firstInnings)
        {
            // The chase starts at once, but the umpire waits until the target sheet is closed.
            CheckIsInningOver = true;
            startInnings(secondInnings);
            Radar.SetActive(false);
            GameStateManager.gsm.targetSheetGo.SetActive(true);
            TargetSheet.ts.show(firstInnings.battingTeam.fullName, firstInnings.runsScored, firstInnings.oversPlayed.ToString(),
                firstInnings.wicketsFallen, secondInnings.battingTeam.fullName, MatchMakingData.mmd.noOfOvers, true);
            return;
        }

        // The result is told from the user's side: a chase that passes the target wins for the
        // side batting second.
        bool isTie = run == firstInnings.runsScored;
        bool chaseWon = run > firstInnings.runsScored;
        bool isWin = chaseWon == (secondInnings.battingTeam == MatchMakingData.mmd.yourTeam);
        Team winner = chaseWon ? secondInnings.battingTeam : firstInnings.battingTeam;
        string status = chaseWon ? "WON BY " + (secondInnings.battingTeam.hoosterPlayers.Length - 1 - wicket) + " WICKETS"
            : "WON BY " + (firstInnings.runsScored - run) + " RUNS";
        if (isTie)
            MatchResultScreen.mrs.showWonResult(true, false, MatchMakingData.mmd.yourTeam.fullName, "MATCH TIED");
        else
            MatchResultScreen.mrs.showWonResult(false, isWin, winner.fullName, status);
        GameStateManager.gsm.changeState_MatchOver();
    }

    /// <summary>
    /// Batting-only mode: the first innings is played ball by ball without the field, with random
    /// runs and wickets going through the same Innings, Team and Player code. The user's chase is
    /// left current; GameStateManager shows the target sheet.
    /// </summary>
    public void autoPlayInningsAndUpdateIt()
    {
        while (!isInningsOver())
        {
            BallChar bc = currentInnings.getNextBall(Vector3.zero, Vector3.zero, BallType.SPIN, 0f, 0f);
            // Out of twenty balls: one wicket, one wide, two fours, one six, the rest 0 to 3 runs.
            int r = Random.Range(0, 20);
            if (r == 0)
            {
                bc.isWicket = true;
                bc.outType = (OUT_TYPE)Random.Range(1, 4);
            }
            else if (r == 1)
                bc.isWideBall = true;
            else if (r <= 4)
            {
                bc.reachedBoundary = true;
                bc.hasBounced = r < 4;
            }
            else
                bc.runScore = Random.Range(0, 4);
            recordBall(bc);
        }
        firstInnings.isInningOver = true;
        startInnings(secondInnings);
    }
}
