// The rules the match rests on (overs, wickets, the chase, shot stock, power ball, free hit, the tutorial, the umpire's
// end of match), fed ball by ball
// into the loaded match's own OverManager, Innings, Team and Player, or played through its screens.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests reach the game's singletons (OverManager.ovm, GameStateManager.gsm, ScorePanel.sp,
/// MatchResultScreen.mrs) and PlayerPrefs, so each test first sets up a match with
/// MatchPlay.ToMatch or MatchPlay.Launch. Ball and Feed need a live innings, so they only work
/// after that setup. Some tests build balls with Ball and push them through OverUpdate, skipping
/// physics entirely. Others drive the screens through Play and MatchPlay.PlayUntil and read back
/// labels, states and stored prefs. Most UI tests end by checking that Engine.Exceptions stayed
/// empty.
/// </summary>
public class ScoringTests
{
    /// <summary>
    /// A shorthand only: every call reads the current singleton, so it follows whichever match the
    /// last setup call loaded.
    /// </summary>
    static OverManager Ovm => OverManager.ovm;

    /// <summary>A ball from the innings' own factory, then judged as the fielding code would mark it.</summary>
    static BallChar Ball(int runs = 0, bool wide = false, bool noBall = false, bool wicket = false,
        OUT_TYPE? how = null)
    {
        // Taking the ball from the innings factory lets it carry innings state such as the
        // free-hit flag, which the factory sets after a no-ball. The fields below then overwrite
        // the outcome.
        var b = Ovm.currentInnings.getNextBall(Vector3.zero, Vector3.zero, BallType.SPIN, 0, 18);
        b.runScore = runs;
        b.isWideBall = wide;
        b.isNoBall = noBall;
        b.isWicket = wicket;
        if (how.HasValue)
            b.outType = how.Value;
        return b;
    }

    /// <summary>
    /// OverUpdate is the single entry for scoring, so balls are applied in the order they are
    /// given, with no animation or umpire step.
    /// </summary>
    static void Feed(params BallChar[] balls)
    {
        foreach (var b in balls)
            Ovm.OverUpdate(b);
    }

    [Fact]
    public void Over_SixLegalBalls_WidesAndNoBallsAddOneAndDoNotCount()
    {
        MatchPlay.ToMatch(complete: true, bat: true, oversRight: 2);   // 5 overs
        var inn = Ovm.currentInnings;
        var striker = inn.battingTeam.currentBatsman;
        var bowler = inn.bowlingTeam.currentBowler;

        // A wide adds one run and is not a legal ball, so the ball count and the striker's balls
        // faced stay at 0.
        Feed(Ball(wide: true));
        Assert.Equal((1, 0, 0), (Ovm.run, Ovm.ballNumber, striker.ballsFaced));
        // A no-ball with 2 off the bat gives 1 + 2 = 3, taking the total to 4. The bat runs go to
        // the striker, whose balls faced rises to 1, while the ball count stays at 0.
        Feed(Ball(2, noBall: true));
        Assert.Equal((4, 0, 2, 1), (Ovm.run, Ovm.ballNumber, striker.runsScored, striker.ballsFaced));
        // This ball is drawn but never fed, so it only checks the flag and leaves the score alone.
        Assert.True(Ball().isFreeHit);   // the ball after a no-ball
        Assert.Equal((4, 0), (bowler.runsGiven, bowler.totalValidBallsBowled));
        // Extras here are 2, one for the wide and one for the no-ball penalty; the bat runs are
        // excluded.
        Assert.Equal(2, inn.evaluateExtras());

        // Five dot balls bring the legal count to 5 without ending the over.
        for (int i = 1; i <= 5; i++)
            Feed(Ball());
        Assert.Equal((0, 5), (Ovm.overNumber, Ovm.ballNumber));
        // The sixth legal ball rolls the over: ballNumber resets to 0 and the total becomes 4 + 4
        // = 8.
        Feed(Ball(4));
        Assert.Equal((1, 0, 8), (Ovm.overNumber, Ovm.ballNumber, Ovm.run));
        Assert.Equal((1, 0, 8), (inn.oversPlayed, inn.ballno, inn.runsScored));
        Assert.Equal((1, 6), (bowler.oversBowled, bowler.totalValidBallsBowled));
        Assert.Equal("8/0", Play.Label("RunsAndWickets"));
        Assert.Equal("1.0", Play.Label("Over"));
        Assert.False(inn.isInningOver);
    }

    [Fact]
    public void Wickets_NextBatsmanComes_RunOutKeepsRunsNotBowlers_AllOutEndsInnings()
    {
        MatchPlay.ToMatch(complete: true, bat: true, oversRight: 2);
        var inn = Ovm.currentInnings;
        var squad = inn.battingTeam.hoosterPlayers;
        var bowler = inn.bowlingTeam.currentBowler;
        // The first squad member opens and is on strike.
        Assert.Same(squad[0], inn.battingTeam.currentBatsman);

        Feed(Ball(wicket: true, how: OUT_TYPE.BOLD));
        Assert.Equal("OUT", squad[0].battingStatus);
        // The third squad member, not the second, comes in after the first wicket.
        Assert.Same(squad[2], inn.battingTeam.currentBatsman);
        Assert.Equal("NOT OUT", squad[2].battingStatus);
        Assert.Equal((1, 1), (Ovm.wicket, bowler.wicketsTaken));

        // With no out type set, OverUpdate marks the ball as a run out.
        var runOut = Ball(2, wicket: true);   // a wicket with no out type: run out
        Feed(runOut);
        Assert.Equal(OUT_TYPE.RUNOUT, runOut.outType);
        Assert.Equal((2, 2, 2), (Ovm.run, Ovm.wicket, squad[2].runsScored));
        // The run out is not credited to the bowler, but its 2 runs still count against him.
        Assert.Equal(1, bowler.wicketsTaken);
        Assert.Equal(2, bowler.runsGiven);
        Assert.Same(squad[3], inn.battingTeam.currentBatsman);

        // On a catch the 4 runs are dropped, so the total stays at 2.
        Feed(Ball(4, wicket: true, how: OUT_TYPE.CATCH));   // caught: the runs do not count
        Assert.Equal(2, Ovm.run);
        // Six LBWs bring the wickets from 3 to 9, one short of all out.
        for (int w = 4; w <= 9; w++)
            Feed(Ball(wicket: true, how: OUT_TYPE.LBW));
        Assert.False(inn.isInningOver);
        Feed(Ball(wicket: true, how: OUT_TYPE.BOLD));
        Assert.True(inn.isInningOver);
        Assert.Equal(10, inn.wicketsFallen);
        Assert.Equal(10, squad.Count(p => p.isOut));
        // The tenth wicket closes the innings, and the manager moves straight on to the second
        // innings.
        Assert.NotSame(inn, Ovm.currentInnings);
        Assert.Contains("has scored 2 runs for 10 wickets", Play.Label("TargetMessage"));
    }

    [Fact]
    public void Chase_EndsAtTarget_ResultToldFromUsersSide()
    {
        // (user bats first, the chase's balls, the window, the winner's margin)
        var cases = new (bool userFirst, int[] chase, string window, string status)[] {
            (true, new[] { 4, 3 }, "LostWindow", "WON BY 10 WICKETS"),
            (true, new[] { 1, 1, 1, 1, 1, 1 }, "TiedWindow", "MATCH TIED"),
            (true, new[] { 1, 1, 1, 1, 1, 0 }, "WonWindow", "WON BY 1 RUNS"),
            (false, new[] { 6, 0, 1 }, "WonWindow", "WON BY 10 WICKETS") };
        foreach (var c in cases)
        {
            // The first innings lasts one over here: six singles end it and set a target of 7.
            MatchPlay.ToMatch(complete: true, bat: c.userFirst);
            Assert.Equal(c.userFirst, MatchMakingData.mmd.userBatsFirst);
            for (int i = 0; i < 6; i++)
                Feed(Ball(1));   // 6 from the one over
            Assert.Contains("need to score 7 runs", Play.Label("TargetMessage"));
            var chase = Ovm.currentInnings;
            foreach (int r in c.chase)
            {
                // Before every ball the result screen must stay hidden, so the match cannot end
                // early.
                Assert.False(MatchResultScreen.mrs.isVisible);
                Feed(Ball(r));
            }
            // Taking the first case: 4 then 3 reaches 7 on the second ball, so exactly two
            // deliveries are recorded.
            Assert.Equal(c.chase.Length,
                chase.deliveries.Count);   // the chase stops at the ball that passes the target
            Assert.True(chase.isInningOver);
            Assert.Equal(STATES.MATCH_OVER, MatchPlay.State);
            Assert.True(Play.On(c.window), c.window);
            // Only one result window may show. Six singles tie at 6, and five singles plus a dot
            // leave the chaser one run short.
            Assert.Equal(1, new[] { "WonWindow", "LostWindow", "TiedWindow" }.Count(Play.On));
            Assert.Equal(c.status, Play.Label("ResultStatus"));
        }
    }

    [Fact]
    public void PowerShots_TheStoreStockIsTheMatchStock_SpendingLowersIt()
    {
        MatchPlay.Launch();
        // The match stock shown below includes this purchase, since the upper-cut count is higher
        // than the others.
        Play.Do("click StoreButton", "click BuyUpperCutButton", "click StoreBackButton");
        Assert.True(Play.On("QuickMatchButton"), Play.Screen());
        MatchPlay.FromMenu(complete: false);
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.CONTROLS_READY, null);
        var sp = ScorePanel.sp;
        Assert.Equal(("2", "7", "2", "2"),
            (sp.powerHits.text, sp.upperCuts.text, sp.helicopterShots.text, sp.scoopShots.text));

        // Each button spends one from its stored count, taking power hits from 2 to 1 and upper
        // cuts from 7 to 6.
        Play.Do("click ReadyButton", "click PowerHitButton", "click UpperCutShot");
        Assert.Equal((1, 6), (PlayerPrefs.GetInt("PowerShot"), PlayerPrefs.GetInt("UpperShot")));
        // A second tap on the same ball must not spend another power hit.
        Play.Do("click PowerHitButton");   // one power hit a ball
        Assert.Equal(1, PlayerPrefs.GetInt("PowerShot"));
        int n = Ovm.currentInnings.deliveries.Count;
        // The panel text only updates once the ball has been delivered, so the test waits for one
        // new delivery.
        MatchPlay.PlayUntil(() => Ovm.currentInnings.deliveries.Count > n, null);
        Assert.Equal(("1", "6"), (sp.powerHits.text, sp.upperCuts.text));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PowerBall_OneTapMakesOneDelivery()
    {
        MatchPlay.ToMatch(complete: true, bat: false);
        var inn = Ovm.currentInnings;
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.CONTROLS_READY && Play.On("SpeedArrow"), null);
        // One tap stores a count of 1, and the flag applies to the next delivery only.
        Play.Do("click PowerBall");
        Assert.Equal(1, Prefences.p.getPowerBall());
        MatchPlay.PlayUntil(() => inn.deliveries.Count >= 2, null);
        Assert.True(inn.deliveries[0].isPowerBall);
        Assert.False(inn.deliveries[1].isPowerBall);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FreeHit_CleanCatchIsNotOut_TheBallIsThrownBack()
    {
        MatchPlay.ToMatch(complete: false);
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.CONTROLS_READY, null);
        // Feeding the no-ball directly makes the next ball from the factory a free hit.
        Feed(Ball(noBall: true));   // the next ball is a free hit
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.BALL_HITTED_TRAVELLING);
        var ball = BallInformationHolder.ballInfo;
        Assert.True(ball.ballchar.isFreeHit);
        // The fielders are placed on the first frame of the hit, so moving one earlier would be
        // overwritten.
        Engine.Frame();   // the field is set on the first frame of the hit
        // Placing fielder 0 on the ball stands in for a catch on the full.
        FielderManager.fm.fielderTransforms[0].position = ball.transform.position;   // taken on the full
        // The state must leave travelling within 10 steps. On a free hit the catch sends the ball
        // back instead of taking a wicket.
        Assert.True(MatchPlay.Until(() => MatchPlay.State != STATES.BALL_HITTED_TRAVELLING, 10));
        Assert.Equal(STATES.BALL_TRAVELLING_BACK, MatchPlay.State);
        Assert.False(ball.ballchar.isWicket);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Tutorial_FirstMatchOnly()
    {
        MatchPlay.ToMatch(complete: false);
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialCount"));
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.TUTORIAL_SCREEN
            || MatchPlay.State == STATES.CONTROLS_READY, null);
        Assert.Equal(STATES.TUTORIAL_SCREEN, MatchPlay.State);
        Assert.True(Play.On("TutorialTouch"));
        // One tap on the tutorial clears it and raises TutorialCount to 1.
        Play.Do("click TutorialTouch");
        Assert.Equal(STATES.CONTROLS_READY, MatchPlay.State);
        Assert.False(Play.On("TutorialTouch"));

        // Keeping the prefs carries the count of 1 into the next match, which is why that match
        // skips the tutorial.
        MatchPlay.ToMatch(complete: false, keepPrefs: true);   // a later match, in the next run
        // The wait ends once the walk-in has happened and finished, the point at which a tutorial
        // would have shown.
        MatchPlay.PlayUntil(() => MatchPlay.Seen.Contains(STATES.FIRST_WALKIN)
            && MatchPlay.State != STATES.FIRST_WALKIN, null);
        Assert.Equal(STATES.CONTROLS_READY, MatchPlay.State);
        Assert.DoesNotContain(STATES.TUTORIAL_SCREEN, MatchPlay.Seen);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCount"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Umpire_LastBallWithoutSignal_LeavesTheMatchOver()
    {
        MatchPlay.ToMatch(complete: false);
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.CONTROLS_READY, null);
        for (int i = 0; i < 5; i++)
            Feed(Ball());
        Assert.False(MatchResultScreen.mrs.isVisible);

        // The sixth ball goes through the umpire step rather than Feed. As a dot ball there is no
        // signal to show.
        BallInformationHolder.ballInfo.ballchar = Ball();   // a dot ball to the keeper: no signal
        GameStateManager.gsm.changeState_BatsmanReactionComplete_Umpire();
        // After the wait the match must still be marked over with six deliveries, even though no
        // umpire signal played.
        Play.Do("wait 6");
        Assert.True(MatchResultScreen.mrs.isVisible);
        Assert.Equal(STATES.MATCH_OVER, MatchPlay.State);
        Assert.Equal(6, Ovm.currentInnings.deliveries.Count);
        Assert.Empty(Engine.Exceptions);
    }
}
