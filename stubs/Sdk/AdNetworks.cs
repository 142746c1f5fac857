// Stand-in settings for the ad network plug-ins below (not an SDK API): whether each network fills, and what was
// asked and shown.
using System.Collections.Generic;
using UnityEngine;

public static class AdNetworks
{
    /// <summary>
    /// Channel name ("AdMob", "Fb", "AppLovin", "Appodeal", "Chartboost", "MLSelf", "Nordaro", "AdColony",
    /// "GreedyGame") → fills; missing = no fill.
    /// </summary>
    public static Dictionary<string, bool> Fill = new Dictionary<string, bool>();
    /// <summary>Every load asked of a network, as "Channel Kind" (e.g. "AdMob Banner").</summary>
    public static List<string> Asked = new List<string>();
    /// <summary>Every ad put on screen, as "Channel Kind".</summary>
    public static List<string> Shown = new List<string>();

    internal static bool Fills(string channel)
    {
        bool f;
        return Fill.TryGetValue(channel, out f) && f;
    }

    internal static bool Ask(string channel, string kind)
    {
        Asked.Add(channel + " " + kind);
        return Fills(channel);
    }

    /// <summary>What a native plug-in does: a message by name to the object named "NCAdsEventHandler".</summary>
    internal static void Send(string method, string arg = null)
    {
        GameObject go = GameObject.Find("NCAdsEventHandler");
        if (go == null)
            return;
        if (arg == null)
            go.SendMessage(method);
        else
            go.SendMessage(method, arg);
    }

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() { Engine.Resetting += Reset; }

    /// <summary>Puts every SDK stand-in back to its first state (run by Engine.Reset too).</summary>
    static void Reset()
    {
        Fill.Clear();
        Asked.Clear();
        Shown.Clear();
        FlurryAgent.Instance = new FlurryAgent();
        AppLovin.Reset();
        ChartboostSDK.Chartboost.Reset();
        AdColony.OnAdAvailabilityChange = null;
        AdColony.OnV4VCResult = null;
        Prime31.GoogleIABManager.Reset();
        Facebook.Unity.FB.Reset();
        GreedyGame.Runtime.Common.GreedyAdManager.Instance = new GreedyGame.Runtime.Common.GreedyAdManager();
    }
}
