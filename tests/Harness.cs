using System.IO;
using UnityEngine;
using Xunit;

// The game is all singletons and the engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game the way the start does (its scene builders and its typed commands) on a fresh engine
/// and a fresh PlayerPrefs file.</summary>
public static class Play
{
    public static string PrefsFile;

    /// <summary>A first launch: new PlayerPrefs, the engine reset, the scene loaded; runs until the menu is up
    /// when it starts at scene 0.</summary>
    public static void Start(string scene = "splash", int seed = 1, bool keepPrefs = false)
    {
        // A new process: the click flags that the menu polls start false (a test may have left one raised).
        Onclickstore.storeClick = OnClickSetting.Settingclick = OnClickGTCS.openstadiumSelection
            = GoToToss_Screen.GoToToss = false;
        OnClickBack_Setting.backclickSetting = OnClickBack_TeamSel.backclickTS = JumptoMatch.jumpToMatch = false;
        Engine.Reset();
        if (!keepPrefs)
        {
            PrefsFile = Path.Combine(Path.GetTempPath(), "cricket-test-" + System.Guid.NewGuid() + ".json");
        }
        PlayerPrefs.FilePath = PrefsFile;
        Debug.Output = null;
        Random.InitState(seed);
        NeocortexData.Neocortex.mInstance = null;
        Scenes.RegisterAll();
        Engine.LoadScene(System.Array.IndexOf(Scenes.Names, scene));
        if (scene == "splash")
        {
            Engine.Run(15);
            // The mediator's settings come through a background read that the fast-run frames can outrun (on a
            // phone the splash's 11 s are plenty): give it real time.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (Engine.LoadedScene == "splash" && clock.ElapsedMilliseconds < 5000)
            {
                System.Threading.Thread.Sleep(2);
                Engine.Frame();
            }
        }
        Commands.Frames(3);
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    public static string Do(params string[] lines)
    {
        var o = new StringWriter();
        foreach (string l in lines)
            Commands.Execute(l, o);
        return o.ToString();
    }

    public static string Screen()
    {
        var o = new StringWriter();
        Commands.Show(o);
        return o.ToString();
    }

    public static GameObject Find(string name) => Commands.FindActive(name);

    public static bool On(string name) => Find(name) != null;

    public static string Label(string name) => Find(name).GetComponent<UILabel>().text;
}
