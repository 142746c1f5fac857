// One test per match job (complete match, batting only, scorecards, pause), each played through the start's scenes
// with its typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Plays a match the way a player would: menu to toss, then each screen's buttons as they come up.</summary>
static class MatchPlay
{
    public static GameStateManager G => GameStateManager.gsm;
    public static OverManager Ovm => OverManager.ovm;
    public static STATES State => G.CurrentState;
    public static readonly HashSet<STATES> Seen = new HashSet<STATES>();

    /// <summary>Runs frames until the condition holds (false after that much game time).</summary>
    public static bool Until(Func<bool> done, float seconds = 30)
    {
        for (int i = 0; i < seconds / Engine.FrameTime && !done(); i++)
            Engine.Frame();
        return done();
    }

    /// <summary>A launch to the menu, a quick match (Complete with `oversRight` arrow steps, else Batting Only), the
    /// toss (bat or bowl where offered) and the squad sheet up over the loaded match.</summary>
    public static void ToMatch(bool complete, bool bat = true, int oversRight = 0, bool keepPrefs = false, int seed = 1)
    {
        Launch(seed, keepPrefs);
        FromMenu(complete, bat, oversRight);
    }

    /// <summary>A new process, run to the menu with its screens started.</summary>
    public static void Launch(int seed = 1, bool keepPrefs = false)
    {
        Play.Start(seed: seed, keepPrefs: keepPrefs);
        Assert.True(Play.On("QuickMatchButton"), Play.Screen());
    }

    public static void FromMenu(bool complete, bool bat = true, int oversRight = 0)
    {
        Seen.Clear();
        side = 0;
        shotFor = -1;
        Play.Do("click QuickMatchButton", "click TeamNextButton");
        if (complete)
            Play.Do("click GameModeRightButton");
        for (int i = 0; i < oversRight; i++)
            Play.Do("click OversRightButton");
        Play.Do("click GoToTossButton");
        if (complete && Until(() => Play.On("BatButton") || Play.On("BowlButton"), 10))
            Play.Do("click " + (bat && Play.On("BatButton") || !Play.On("BowlButton") ? "BatButton" : "BowlButton"));
        Assert.True(Until(() => Play.On("GameStateManager") && State == STATES.FIRST_BATTING_SHEET, 10), Play.Screen());
    }

    static int shotFor = -1, side;
    static readonly string[] Swings = { "BallStraight", "OutSwing1", "InSwing2", "OutSwing2", "InSwing1" };

    /// <summary>One player action (or one frame): closes sheets, taps the tutorial, readies the batsman and plays
    /// `shot` (a click or a swipe) as the ball reaches him, runs when the run button shows, bowls with the speed arrow
    /// and a swing.</summary>
    public static void Step(string shot)
    {
        Seen.Add(State);
        int balls = Ovm.currentInnings.deliveries.Count;
        var ballZ = BallInformationHolder.ballInfo.transform.position.z;
        if (Play.On("TargetContinueButton"))
            Play.Do("click TargetContinueButton");
        else if (Play.On("VsNextButton"))
            Play.Do("click VsNextButton");
        else if (Play.On("SheetNextButton"))
            Play.Do("click SheetNextButton");
        else if (State == STATES.TUTORIAL_SCREEN)
            Play.Do(Play.On("TutorialSwipe") ? "click TutorialSwipe" : "click TutorialTouch");
        else if (State == STATES.CONTROLS_READY && G.isBowlingUIOn && Play.On("SpeedArrow")
                 && !BowlingUIControls.instance.isBallAvailable)
            Play.Do("click SpeedArrow", "wait 0.4", "click SpeedArrow", "click " + Swings[side++ % Swings.Length]);
        else if (State == STATES.CONTROLS_READY && G.isBattingUIOn && Play.On("ReadyButton"))
            Play.Do("click ReadyButton");
        else if (shot != null && shotFor != balls && G.isBattingUIOn
                 && ballZ > (shot.StartsWith("swipe") ? -3.6f : -1.6f) && ballZ < 1
                 && (State == STATES.BOWLER_BALLED || State == STATES.BATSMAN_TRIGGER))
        {
            shotFor = balls;
            Play.Do(shot);
        }
        else if (Play.On("RunButton"))
            Play.Do("click RunButton");
        else
            Engine.Frame();
    }

    /// <summary>Plays on until the condition holds.</summary>
    public static void PlayUntil(Func<bool> done, string shot = "click Straight", float seconds = 400)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (!done() && Time.realtimeSinceStartup < end)
            Step(shot);
        Assert.True(done(), "stuck in " + State + " at " + Ovm.overNumber + "." + Ovm.ballNumber);
    }

    public static bool ResultUp => MatchResultScreen.mrs.isVisible;
    public static bool TargetUp => TargetSheet.ts != null && TargetSheet.ts.isVisible;
    public static int Legal(Innings i) => i.deliveries.Count(b => !b.isWideBall && !b.isNoBall);
    public static TeamSheetItem Row(string name) => Play.Find(name).GetComponent<TeamSheetItem>();

    /// <summary>The result window the game must show for the chase, told from the user's side.</summary>
    public static string ExpectedWindow(Innings first, Innings chase)
    {
        if (chase.runsScored == first.runsScored)
            return "TiedWindow";
        bool userWon = (chase.runsScored > first.runsScored) == (chase.battingTeam == MatchMakingData.mmd.yourTeam);
        return userWon ? "WonWindow" : "LostWindow";
    }
}

public class MatchTests
{
    [Fact]
    public void CompleteMatch_BatThenBowl_ToResultAndMenu()
    {
        MatchPlay.ToMatch(complete: true, bat: true);
        Assert.True(MatchMakingData.mmd.userBatsFirst);
        Assert.Equal(1, MatchMakingData.mmd.noOfOvers);
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.TUTORIAL_SCREEN
            || MatchPlay.State == STATES.CONTROLS_READY, null);
        Assert.Equal(STATES.TUTORIAL_SCREEN, MatchPlay.State);   // the first match: the tutorial after the walk-in
        Assert.True(Play.On("TutorialTouch"));

        // the user bats; the AI bowls; shots by button
        MatchPlay.PlayUntil(() => MatchPlay.TargetUp);
        var first = OverManager.ovm.firstInnings;
        Assert.Same(MatchMakingData.mmd.yourTeam, first.battingTeam);
        Assert.True(MatchPlay.Legal(first) == 6 || first.wicketsFallen == 10);
        Assert.Contains(first.deliveries, b => b.isStruckByBat);
        Assert.Contains("need to score " + (first.runsScored + 1) + " run", Play.Label("TargetMessage"));
        Assert.Equal(0, Time.timeScale);   // the target sheet holds play

        // the earlier bowling panel: its needle is still until its control is tapped, turns, and stops at the next tap
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.CONTROLS_READY && Play.On("SpeedArrow"), null);
        var needle = Play.Find("OldSpeedNeedle").transform;
        Play.Do("wait 0.5");
        Assert.Equal(0, needle.eulerAngles.y);
        Play.Do("click OldSpeedArrow", "wait 0.5");
        float turned = needle.eulerAngles.y;
        Assert.InRange(turned, 50, 90);   // 120 degrees a second
        Play.Do("click OldSpeedArrow");
        float stopped = needle.eulerAngles.y;
        Play.Do("wait 0.5");
        Assert.Equal(stopped, needle.eulerAngles.y);

        // the user bowls with the speed arrow and swings; the AI bats
        MatchPlay.PlayUntil(() => MatchPlay.ResultUp, null);
        var chase = OverManager.ovm.currentInnings;
        Assert.Same(MatchMakingData.mmd.opponentTeam, chase.battingTeam);
        Assert.Equal(new[] { 0f, -0.5f, 1f }, chase.deliveries.Take(3).Select(b => b.spinSwingValue));
        Assert.Contains(chase.deliveries, b => b.isStruckByBat);
        Assert.Contains(STATES.UMPIRE_DECISIONS, MatchPlay.Seen);
        Assert.Equal(STATES.MATCH_OVER, MatchPlay.State);
        Assert.True(Play.On(MatchPlay.ExpectedWindow(first, chase)));
        Assert.Equal(chase.runsScored + "/" + chase.wicketsFallen, Play.Label("RunsAndWickets"));

        Play.Do("click ResultMainMenuButton");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.True(Play.On("QuickMatchButton"));
        Assert.False(Play.On("GameStateManager"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BattingOnly_FirstInningsPlayedOut_TargetShown_ChaseToResult()
    {
        MatchPlay.Launch();
        Play.Do("click SettingsButton", "click SwipeButton", "click SettingsBackButton");   // shots by swipe
        MatchPlay.FromMenu(complete: false);
        var first = OverManager.ovm.firstInnings;
        Assert.True(MatchPlay.TargetUp);   // on the first frame of the match: played without the field
        Assert.True(first.isInningOver);
        Assert.Same(MatchMakingData.mmd.opponentTeam, first.battingTeam);
        Assert.True(MatchPlay.Legal(first) == 6 * MatchMakingData.mmd.noOfOvers || first.wicketsFallen == 10);
        string msg = Play.Label("TargetMessage");
        Assert.Contains("has scored " + first.runsScored + " run", msg);
        Assert.Contains("need to score " + (first.runsScored + 1) + " run", msg);

        MatchPlay.PlayUntil(() => MatchPlay.ResultUp, "swipe up");
        var chase = OverManager.ovm.currentInnings;
        Assert.Same(MatchMakingData.mmd.yourTeam, chase.battingTeam);
        Assert.Contains(chase.deliveries, b => b.isStruckByBat);
        Assert.Equal(STATES.MATCH_OVER, MatchPlay.State);
        Assert.True(Play.On(MatchPlay.ExpectedWindow(first, chase)));

        Play.Do("key Escape");   // the result screen's back key: the menu, and time still runs
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Scorecards_ShowInningsFigures_BowlingRowPicksNextBowler()
    {
        MatchPlay.ToMatch(complete: true, bat: false);   // the user bowls first
        var inn = OverManager.ovm.currentInnings;
        MatchPlay.PlayUntil(() => inn.deliveries.Count >= 2 && MatchPlay.State == STATES.CONTROLS_READY
            && !Play.On("SheetNextButton"), null);

        Play.Do("click BattingCardButton");
        var bat = inn.battingTeam.hoosterPlayers;
        for (int i = 0; i < bat.Length; i++)
        {
            var row = MatchPlay.Row("SheetRow" + (bat.Length - i));
            Assert.Equal(bat[i].name, row.firstColumn.text);
            Assert.Equal(bat[i].battingStatus, row.SecondColumn.text);
            Assert.Equal(bat[i].battingStatus == "" ? "" : bat[i].runsScored.ToString(), row.ThirdColumn.text);
        }
        Assert.Contains(bat, p => p.battingStatus == "NOT OUT" && p.ballsFaced > 0);
        Assert.Equal(inn.runsScored.ToString(), Play.Label("TotalRuns"));
        Assert.Equal(inn.oversPlayed + "." + inn.ballno, Play.Label("TotalOvers"));

        Play.Do("click SheetNextButton", "click BowlingCardButton");
        var bowl = inn.bowlingTeam.hoosterPlayers;
        var opener = inn.bowlingTeam.currentBowler;
        int at = Array.IndexOf(bowl, opener);
        Assert.Equal(opener.name, MatchPlay.Row("SheetRow" + (at + 1)).firstColumn.text);
        Assert.Equal("0." + MatchPlay.Legal(inn), MatchPlay.Row("SheetRow" + (at + 1)).ThirdColumn.text);
        int pick = at == 4 ? 6 : 5;
        Play.Do("click SheetRow" + pick, "click SheetNextButton");
        Assert.Same(bowl[pick - 1], inn.bowlingTeam.currentBowler);

        Play.Do("click VsCardButton");
        Assert.Equal(MatchMakingData.mmd.yourTeam.name, Play.Label("YourTeamName"));
        Assert.Equal(MatchMakingData.mmd.opponentTeam.hoosterPlayers[0].name,
            MatchPlay.Row("VsRow1").FourthColumn.text);
        Play.Do("click VsNextButton");
        Assert.False(IngameTeamSheet.its.isSheetVisible);

        int before = opener.totalValidBallsBowled, n = inn.deliveries.Count;
        MatchPlay.PlayUntil(() => inn.deliveries.Count > n, null);
        Assert.Equal(inn.deliveries.Last().isWideBall || inn.deliveries.Last().isNoBall ? 0 : 1,
            bowl[pick - 1].totalValidBallsBowled);
        Assert.Equal(before, opener.totalValidBallsBowled);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Pause_StopsAndResumesTime_MenuFromPause_Escape()
    {
        MatchPlay.ToMatch(complete: false);
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.BOWLER_RUNNING, null);
        var state = MatchPlay.State;
        var bowler = GameObject.Find("Bowler").transform.position;

        Play.Do("click PauseButton", "wait 3");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.On("PauseDialog"));
        Assert.Equal(state, MatchPlay.State);
        Assert.Equal(bowler, GameObject.Find("Bowler").transform.position);   // nothing moves while paused

        Play.Do("click ResumeButton", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.On("PauseDialog"));
        Assert.NotEqual(bowler, GameObject.Find("Bowler").transform.position);

        Play.Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.On("PauseDialog"));
        Play.Do("click PauseMenuButton");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.True(Play.On("QuickMatchButton"));
        Assert.False(Play.On("ScorePanel"));

        // paused and resumed while bowling: the batting buttons stay hidden
        MatchPlay.ToMatch(complete: true, bat: false);
        MatchPlay.PlayUntil(() => MatchPlay.State == STATES.CONTROLS_READY && Play.On("SpeedArrow"), null);
        Play.Do("click PauseButton", "click ResumeButton");
        Assert.True(Play.On("SpeedArrow"));
        Assert.False(Play.On("HelicopterShot"));
        Assert.Empty(Engine.Exceptions);
    }
}
