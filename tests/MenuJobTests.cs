// One test per job outside the match (launch, the menus, store, gift, back key, more apps, remove ads, team data,
// the SDK demos), each run the way the start joins it. Pause needs the match and is left to the match tests.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Small readers for the menu tests (objects active or not, sprites, uGUI texts) and a copy of the data
/// folder.</summary>
static class M
{
    /// <summary>
    /// Returns the first object of that name in the engine's list, whether active or not. It
    /// returns null when none matches, and tests use that to check that an object was destroyed.
    /// </summary>
    public static GameObject Any(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
    /// <summary>
    /// Returns the sprite name on the object's UISprite. Toggle buttons show their current state
    /// through this name.
    /// </summary>
    public static string Sprite(string name) => Play.Find(name).GetComponent<UISprite>().spriteName;
    public static string Icon(string name) => Play.Find(name).GetComponent<UI2DSprite>().sprite2D.name;
    public static string Text(string name) => Play.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    /// <summary>
    /// Coins are kept in player prefs under this key. The launch seeds them at 50.
    /// </summary>
    public static int Coins => PlayerPrefs.GetInt("InGameCoins");
    /// <summary>
    /// The real data folder, captured once so that Undo can restore Resources.Root after Data has
    /// pointed it at a copy.
    /// </summary>
    public static readonly string DataRoot = Resources.Root;

    /// <summary>Points Resources.Root at a copy of the game's data files, changed by edit, until disposed.</summary>
    public static IDisposable Data(Action<string> edit)
    {
        // A fresh GUID in the name keeps each copy apart from the others.
        string dir = Path.Combine(Path.GetTempPath(), "cricket-data-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        // Only the files directly in the data folder are copied, not its subfolders.
        foreach (var f in Directory.GetFiles(DataRoot))
            File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
        // The edit runs on the copy before Root moves to it, so the game never reads the unedited
        // copy.
        edit(dir);
        // Root stays on the copy until the returned object is disposed. Tests call Play.Start
        // inside the using block, so whatever is read at start comes from the copy.
        Resources.Root = dir;
        return new Undo { Dir = dir };
    }
    sealed class Undo : IDisposable
    {
        public string Dir;
        public void Dispose()
        {
            Resources.Root = DataRoot;
            // The copy and everything in it are deleted only after Root points back at the real
            // folder.
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>From the menu through team selection and game settings to the toss (Complete) or straight on (Batting
    /// Only).</summary>
    public static void ToToss(bool complete) =>
        Play.Do("click T20Button", "click TeamNextButton", complete ? "click GameModeRightButton" : "#",
            "click GoToTossButton");
}

public class MenuJobTests
{
    [Fact]
    public void Launch_SeedsStockOnce_ThenDailyRewardWhenDue_ElseMenu()
    {
        // Starting with fresh prefs seeds 50 coins and 2 of each special shot.
        Play.Start();
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.Equal(50, M.Coins);
        foreach (var k in new[] { "PowerShot", "UpperShot", "ScoopShot", "HelicopterShot" })
            Assert.Equal(2, PlayerPrefs.GetInt(k));
        Assert.True(FlurryAgent.Instance.sessionActive);   // the mediator's settings were read before the menu
        Assert.False(PlayerPrefs.HasKey("DailyRewardsLastClaim"));   // the first run goes to the menu
        // A scoop pack costs 25, which leaves 25 coins and 2 + 5 = 7 scoop shots for the next run.
        Play.Do("click StoreButton", "click BuyScoopButton");

        // keepPrefs carries the coins, the shots and the absent claim key over to this run.
        Play.Start(keepPrefs: true);   // a reward is due: the daily-reward scene claims it and goes on to the menu
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.Equal(25, M.Coins);
        Assert.Equal(7, PlayerPrefs.GetInt("ScoopShot"));
        string claim = PlayerPrefs.GetString("DailyRewardsLastClaim");
        Assert.NotEqual("", claim);

        Play.Start(keepPrefs: true);   // claimed today: straight to the menu
        Assert.Equal("MenuScene", Engine.LoadedScene);
        // The third run leaves the stored claim time untouched.
        Assert.Equal(claim, PlayerPrefs.GetString("DailyRewardsLastClaim"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ChooseFormat_SetsModeAndOpensTeamSelection_LockedOpensStore()
    {
        Play.Start();
        // Each menu button is paired with the mode object it must set. Assert.Same checks that it
        // is that very instance.
        var formats = new[] { ("QuickMatchButton", AllModeData.quickPlay), ("T20Button", AllModeData.t20),
            ("ODIButton", AllModeData.oneDay), ("IPLButton", AllModeData.ipl) };
        foreach (var (button, mode) in formats)
        {
            Play.Do("click " + button);
            Assert.Same(mode, MatchMakingData.mmd.mode);
            Assert.True(Play.On("TeamSelectionScreen"));
            Assert.False(Play.On("MainMenu"));
            Assert.Equal(ScreenStates.TeamSelection, ReturnButtonHandeller.rbh.CurrentScreen);
            // Going back before the next format makes every click start from the main menu.
            Play.Do("click TeamBackButton");
        }
        Assert.False(Play.On("T20LockedButton"));   // T20 starts unlocked
        Play.Do("click ODILockedButton");
        // A locked format opens the store scene instead of team selection.
        Assert.Equal("inAppStore 1", Engine.LoadedScene);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Reads the name of the texture on a flag slot. That name carries the team code, for example
    /// flag_your_PJB.
    /// </summary>
    static string Flag(string slot) => Play.Find(slot).GetComponent<UITexture>().mainTexture.name;

    [Fact]
    public void TeamSelection_WrapsBothEnds_SkipsTheOtherSide_NextStoresTeams()
    {
        Play.Start();
        Play.Do("click T20Button");
        Assert.Equal("flag_opp_GUJ", Flag("OpponentFlag0"));   // the opponent starts off your team
        // The clones of the flag template, in the order they appear in the engine's list.
        var strip = Engine.Objects.Where(g => g != null && g.name == "TeamFlag(Clone)")
            .Select(g => g.transform.localPosition.x);
        // There are six clones, 50 apart, placed right and then left of the template in turn.
        Assert.Equal(new float[] { 50, -50, 100, -100, 150, -150 }, strip);   // right and left of the template in turn
        Play.Do("click YourTeamLeftButton");
        // Eight teams make the indices 0 to 7, so stepping left from 0 wraps to 7.
        Assert.Equal(7, CountrySelection.yourTeamIndex);   // below the first: the last
        Play.Do("click YourTeamRightButton");
        Assert.Equal(0, CountrySelection.yourTeamIndex);   // past the last: the first
        Play.Do("click YourTeamRightButton");
        // The opponent holds index 1, so stepping right from 0 lands on 2.
        Assert.Equal(2, CountrySelection.yourTeamIndex);   // 1 is the opponent's: skipped
        Assert.Equal("flag_your_PJB", Flag("YourFlag0"));
        Play.Do("click OpponentTeamLeftButton", "click OpponentTeamLeftButton");
        Assert.Equal(7, CountrySelection.opponentTeamIndex);
        Play.Do("click OpponentTeamRightButton", "click OpponentTeamRightButton", "click OpponentTeamRightButton");
        Assert.Equal(3, CountrySelection.opponentTeamIndex);   // 0, 1, then 2 (yours) skipped to 3
        Assert.Equal("flag_opp_KOK", Flag("OpponentFlag0"));

        // Next stores the chosen teams: index 2 (Punjab) as yours and index 3 (Kolkata) as the
        // opponent.
        Play.Do("click TeamNextButton");
        Assert.Equal("Punjab", MatchMakingData.mmd.yourTeam.fullName);
        Assert.Equal("Kolkata", MatchMakingData.mmd.opponentTeam.fullName);
        Assert.True(Play.On("GameSettingsScreen"));
        Assert.False(Play.On("TeamSelectionScreen"));
        Assert.Equal(20, MatchMakingData.mmd.noOfOvers);   // T20's default overs
        Assert.Equal("20", Play.Label("OversLabel"));
    }

    [Fact]
    public void GameSettings_OversAndDifficultyClamp_ModeToggles()
    {
        Play.Start();
        // The overs are already at T20's 20, so the right click leaves them at 20.
        Play.Do("click T20Button", "click TeamNextButton", "click OversRightButton");
        Assert.Equal(20, MatchMakingData.mmd.noOfOvers);
        Play.Do("click OversLeftButton", "click OversLeftButton", "click OversLeftButton", "click OversLeftButton");
        // After four left clicks the overs stand at 2, and the label follows.
        Assert.Equal(2, MatchMakingData.mmd.noOfOvers);
        Assert.Equal("2", Play.Label("OversLabel"));

        Assert.Equal("Medium", Play.Label("DifficultyLabel"));
        // From Medium, two left clicks end on Easy and three right clicks end on Hard, so the
        // extra click at each end changes nothing.
        Play.Do("click DifficultyLeftButton", "click DifficultyLeftButton");
        Assert.Equal("Easy", MatchMakingData.mmd.difficultyMode.modeName);
        Play.Do("click DifficultyRightButton", "click DifficultyRightButton", "click DifficultyRightButton");
        Assert.Equal("Hard", MatchMakingData.mmd.difficultyMode.modeName);
        Assert.Equal("Hard", Play.Label("DifficultyLabel"));

        Assert.True(MatchMakingData.mmd.mode.isBattingOnly);
        // The mode button flips between Batting Only and Complete in either direction.
        Play.Do("click GameModeRightButton");
        Assert.False(MatchMakingData.mmd.mode.isBattingOnly);
        Assert.Equal("Complete", Play.Label("GameModeLabel"));
        Play.Do("click GameModeRightButton");
        Assert.Equal("Batting Only", Play.Label("GameModeLabel"));
        Play.Do("click GameModeLeftButton");
        Assert.False(MatchMakingData.mmd.mode.isBattingOnly);

        // another format: the screen opens on Batting Only again, and that format's mode says so
        Play.Do("click GameSettingsBackButton", "click IPLButton", "click TeamNextButton");
        Assert.True(MatchMakingData.mmd.mode.isBattingOnly);
        Assert.Equal("Batting Only", Play.Label("GameModeLabel"));
    }

    [Fact]
    public void Toss_WonOffersBoth_LostOffersTheSideChosen_BattingOnlySkipsIt()
    {
        bool sawWon = false, sawLost = false;
        // Seeds 1 to 12 are tried until both a won and a lost toss have appeared. The loop stops
        // early once both are seen, and the final assert fails if they never are.
        for (int seed = 1; seed <= 12 && !(sawWon && sawLost); seed++)
        {
            Play.Start(seed: seed);
            M.ToToss(complete: true);
            // While the toss shows, the back-key handler reports NOPROCESSING.
            Assert.Equal(ScreenStates.NOPROCESSING, ReturnButtonHandeller.rbh.CurrentScreen);
            bool won = Play.On("TossWonImage");
            // Exactly one of the two toss images is shown.
            Assert.NotEqual(won, Play.On("TossLostImage"));
            Assert.Equal(won, MatchMakingData.mmd.tossWon);
            if (won)
                Assert.True(Play.On("BatButton") && Play.On("BowlButton"));
            else
            {
                // After a lost toss only one of bat and bowl is offered, and it matches the side
                // recorded in userBatsFirst.
                Assert.NotEqual(Play.On("BatButton"), Play.On("BowlButton"));
                Assert.Equal(Play.On("BatButton"), MatchMakingData.mmd.userBatsFirst);
            }
            sawWon |= won;
            sawLost |= !won;
        }
        Assert.True(sawWon && sawLost);

        // These checks run on the toss screen from the last seed tried. From 10, two right clicks
        // reach 20, and four left clicks then bring the overs to 2.
        Assert.Equal("10", Play.Label("TossOversLabel"));
        Play.Do("click TossOversRightButton", "click TossOversRightButton");
        Assert.Equal("20", Play.Label("TossOversLabel"));
        Play.Do("click TossOversLeftButton", "click TossOversLeftButton", "click TossOversLeftButton",
            "click TossOversLeftButton");
        Assert.Equal("2", Play.Label("TossOversLabel"));

        // A fresh start in Batting Only mode skips the toss and goes straight to the match.
        Play.Start();
        M.ToToss(complete: false);
        Assert.False(MatchMakingData.mmd.userBatsFirst);   // bowls first, so the user chases
        Assert.False(Play.On("TossScreen"));
        Assert.True(Play.On("ScorePanel"));   // the bowling sheet loaded the match
    }

    [Fact]
    public void SquadSheet_ShowsTheElevenAndLoadsTheMatchOverTheMenu()
    {
        Play.Start(seed: 1);   // seed 1: the toss is won
        M.ToToss(complete: true);
        Play.Do("click BatButton");
        // The sheet's text holds one name per line. Blank lines are dropped before the eleven
        // names are counted.
        var names = BattingTeamSheet.bts.playerNames.text.Split('\n').Select(s => s.Trim()).Where(s => s != "")
            .ToArray();
        Assert.Equal(11, names.Length);
        Assert.Equal("M Agarwal", names[0]);
        Assert.Equal("Z Khan", names[10]);
        Assert.True(MatchMakingData.mmd.userBatsFirst);
        Assert.False(Play.On("MenuRoot"));   // the menu closed
        Assert.Equal("MenuScene", Engine.LoadedScene);   // the match was loaded over it
        Assert.True(Play.On("ScorePanel"));
        // The score panel's Country label reads DEL for this start.
        Assert.Equal("DEL", Play.Label("Country"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Settings_EachFlips_IconsFollow_MusicStopsAndRestarts_BackToMenu()
    {
        Play.Start();
        // The menu music's AudioSource, used to check that the sound settings stop and restart the
        // music.
        var music = M.Any("MusicPlayer").GetComponent<AudioSource>();
        Play.Do("click SettingsButton");
        Assert.Equal(ScreenStates.Settings, ReturnButtonHandeller.rbh.CurrentScreen);
        Play.Do("click MusicOffButton");
        Assert.False(Prefences.p.IsSoundActive());
        Assert.False(music.isPlaying);
        // The button's sprite and the icon beside it both switch to their off names.
        Assert.Equal("music_off", M.Sprite("MusicOnButton"));
        Assert.Equal("music_icon_off", M.Icon("MusicIcon"));
        Play.Do("click MusicOnButton");
        Assert.True(Prefences.p.IsSoundActive());
        Assert.True(music.isPlaying);

        // Three settings change at once: vibration off, movement assist on, swipe on.
        Play.Do("click VibrationOnButton", "click AssistOffButton", "click SwipeButton");
        Assert.False(Prefences.p.IsVibrationActive());
        Assert.Equal("vibration_off", M.Sprite("VibrationOffButton"));
        Assert.Equal("vibration_icon_off", M.Icon("VibrationIcon"));
        Assert.True(Prefences.p.IsMovementAssistActive());
        Assert.Equal("assist_icon_on", M.Icon("AssistIcon"));
        Assert.True(Prefences.p.IsSwipeActive());
        Assert.Equal("touch_off", M.Sprite("TouchButton"));
        // Choosing touch turns swipe off again, and the swipe button shows its off sprite.
        Play.Do("click TouchButton");
        Assert.False(Prefences.p.IsSwipeActive());
        Assert.Equal("swipe_off", M.Sprite("SwipeButton"));
        // The toggle buttons flip their setting back, so vibration is on again and the music
        // stops.
        Play.Do("click VibrationToggleButton");
        Assert.True(Prefences.p.IsVibrationActive());
        Play.Do("click MusicToggleButton");
        Assert.False(music.isPlaying);

        Play.Do("click SettingsBackButton");
        Assert.True(Play.On("MainMenu"));
        // The menu's sound icon is a GUITexture, read by its texture name. It follows the sound
        // setting changed on the settings screen.
        Assert.Equal("sound_off", Play.Find("SoundIcon").GetComponent<GUITexture>().texture.name);
        Assert.Equal(ScreenStates.Menu, ReturnButtonHandeller.rbh.CurrentScreen);
        Play.Do("click SoundIcon");   // the menu's own sound icon
        Assert.True(Prefences.p.IsSoundActive());
        Assert.True(music.isPlaying);
        Assert.Equal("sound_on", Play.Find("SoundIcon").GetComponent<GUITexture>().texture.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Store_BuysAtItsPrice_TooFewCoinsThenCoinTab_BackToMenu()
    {
        Play.Start();
        Play.Do("click StoreButton");
        // The launch stock of 50 coins shows in the store.
        Assert.Equal("50", M.Text("CoinsText"));
        // The scoop pack costs 25 and adds 5 to the stock of 2.
        Play.Do("click BuyScoopButton");
        Assert.Equal(25, M.Coins);
        Assert.Equal(7, PlayerPrefs.GetInt("ScoopShot"));
        Assert.Equal("25", M.Text("CoinsText"));
        Assert.Equal("SHOTS SUCCESSFULLY ADDED", M.Text("NotificationText"));
        // The helicopter pack costs more than the 25 coins left, so the coins and the stock stay
        // as they are and the refusal message shows.
        Play.Do("click NotificationCrossButton", "click BuyHelicopterButton");
        Assert.Equal(25, M.Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("HelicopterShot"));
        Assert.Equal("SORRY YOU DON'T HAVE ENOUGH COINS", M.Text("NotificationText"));
        Assert.True(Play.On("ShotPanel"));
        Play.Do("click NotificationCrossButton");
        Assert.True(Play.On("CoinPanel"));   // the coin tab once the message closed
        Assert.False(Play.On("ShotPanel"));
        Play.Do("click ShotsTab");
        Assert.True(Play.On("ShotPanel"));
        Play.Do("click StoreBackButton");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Gift_LoginPaysOnce_SharePostsInvitesAndVideoPay()
    {
        Play.Start();
        Play.Do("click GiftButton");
        Assert.True(Play.On("GiftScreen"));
        // The reward notification is driven by the Animator bool Start, which is set when a reward
        // is paid and cleared after 3 s.
        var note = M.Any("RewardNotification").GetComponent<Animator>();
        Play.Do("click FacebookLoginButton");
        // Logging in pays 300 on top of the 50 at launch.
        Assert.Equal(350, M.Coins);
        Assert.Equal("YOU HAVE EARNED 300 COINS", M.Text("NotificationText"));
        Assert.True(note.GetBool("Start"));
        Assert.True(Play.On("FacebookLogoutButton"));
        Assert.False(Play.On("FacebookLoginButton"));
        Play.Do("wait 3.1");
        Assert.False(note.GetBool("Start"));   // shown for 3 s

        // Logging out and in again pays nothing more.
        Play.Do("click FacebookLogoutButton", "click FacebookLoginButton");
        Assert.Equal(350, M.Coins);   // once only
        Play.Do("click ShareButton");
        // A posted share pays 50.
        Assert.Equal(400, M.Coins);
        Play.Do("click InviteButton");   // two friends picked
        // The invite pays 6 for the two friends picked: 400 + 6.
        Assert.Equal(406, M.Coins);
        Assert.Equal("YOU HAVE EARNED 6 COINS", M.Text("NotificationText"));
        // AdColony filling lets the video play, which pays 20.
        AdNetworks.Fill["AdColony"] = true;
        Play.Do("click WatchVideoButton");
        Assert.Equal(426, M.Coins);
        Assert.Equal("YOU HAVE EARNED 20 COINS", M.Text("NotificationText"));

        Play.Do("click GiftBackButton");
        Assert.True(Play.On("MainMenu"));
        Assert.False(Play.On("GiftScreen"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BackKey_OnMenuTogglesTheQuitDialog_YesQuits()
    {
        Play.Start();
        // Escape on the menu opens the quit dialog, and a second Escape closes it and returns to
        // the Menu state.
        Play.Do("key Escape");
        Assert.True(Play.On("QuitDialog"));
        Assert.Equal(ScreenStates.QuitDialog, ReturnButtonHandeller.rbh.CurrentScreen);
        Play.Do("key Escape");
        Assert.False(Play.On("QuitDialog"));
        Assert.Equal(ScreenStates.Menu, ReturnButtonHandeller.rbh.CurrentScreen);
        Play.Do("key Escape", "click QuitYesButton");
        Assert.True(Engine.QuitRequested);
        // Yes logs a Flurry event as well as asking the engine to quit.
        Assert.Contains("OnExitDialog: Yes", FlurryAgent.Instance.events);
    }

    [Fact]
    public void MoreApps_RotatesRunByRun_ClickOpensItsUrl_NoServerRemovesTheBanner()
    {
        // Starts a local server that answers the more-apps search. It is stopped in finally so
        // that a failed assert does not leave it running.
        MoreAppsServer.Start();
        try
        {
            var urls = new[] { "brickracer", "kitehero", "tinygolf" };   // the entry after the stored one, wrapping
            for (int run = 0; run < 3; run++)
            {
                // Only the first run clears prefs. The later runs keep the stored entry, so each
                // run opens the next URL in urls.
                Play.Start(keepPrefs: run > 0);
                // A second of waiting comes before the request and the image are checked.
                Play.Do("wait 1");
                Assert.Contains(MoreAppsServer.Requests,
                    r => r.StartsWith("/MoreApps/MoreApp/search?val=YOUR_ANDROID_APP_ID"));
                Assert.Equal(1,
                    Play.Find("MoreAppsImage").GetComponent<UITexture>().mainTexture.width);   // the served 1x1 image
                Assert.Equal(1f, Play.Find("MoreAppsBanner").GetComponent<UISprite>().alpha);
                Play.Do("click MoreAppsBanner");
                Assert.EndsWith("example." + urls[run], Application.LastOpenedURL);
            }
        }
        finally
        {
            MoreAppsServer.Stop();
        }
        // With the server stopped, a fresh start has no image object and hides the banner at alpha
        // 0.
        Play.Start();
        Play.Do("wait 1");
        Assert.Null(M.Any("MoreAppsImage"));
        Assert.Equal(0f, Play.Find("MoreAppsBanner").GetComponent<UISprite>().alpha);
    }

    [Fact]
    public void RemoveAds_StaysAfterTheUnpaidAnswer_GoesAfterAPurchase()
    {
        Play.Start();
        // The short wait lets the store's first answer come back, and that answer confirms no
        // purchase.
        Play.Do("click RemoveAdsButton", "wait 0.2");
        // Exactly one purchase was asked for. Its SKU is reused below to report the success.
        string sku = Assert.Single(Prime31.GoogleIAB.PurchasesAsked);
        Assert.True(Play.On("RemoveAdsButton"));
        Assert.NotEqual("true", PlayerPrefs.GetString("removeads"));

        // A success for that same SKU sets removeads to "true" and destroys the button.
        Prime31.GoogleIABManager.RaisePurchaseSucceeded(sku);
        Play.Do("wait 0.2");
        Assert.Equal("true", PlayerPrefs.GetString("removeads"));
        Assert.Null(M.Any("RemoveAdsButton"));
        // The flag is kept across the restart, so the button stays gone.
        Play.Start(keepPrefs: true);
        Assert.Null(M.Any("RemoveAdsButton"));
    }

    [Fact]
    public void TeamData_SquadsComeFromTheDataFiles()
    {
        // Renames one player and one team in the data copy, so names seen later can only have come
        // from the files.
        using (M.Data(dir =>
        {
            File.WriteAllText(Path.Combine(dir, "PlayerData.json"),
                File.ReadAllText(Path.Combine(dir, "PlayerData.json")).Replace("\"M Agarwal\"", "\"Mayank A\""));
            File.WriteAllText(Path.Combine(dir, "Team.json"),
                File.ReadAllText(Path.Combine(dir, "Team.json")).Replace("\"Delhi\"", "\"Delhi Capitals\""));
        }))
        {
            Play.Start(seed: 1);
            M.ToToss(complete: true);
            Play.Do("click BatButton");
        }
        // These are checked after the copy is disposed, so the squads must have been read during
        // the start.
        Assert.Equal("Delhi Capitals", MatchMakingData.mmd.yourTeam.fullName);
        Assert.StartsWith("Mayank A", BattingTeamSheet.bts.playerNames.text);
        Assert.Equal(8, AllTeamData.atd.allTeams.Length);
    }

    [Fact]
    public void FacebookExampleMenus_EachCallsTheSdkAndShowsItsStatus()
    {
        // Starts in the Facebook demo scene instead of the menu.
        Play.Start(Scenes.FacebookDemo);
        // A local helper that reads the Status text of the named menu.
        string Status(string menu) => Play.Find(menu).GetComponent<Facebook.Unity.Example.MenuBase>().Status;
        Play.Do("click Refresh Access Token", "click Log FB App Event", "click Get App Link",
            "click Fetch Deferred App Link");
        Assert.Equal("Error - Check log for details", Status("AccessTokenMenu"));   // no session to refresh
        Assert.Equal("Logged FB.AppEvent", Status("AppEvents"));
        Assert.Contains("fb_mobile_achievement_unlocked", Facebook.Unity.FB.AppEvents);
        Assert.Equal("Success - Check log for details", Status("AppLinks"));
        // Of the last four log lines, two report did_complete.
        Assert.Equal(2, Facebook.Unity.Example.LogView.Lines.Skip(Facebook.Unity.Example.LogView.Lines.Count - 4)
            .Count(l => l.Contains("did_complete")));

        Application.platform = RuntimePlatform.LinuxPlayer;   // not mobile: no deferred link button
        // The short wait lets the menus draw their labels again under the new platform.
        Play.Do("wait 0.1");
        Assert.DoesNotContain("Fetch Deferred App Link", Facebook.Unity.Example.MenuBase.Labels);
        Assert.Contains("Get App Link", Facebook.Unity.Example.MenuBase.Labels);
    }

    [Fact]
    public void LeanTweenExamples_ShakeTurnThenMove_RippleOrJump()
    {
        // Starts in the LeanTween demo scene.
        Play.Start(Scenes.LeanTweenDemo);
        Transform Of(string n) => Play.Find(n).transform;
        Color ColorOf(string n) => Play.Find(n).GetComponent<Renderer>().material.color;
        Quaternion cam = Of("Main Camera").rotation;
        Color near = ColorOf("Listener1"), far = ColorOf("Listener5");
        Play.Do("click Listener1", "wait 0.1");   // Listener5 is 8 away: its change waits 0.4 s
        Assert.NotEqual(cam, Of("Main Camera").rotation);
        Assert.NotEqual(near, ColorOf("Listener1"));
        Assert.Equal(far, ColorOf("Listener5"));
        Play.Do("wait 0.5");
        Assert.NotEqual(far, ColorOf("Listener5"));
        // At 0.6 s Sphere1 has not moved yet, while its z angle is already partway, between 271
        // and 359.
        Assert.Equal(new Vector3(0, 1, 4), Of("Sphere1").position);   // still turning
        Assert.InRange(Of("Sphere1").eulerAngles.z, 271f, 359f);
        Play.Do("wait 1.5");
        // By 2.1 s the sphere has reached (2, 0, 7) and its z angle has settled at about 270.
        Assert.True(Vector3.Distance(new Vector3(2, 0, 7), Of("Sphere1").position) < 0.01f);
        Assert.InRange(Of("Sphere1").eulerAngles.z, 269.5f, 270.5f);

        // The z position of each listener before the jump.
        float[] z = Enumerable.Range(1, 5).Select(i => Of("Listener" + i).position.z).ToArray();
        // Holding J while clicking turns the click into a jump. Within 0.3 s every listener has
        // moved forward by more than 0.5.
        Play.Do("hold J", "click Listener1", "release J", "wait 0.3");
        for (int i = 1; i <= 5; i++)
            Assert.True(Of("Listener" + i).position.z > z[i - 1] + 0.5f, "Listener" + i + " jumps forward");
    }

    [Fact]
    public void TapjoyDemo_AutoCacheDisabled_OfferwallOnlyOnAndroid_EscapeQuits()
    {
        Play.Start(Scenes.TapjoyDemo);
        // On the default platform the demo starts with auto cache disabled and shows the offerwall
        // button.
        Assert.Equal("Auto Cache: DISABLED", M.Text("AutoCacheStatus"));
        Assert.True(Play.On("DemoOfferwallButton"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        // Reloads the demo scene by its index in Scenes.Names so that its start runs under the new
        // platform. Three frames let it finish.
        Engine.LoadScene(Array.IndexOf(Scenes.Names, Scenes.TapjoyDemo));
        Commands.Frames(3);
        Assert.False(Play.On("DemoOfferwallButton"));
        Play.Do("key Escape");
        Assert.True(Engine.QuitRequested);
    }
}
