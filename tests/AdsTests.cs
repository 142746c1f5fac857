// Ad mediation and the mediator's rules, run through the screens' own ad events.
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NeocortexData;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Expression-bodied, so each read goes through getInstance again rather than keeping one
    /// fallback object across the restarts made by Play.Start.
    /// </summary>
    static NeocortexFallBack State => Neocortex.getInstance().fallBack;

    [Fact]
    public void AdMediation_FirstChannelAsked_FailureHandsOn_SuccessStops_FlurryFollowsBackground()
    {
        Play.Start();
        // Only Chartboost is set to fill, so AdMob and Fb must each fail and hand on before
        // Chartboost is shown.
        AdNetworks.Fill["Chartboost"] = true;
        AdNetworks.Asked.Clear();
        Play.Do("click GiftButton");   // the gift screen asks for a full-screen ad
        Assert.Equal(new[] { "AdMob Full", "Fb Full", "Chartboost Full" }, AdNetworks.Asked);
        Assert.Equal(new[] { "Chartboost Full" }, AdNetworks.Shown);
        // The order counts from zero: AdMob 0, Fb 1, Chartboost 2. Chartboost's success also
        // clears the failed flag.
        Assert.Equal(2, State.getLastFullFallBackOrder());
        Assert.False(State.getIsFullFallBackFailed());

        var flurry = FlurryAgent.Instance;
        Assert.True(flurry.sessionActive);
        // Going to the background ends the Flurry session.
        Play.Do("background");
        Assert.False(flurry.sessionActive);
        Assert.Equal(1, flurry.sessionsEnded);
        Play.Do("foreground");
        Assert.True(flurry.sessionActive);
        // The session from launch plus the one opened on return to the foreground make two starts.
        Assert.Equal(2, flurry.sessionsStarted);
        Assert.Equal("YOUR_FLURRY_API_KEY", flurry.apiKey);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void Mediator_AllChannelsFailing_IsRecorded_AnswersFromAChannelNotBeingAskedChangeNothing()
    {
        Play.Start();
        AdNetworks.Asked.Clear();
        // No channel is set to fill, so the request walks the whole full-screen order.
        Play.Do("click GiftButton", "wait 5");   // past the Appodeal timer
        Assert.Equal(new[] { "AdMob Full", "Fb Full", "Chartboost Full", "AppLovin Full", "Appodeal Full" },
            AdNetworks.Asked);
        Assert.True(State.getIsFullFallBackFailed());
        // SendMessage reaches the event handler the way a network callback would.
        M.Any("NCAdsEventHandler").SendMessage("InterstitialAdDidLoad_fb");   // a late answer: the request is over
        Assert.True(State.getIsFullFallBackFailed());
        // Appodeal, fifth in the full-screen order, was the last asked, so the order stays at 4
        // counting from zero.
        Assert.Equal(4, State.getLastFullFallBackOrder());

        Play.Do("click GiftBackButton");
        AdNetworks.Fill["AppLovin"] = true;
        AdNetworks.Asked.Clear();
        Play.Do("click SettingsButton");   // a banner: AppLovin, the last in the order, fills
        // The banner order differs from the full-screen one: here Appodeal is asked before
        // AppLovin.
        Assert.Equal(new[] { "AdMob Banner", "Fb Banner", "Appodeal Banner", "AppLovin Banner" }, AdNetworks.Asked);
        // AppLovin is fourth in the banner order, so it is recorded as 3.
        Assert.Equal(3, State.getLastBannerFallBackOrder());
        Play.Do("wait 16");   // AppLovin's own timer then reports a failure of the banner it served
        // The failure AppLovin reports later changes neither the recorded order nor the success,
        // and no channel is asked again.
        Assert.Equal(3, State.getLastBannerFallBackOrder());
        Assert.False(State.getIsBannerFallBackFailed());
        Assert.Equal(4, AdNetworks.Asked.Count);
    }

    [Fact]
    public void Mediator_HouseChannelsNoFill_HandOnToTheNextChannel()
    {
        // Puts MLSelf at the head of both the banner and full-screen lists in a copy of the
        // settings file, before the start reads that file.
        using (M.Data(dir =>
        {
            string file = Path.Combine(dir, Neocortex.settingsFile);
            File.WriteAllText(file, File.ReadAllText(file)
                .Replace("\"Banner\": [", "\"Banner\": [\"MLSelf\", ")
                .Replace("\"Full\": [", "\"Full\": [\"MLSelf\", "));
        }))
            Play.Start();
        AdNetworks.Fill["AdMob"] = true;
        AdNetworks.Asked.Clear();
        Play.Do("click SettingsButton");   // a banner
        // MLSelf gives no fill, so AdMob, the only channel set to fill, is asked next and is the
        // last asked.
        Assert.Equal(new[] { "MLSelf Banner", "AdMob Banner" }, AdNetworks.Asked);
        Play.Do("click SettingsBackButton");
        AdNetworks.Asked.Clear();
        Play.Do("click GiftButton");   // a full-screen ad
        // A full-screen request to MLSelf goes under the name FullScreen, not Full as with the
        // other channels.
        Assert.Equal(new[] { "MLSelf FullScreen", "AdMob Full" }, AdNetworks.Asked);
    }

    [Fact]
    public void Mediator_AppLovinRewardedVideo_Adds5Coins_NoFillAddsNothing()
    {
        Play.Start();
        Play.Do("click QuickMatchButton", "click TeamNextButton");   // leaving team selection asks for a rewarded video
        // No channel fills yet, so the coins stay at the launch stock of 50.
        Assert.Equal(50, M.Coins);
        Assert.True(State.getIsVideoFallBackFailed());
        Play.Do("click GameSettingsBackButton", "click QuickMatchButton");
        AdNetworks.Fill["AppLovin"] = true;
        Play.Do("click TeamNextButton");
        Assert.Contains("AppLovin Video", AdNetworks.Shown);
        // 50 at launch plus 5 from the AppLovin video.
        Assert.Equal(55, M.Coins);
        Assert.False(State.getIsVideoFallBackFailed());
    }

    [Fact]
    public void Mediator_FailedSettingsFetch_MenuStillOpens_NoFlurrySession_NoChannelAsked()
    {
        // Deleting the settings file from the data copy makes the mediator's fetch fail.
        using (M.Data(dir => File.Delete(Path.Combine(dir, Neocortex.settingsFile))))
            Play.Start();
        Assert.Equal("MenuScene", Engine.LoadedScene);
        Assert.False(Neocortex.getInstance().isInternetAvailable);
        Play.Do("background", "foreground");
        // After the failed fetch no Flurry session is ever started, even across the background and
        // foreground.
        Assert.Equal(0, FlurryAgent.Instance.sessionsStarted);
        Assert.False(FlurryAgent.Instance.sessionActive);
        AdNetworks.Asked.Clear();
        Play.Do("click GiftButton", "click SettingsButton");
        // Neither the gift screen nor the settings screen asks any channel.
        Assert.Empty(AdNetworks.Asked);
    }

    /// <summary>
    /// Creates a named pipe through the C library. Only the splash test uses it.
    /// </summary>
    [DllImport("libc", SetLastError = true)] static extern int mkfifo(string path, uint mode);

    [Fact]
    public void Splash_WaitsUntilTheSettingsArrive()
    {
        // The real settings text is read before the data folder is swapped, so that the writer
        // thread can feed it through the pipe.
        string settings = File.ReadAllText(Path.Combine(M.DataRoot, Neocortex.settingsFile)),
            pipe = null, sceneWhenSent = null;
        float timeWhenSent = 0;
        // The settings file is a pipe: the mediator's read of it waits until the test writes it.
        using (M.Data(dir =>
        {
            pipe = Path.Combine(dir, Neocortex.settingsFile);
            File.Delete(pipe);
            // mkfifo returns 0 on success.
            Assert.Equal(0, mkfifo(pipe, 0x1B6));
        }))
        {
            // The writer sleeps, records the loaded scene and the game time at that moment, and
            // then writes the settings into the pipe, which ends the mediator's wait.
            var writer = new Thread(() =>
            {
                Thread.Sleep(300);
                sceneWhenSent = Engine.LoadedScene;
                timeWhenSent = Time.time;
                File.WriteAllText(pipe, settings);
            });
            writer.Start();
            Play.Start();
            // Joining after the start makes sure the captured scene and time are set before the
            // asserts read them.
            writer.Join();
        }
        Assert.Equal("splash", sceneWhenSent);
        Assert.True(timeWhenSent > 15, "the splash kept waiting past its own 11 s");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        // Once the settings arrive, the Flurry session starts.
        Assert.True(FlurryAgent.Instance.sessionActive);
    }
}
