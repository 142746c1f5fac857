// The rules and error paths the menu jobs rest on: the upper-cut stock, the team data files, the store's prices,
// settings kept across a restart, the back key's routes, the gift screen's unpaid answers.
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void UpperCutsBoughtInTheStore_AreOfferedInTheNextMatch()
    {
        Play.Start();
        // An upper-cut pack adds 5 to the stock of 2, making 7.
        Play.Do("click StoreButton", "click BuyUpperCutButton", "click StoreBackButton");
        Assert.Equal(7, Prefences.p.getUpperCut());
        // Batting Only goes straight from the menu into the match.
        M.ToToss(complete: false);
        Play.Do("wait 0.5");
        // Half a second into the match, the upper-cut count shows the 7 bought in the store.
        Assert.Equal("7", M.Any("UpperCutShotCount").GetComponent<UILabel>().text);
    }

    [Fact]
    public void TeamData_BrokenOrIncompleteDataFile_FallsBackToTheBuiltInRoster()
    {
        // A static local function that captures nothing. It renames the first player in the data
        // copy, so any name read from that file would show as Mayank A.
        static void Rename(string dir) => File.WriteAllText(Path.Combine(dir, "PlayerData.json"),
            File.ReadAllText(Path.Combine(dir, "PlayerData.json")).Replace("\"M Agarwal\"", "\"Mayank A\""));
        // Two broken Team.json texts: one cut off part-way, and one naming a player key that no
        // player has.
        string[] broken = {
            "{\"results\": [ {\"name\": \"Delhi\", ",   // cut off
            File.ReadAllText(Path.Combine(M.DataRoot, "Team.json"))
                .Replace("\"zkhan\"", "\"nobody\"") };   // a key no player has
        foreach (string team in broken)
        {
            // Each case gets its own data copy, with the renamed player and the broken team file.
            using (M.Data(dir =>
            {
                Rename(dir);
                File.WriteAllText(Path.Combine(dir, "Team.json"), team);
            }))
                Play.Start();
            Assert.Equal("MenuScene", Engine.LoadedScene);
            Assert.Equal(8, AllTeamData.atd.allTeams.Length);
            Assert.Equal("M Agarwal",
                AllTeamData.atd.allTeams[0].hoosterPlayers[0].name);   // not the data file's name
            Assert.Equal("Z Khan", AllTeamData.atd.allTeams[0].hoosterPlayers[10].name);
            Play.Do("click QuickMatchButton", "click TeamNextButton");
            // The opponent picked by default is still Gujarat, as with the real data.
            Assert.Equal("Gujarat", MatchMakingData.mmd.opponentTeam.fullName);
        }
    }

    [Fact]
    public void Store_EachPackAtItsPrice_ThenTooFewCoins()
    {
        Play.Start();
        // 315 is the sum of the five pack prices: 50 + 25 + 50 + 100 + 90.
        PlayerPrefs.SetInt("InGameCoins", 315);
        Play.Do("click StoreButton");
        var packs = new[] { ("BuyHelicopterButton", 50), ("BuyScoopButton", 25), ("BuyUpperCutButton", 50),
            ("BuyPowerButton", 100), ("BuyAllButton", 90) };
        int coins = 315;
        foreach (var (button, price) in packs)
        {
            // Closing the message after each purchase keeps the next click on the buy buttons.
            Play.Do("click " + button, "click NotificationCrossButton");
            // The coins fall by each price in turn and end at 0.
            Assert.Equal(coins -= price, M.Coins);
        }
        foreach (var k in new[] { "HelicopterShot", "ScoopShot", "UpperShot", "PowerShot" })
            Assert.Equal(2 + 5 + 2, PlayerPrefs.GetInt(k));
        Assert.True(Play.On("ShotPanel"));
        Play.Do("click BuyScoopButton");
        Assert.Equal("SORRY YOU DON'T HAVE ENOUGH COINS", M.Text("NotificationText"));
        // With 0 coins the scoop pack is refused and the stock stays at 9.
        Assert.Equal(0, M.Coins);
        Assert.Equal(9, PlayerPrefs.GetInt("ScoopShot"));
    }

    [Fact]
    public void Prefences_SettingsKeptAcrossARestart()
    {
        Play.Start();
        // Sets sound off, vibration off, movement assist on and swipe on.
        Play.Do("click SettingsButton", "click MusicOffButton", "click VibrationOnButton", "click AssistOnButton",
            "click SwipeButton");
        // With keepPrefs all four settings must be read back from player prefs at the restart.
        Play.Start(keepPrefs: true);
        Assert.False(M.Any("MusicPlayer").GetComponent<AudioSource>().isPlaying);   // sound off: no menu music
        Assert.Equal("sound_off", Play.Find("SoundIcon").GetComponent<GUITexture>().texture.name);
        Play.Do("click SettingsButton");
        Assert.False(Prefences.p.IsSoundActive());
        Assert.False(Prefences.p.IsVibrationActive());
        Assert.True(Prefences.p.IsMovementAssistActive());
        Assert.True(Prefences.p.IsSwipeActive());
        Assert.Equal("music_off", M.Sprite("MusicOffButton"));
        Assert.Equal("vibration_off", M.Sprite("VibrationOnButton"));
        Assert.Equal("assist_on", M.Sprite("AssistOffButton"));
        Assert.Equal("swipe_on", M.Sprite("SwipeButton"));
        Assert.Equal("touch_off", M.Sprite("TouchButton"));
    }

    [Fact]
    public void LockedFormat_StoreThenBack_ShowsTheMainMenu()
    {
        Play.Start();
        // Going back from a store reached through a locked format returns to the menu scene with
        // the main menu showing and the Menu state set.
        Play.Do("click ODILockedButton", "click StoreBackButton");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.True(Play.On("MainMenu"));
        Assert.Equal(ScreenStates.Menu, ReturnButtonHandeller.rbh.CurrentScreen);
    }

    [Fact]
    public void BackKey_RoutesOfSettingsTeamSelectionTossAndStore()
    {
        Play.Start();
        Play.Do("click SettingsButton", "key Escape");   // settings: the menu scene again
        Assert.True(Play.On("MainMenu"));
        Assert.False(Play.On("SettingsScreen"));
        Assert.False(Play.On("QuitDialog"));
        Assert.Equal(ScreenStates.Menu, ReturnButtonHandeller.rbh.CurrentScreen);

        Play.Do("click IPLButton", "key Escape");   // team selection: back to the menu
        Assert.True(Play.On("MainMenu"));
        Assert.False(Play.On("TeamSelectionScreen"));
        Assert.Equal(ScreenStates.Menu, ReturnButtonHandeller.rbh.CurrentScreen);

        M.ToToss(complete: true);
        Play.Do("key Escape");   // the toss takes no back key
        Assert.True(Play.On("TossScreen"));
        Assert.False(Play.On("MainMenu"));

        Play.Start();
        // The power pack costs 100, more than the 50 coins, so a refusal message is open when
        // Escape is pressed.
        Play.Do("click StoreButton", "click BuyPowerButton", "key Escape");   // the store: an open message closes first
        Assert.Equal("inAppStore 1", Engine.LoadedScene);
        Assert.False(Play.On("NotificationPanel"));
        // The second Escape leaves the store and returns to the menu scene.
        Play.Do("key Escape");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.True(Play.On("MainMenu"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Gift_UnpaidAnswersPayNothing()
    {
        Play.Start();
        Play.Do("click GiftButton");
        // A failed login pays nothing and leaves the login button showing.
        Facebook.Unity.FB.LoginSucceeds = false;
        Play.Do("click FacebookLoginButton");
        Assert.Equal(50, M.Coins);
        Assert.True(Play.On("FacebookLoginButton"));

        Facebook.Unity.FB.LoginSucceeds = true;
        Facebook.Unity.FB.SharePosted = false;
        // An empty friend list makes the invite pick nobody.
        Facebook.Unity.FB.InviteFriends.Clear();
        Play.Do("click ShareButton");   // logs in first (300), then the share is cancelled
        Assert.Equal(350, M.Coins);
        Play.Do("click InviteButton", "click WatchVideoButton");   // nobody invited; no video to watch
        Assert.Equal(350, M.Coins);
        // No AdColony video was shown, so nothing was paid for one.
        Assert.DoesNotContain("AdColony Video", AdNetworks.Shown);
    }
}
