// The start: a console program that plays the engine's part for the game: registers the scenes, runs the
// frames, reads typed commands that stand for the player's hands and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity.Example;

public static class Program
{
    /// <summary>
    /// Parses the arguments, then sets up logging, the prefs file and the random seed. It loads one
    /// scene and runs three frames before the prompt. After that it hands each typed line to
    /// Commands.Execute until input ends, a quit command is typed or the game calls
    /// Application.Quit. Returns 0 on a normal end and after help, and 2 for an unknown scene.
    /// </summary>
    static int Main(string[] args)
    {
        // These defaults are files in the working directory. A null scene means scene 0.
        string prefs = "playerprefs.json", log = "log.txt", scene = null;
        int? seed = null;
        bool server = false;
        // An option that takes a value reads the next argument with args[++i], so the loop does
        // not read that value again as a scene.
        for (int i = 0; i < args.Length; i++)
            switch (args[i])
            {
                case "--seed":
                    seed = int.Parse(args[++i]);
                    break;
                case "--prefs":
                    prefs = args[++i];
                    break;
                case "--log":
                    log = args[++i];
                    break;
                case "--more-apps-server":
                    server = true;
                    break;
                case "--platform":
                    // The third argument to Enum.Parse makes the match ignore case, so "android"
                    // works. An unknown name throws out of Main.
                    Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i],
                        true);
                    break;
                case "--fill":   // ad channels that fill (stand-in setting)
                    // The value is a comma-separated list, and each name in it is set true in
                    // AdNetworks.Fill. "a,b" marks both a and b.
                    foreach (var c in args[++i].Split(','))
                        AdNetworks.Fill[c] = true;
                    break;
                case "-h":
                case "--help":
                    Console.WriteLine("Host [--seed N] [--prefs PATH] [--log PATH|-] [--more-apps-server]"
                        + " [--fill CHANNEL,...] [--platform Android|IPhonePlayer|...] [SCENE]\nscenes: "
                        + string.Join(", ", Scenes.Names));
                    return 0;
                // Any other argument, an unrecognised option too, is taken as the scene. A later
                // one replaces an earlier one.
                default:
                    scene = args[i];
                    break;
            }
        // "-" sends the log to the console. Any other value overwrites that file, and AutoFlush
        // writes each line out as soon as it is logged.
        Debug.Output = log == "-" ? Console.Out : new StreamWriter(log, false) { AutoFlush = true };
        PlayerPrefs.FilePath = prefs;
        // UnityEngine.Random is seeded here only when --seed is given.
        if (seed.HasValue)
            UnityEngine.Random.InitState(seed.Value);
        // The server is started before any scene is registered, and whatever Start returns is
        // printed.
        if (server)
            Console.WriteLine("more-apps server: " + MoreAppsServer.Start());
        Scenes.RegisterAll();
        // No scene means index 0. A number is taken as the index, so "2" loads scene 2. Any other
        // text is looked up in Scenes.Names, and a missing name gives -1, which fails the range
        // check below.
        int index = scene == null ? 0 : int.TryParse(scene, out int n) ? n : Array.IndexOf(Scenes.Names, scene);
        if (index < 0 || index >= Scenes.Names.Length)
        {
            Console.Error.WriteLine("unknown scene: " + scene + "\nscenes: " + string.Join(", ", Scenes.Names));
            return 2;
        }
        Engine.LoadScene(index);
        // Three frames run before the first command, so the loaded scene has updated before the
        // user looks at it.
        Commands.Frames(3);
        Console.WriteLine("scene " + Engine.LoadedScene + " (commands: click NAME, swipe DIR, key NAME, hold KEY,"
            + " release KEY, background, foreground, wait SECONDS, show [NAME], quit)");
        string line;
        // QuitRequested is checked before each read, so a quit raised by the game's last frames
        // ends the loop without waiting for input.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Commands.Execute(line, Console.Out))
                break;
        if (Engine.QuitRequested)
            Console.WriteLine("the game quit (Application.Quit)");
        // OnApplicationQuit is sent however the loop ended. The help and unknown-scene returns
        // come earlier and never load or notify a scene.
        Engine.SendToAll("OnApplicationQuit", null);
        Debug.Output?.Flush();
        return 0;
    }
}

/// <summary>The typed commands; tests may call Execute too.</summary>
public static class Commands
{
    /// <summary>
    /// This many frames follow each click, swipe, key, hold, release, background or foreground
    /// command, and a failed one, so the game can react before the next line. Being public and not
    /// readonly, it can be changed.
    /// </summary>
    public static int FramesAfter = 3;
    public static void Frames(int n)
    {
        // Stops early once the game asks to quit.
        for (int i = 0; i < n && !Engine.QuitRequested; i++)
            Engine.Frame();
    }

    /// <summary>Runs one command line, writes its echo and output; false on quit.</summary>
    public static bool Execute(string line, TextWriter o)
    {
        line = line.Trim();
        // Blank lines and lines starting with # are skipped, so a script of commands can carry
        // comments.
        if (line.Length == 0 || line.StartsWith("#"))
            return true;
        // The first word, lower-cased, is the command, and the trimmed rest is its argument with
        // its case kept. "Click PlayBtn" gives cmd "click" and arg "PlayBtn".
        int sp = line.IndexOf(' ');
        string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant(),
            arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        try
        {
            switch (cmd)
            {
                case "quit":
                case "exit":
                    o.WriteLine("> quit");
                    return false;
                case "wait":
                    // The invariant culture makes "0.5" parse the same under any locale. Wait
                    // returns before the trailing frames, since Engine.Run already advanced time.
                    Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                    o.WriteLine($"> wait {arg}  (t={Time.realtimeSinceStartup:0.0}s, scene {Engine.LoadedScene})");
                    return true;
                case "click":
                    o.WriteLine("> click " + arg + "  " + Click(arg));
                    break;
                case "swipe":
                    o.WriteLine("> swipe " + arg + "  " + Swipe(arg.ToLowerInvariant()));
                    break;
                case "key":
                    {
                        // The key is down for one frame and up for the next, so the game sees the
                        // press and the release in separate frames.
                        var k = Key(arg);
                        Input.SetKey(k, true);
                        Engine.Frame();
                        Input.SetKey(k, false);
                        Engine.Frame();
                        o.WriteLine("> key " + k);
                        break;
                    }
                case "hold":
                    {
                        // Hold and release only change the key state. The game sees it on the
                        // frames that follow this command.
                        var k = Key(arg);
                        Input.SetKey(k, true);
                        o.WriteLine("> hold " + k);
                        break;
                    }
                case "release":
                    {
                        var k = Key(arg);
                        Input.SetKey(k, false);
                        o.WriteLine("> release " + k);
                        break;
                    }
                case "background":
                case "foreground":
                    // Background sends OnApplicationPause with true, and foreground sends it with
                    // false.
                    Engine.SendToAll("OnApplicationPause", cmd == "background");
                    o.WriteLine("> " + cmd + "  (OnApplicationPause " + (cmd == "background") + ")");
                    break;
                case "show":
                    o.WriteLine("> show " + arg);
                    if (arg.Length == 0)
                        Show(o);
                    else
                        ShowOne(arg, o);
                    // Show returns before the trailing frames, so looking at the screen does not
                    // move the game on.
                    return true;
                default:
                    o.WriteLine("> " + line + "  ?? unknown command (click NAME, swipe DIR, key NAME, hold KEY,"
                        + " release KEY, background, foreground, wait S, show [NAME], quit)");
                    return true;
            }
        }
        catch (Exception e)
        {
            // Code called through reflection has its exceptions wrapped in
            // TargetInvocationException. Unwrapping shows the game's own exception type and
            // message.
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            o.WriteLine("> " + line + "  error: " + e.GetType().Name + ": " + e.Message);
        }
        // A command that threw still gets its frames, and the host goes on with the next line.
        Frames(FramesAfter);
        return true;
    }

    /// <summary>
    /// The match ignores case. An unknown key name throws, and Execute reports it.
    /// </summary>
    static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);

    /// <summary>
    /// Only active objects count, so an inactive object of the same name cannot hide the visible
    /// one. Of several, the first in Engine.Objects wins.
    /// </summary>
    public static GameObject FindActive(string name) =>
        Engine.Objects.FirstOrDefault(g => g != null && g.name == name && g.activeInHierarchy);

    /// <summary>
    /// A parameterless OnClick of any visibility on a MonoBehaviour counts, since SendMessage finds
    /// private methods too.
    /// </summary>
    static bool HasOnClick(Component c) =>
        c is MonoBehaviour
        && c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null, Type.EmptyTypes, null) != null;

    /// <summary>A tap: NGUI OnClick and uGUI onClick for UI objects; a mouse press and release at the screen point for
    /// GUITextures and 3D colliders; a Facebook example menu's button by its label.</summary>
    public static string Click(string name)
    {
        var go = FindActive(name);
        if (go == null)
        {
            // With no active object of that name, the name is tried as an example-menu button
            // label. Failing that, the reply tells an inactive object apart from a missing one.
            if (MenuBase.Labels.Contains(name))
            {
                MenuBase.Click(name);
                return "(example menu button)";
            }
            return Engine.Objects.Any(g => g != null && g.name == name) ? "-- not active now" : "-- no such object";
        }
        var receivers = go.GetComponents<Component>().Where(HasOnClick).Select(c => c.GetType().Name).ToList();
        var button = go.GetComponent<Button>();
        var gt = go.GetComponent<GUITexture>();
        string how = "";
        // One SendMessage reaches every OnClick on the object. A uGUI Button is invoked only while
        // interactable, and one object may take both kinds.
        if (receivers.Count > 0)
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        if (button != null && button.interactable)
        {
            button.onClick.Invoke();
            receivers.Add("Button.onClick");
        }
        if (receivers.Count > 0)
            how = "(" + string.Join(", ", receivers) + ") ";
        // A GUITexture is also pressed at the centre of its screen rect. A collider is pressed
        // only when nothing else took the click.
        if (gt != null)
        {
            Rect r = gt.GetScreenRect();
            how += Press(go, new Vector3(r.center.x, r.center.y, 0));
        }
        else if (how == "" && go.GetComponent<Collider>() != null)
            how = Press(go, ScreenPointOf(go));
        // TrimEnd drops the space left after the receiver list when no press followed it.
        return how == "" ? "(no receiver)" : how.TrimEnd();
    }

    /// <summary>Where a 3D object shows on screen: through the first camera whose ray from that point hits it, else
    /// the main camera.</summary>
    static Vector3 ScreenPointOf(GameObject go)
    {
        // The candidates are the enabled cameras on active objects, with the main camera moved to
        // the front so it wins when several see the object.
        var cams = Engine.Objects.Where(g => g != null && g.activeInHierarchy).Select(g => g.GetComponent<Camera>())
            .Where(c => c != null && c.enabled).ToList();
        if (Camera.main != null)
        {
            cams.Remove(Camera.main);
            cams.Insert(0, Camera.main);
        }
        foreach (var cam in cams)
        {
            Vector3 p = cam.WorldToScreenPoint(go.transform.position);
            // z > 0 keeps the object in front of the camera. The raycast checks that the point
            // hits this object and not a collider in front of it.
            if (p.z > 0 && Physics.Raycast(cam.ScreenPointToRay(p), out RaycastHit hit)
                && hit.collider.gameObject == go)
                return p;
        }
        // If no camera's ray reaches the object, the first camera's projection is used anyway.
        // Without cameras the point is (0,0,0).
        return cams.Count > 0 ? cams[0].WorldToScreenPoint(go.transform.position) : Vector3.zero;
    }

    static string Press(GameObject go, Vector3 p)
    {
        // Only x and y are screen coordinates, so depth is dropped from the mouse position.
        p.z = 0;
        Input.mousePosition = p;
        Input.SetMouseButton(0, true);
        go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        // A frame passes with the button held, so the game sees it down before the release
        // messages arrive.
        Engine.Frame();
        Input.SetMouseButton(0, false);
        go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
        Engine.Frame();
        return $"(mouse press at {p.x:0},{p.y:0})";
    }

    /// <summary>
    /// The diagonals are not unit length here, and Swipe normalises them so every direction moves
    /// the same distance.
    /// </summary>
    static readonly Dictionary<string, Vector2> Dirs = new Dictionary<string, Vector2>
    {
        { "up", new Vector2(0, 1) },
        { "down", new Vector2(0, -1) },
        { "left", new Vector2(-1, 0) },
        { "right", new Vector2(1, 0) },
        { "up-left", new Vector2(-1, 1) },
        { "up-right", new Vector2(1, 1) },
        { "down-left", new Vector2(-1, -1) },
        { "down-right", new Vector2(1, -1) }
    };

    /// <summary>A finger drag across the middle of the screen over six frames: touch Began, four Moved, Ended (the
    /// mouse follows, as on a phone).</summary>
    static string Swipe(string dir)
    {
        if (!Dirs.TryGetValue(dir, out Vector2 d))
            return "?? direction: " + string.Join(", ", Dirs.Keys);
        // The swipe spans 30% of the shorter screen side. On 1920x1080 that is 324 px, so up-right
        // moves about (229, 229).
        d = d.normalized * (0.3f * Mathf.Min(Screen.width, Screen.height));
        Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f), pos = start;
        Step(TouchPhase.Began, pos, Vector2.zero);
        Input.SetMouseButton(0, true);
        Engine.Frame();
        // Each of the four Moved steps covers a quarter of the drag. Its deltaPosition, d/4, is
        // exactly the change since the last step.
        for (int i = 1; i <= 4; i++)
        {
            pos = start + d * (i / 4f);
            Step(TouchPhase.Moved, pos, d / 4f);
            Engine.Frame();
        }
        Step(TouchPhase.Ended, pos, Vector2.zero);
        Input.SetMouseButton(0, false);
        Engine.Frame();
        // With no arguments, the touch list is cleared so later frames see no finger.
        Input.SetTouches();
        return $"(touch from {start.x:0},{start.y:0} to {pos.x:0},{pos.y:0})";
    }

    static void Step(TouchPhase phase, Vector2 pos, Vector2 delta)
    {
        Input.SetTouches(new Touch
        {
            fingerId = 0,
            phase = phase,
            position = pos,
            deltaPosition = delta,
            deltaTime = Engine.FrameTime,
            tapCount = 1
        });
        // The mouse position follows the touch, as on a phone.
        Input.mousePosition = pos;
    }

    // ---- show ----
    static string Flat(string s) => (s ?? "").Replace("\r", "").TrimEnd('\n').Replace("\n", " | ");

    /// <summary>What an object puts on screen: its sprite, texture, label or text, and [button] when it takes a
    /// click.</summary>
    static string Looks(GameObject go)
    {
        var parts = new List<string>();
        foreach (var c in go.GetComponents<Component>())
        {
            // Disabled behaviours and NGUI widgets with no alpha are skipped, because they show
            // nothing.
            if (c is Behaviour b && !b.enabled)
                continue;
            if (c is UIWidget w && w.alpha <= 0)
                continue;
            // Each component adds at most one part, and an empty label, nameless sprite or missing
            // texture adds none.
            switch (c)
            {
                case UILabel l when l.text != "":
                    parts.Add("\"" + Flat(l.text) + "\"");
                    break;
                case UISprite s when s.spriteName != "":
                    parts.Add("sprite=" + s.spriteName);
                    break;
                case UITexture t when t.mainTexture != null:
                    // A texture with an empty name is described by its size, for example "(image
                    // 256x128)".
                    parts.Add("texture=" + (t.mainTexture.name != ""
                        ? t.mainTexture.name
                        : $"(image {t.mainTexture.width}x{t.mainTexture.height})"));
                    break;
                case UI2DSprite s2 when s2.sprite2D != null:
                    parts.Add("sprite=" + s2.sprite2D.name);
                    break;
                case GUITexture g when g.texture != null:
                    parts.Add("guitexture=" + g.texture.name);
                    break;
                case Text t when t.text != "":
                    parts.Add("\"" + Flat(t.text) + "\"");
                    break;
                case AudioSource a when a.isPlaying && a.clip != null:
                    parts.Add("playing=" + a.clip.name);
                    break;
            }
        }
        // A uGUI button's caption is read from its children, and Show skips those children so the
        // caption is not listed twice.
        if (go.GetComponent<Button>() != null)   // a uGUI button's caption sits on its child Text
            for (int i = 0; i < go.transform.childCount; i++)
            {
                var t = go.transform.GetChild(i).GetComponent<Text>();
                if (t != null && t.text != "")
                    parts.Add("\"" + Flat(t.text) + "\"");
            }
        // [button] goes first so clickable objects stand out in the listing.
        if (go.GetComponent<Button>() != null || go.GetComponents<Component>().Any(HasOnClick))
            parts.Insert(0, "[button]");
        return string.Join(" ", parts);
    }

    static string Named(GameObject go, ILookup<string, GameObject> byName)
    {
        var p = go.transform.parent;
        // A name shared by several active objects gets its parent's name in front. Two "Label"
        // objects under "Play" and "Quit" print as "Play/Label" and "Quit/Label", so only one
        // level is added.
        return byName[go.name].Count() > 1 && p != null ? p.name + "/" + go.name : go.name;
    }

    /// <summary>Every active label, sprite, texture and text, the active screens, the example menus' buttons, status
    /// and log.</summary>
    public static void Show(TextWriter o)
    {
        var live = Engine.Objects.Where(g => g != null && g.activeInHierarchy).ToList();
        var byName = live.ToLookup(g => g.name);
        o.WriteLine($"  scene {Engine.LoadedScene}, t={Time.realtimeSinceStartup:0.0}s, game time {Time.time:0.0}s"
            + (Time.timeScale != 1 ? ", timeScale " + Time.timeScale : ""));
        var screens = new List<string>();
        // A screen is a root object with at least one active child. Its panels are active children
        // that have children of their own and are not buttons.
        foreach (var r in live.Where(g => g.transform.parent == null))
        {
            var kids = Enumerable.Range(0, r.transform.childCount).Select(i => r.transform.GetChild(i).gameObject)
                .Where(k => k.activeSelf).ToList();
            var panels = kids.Where(k => k.transform.childCount > 0 && k.GetComponent<Button>() == null)
                .Select(k => k.name).ToList();
            if (kids.Count > 0)
                screens.Add(panels.Count > 0 ? r.name + "(" + string.Join(", ", panels) + ")" : r.name);
        }
        o.WriteLine("  screens: " + string.Join(", ", screens));
        foreach (var go in live)
        {
            string s = Looks(go);
            if (s != "" && !(go.transform.parent != null && go.transform.parent.GetComponent<Button>() != null))
                o.WriteLine("  " + Named(go, byName) + ": " + s);
        }
        // The example-menu buttons, each menu's status and the last ten log lines are printed only
        // while some MenuBase is active.
        var menus = live.SelectMany(g => g.GetComponents<MenuBase>()).ToList();
        if (menus.Count > 0)
        {
            o.WriteLine("  menu buttons: " + string.Join(", ", MenuBase.Labels.Select(l => "\"" + l + "\"")));
            foreach (var m in menus)
                o.WriteLine("  " + m.GetType().Name + " status: " + Flat(m.Status));
            foreach (var l in LogView.Lines.Skip(Math.Max(0, LogView.Lines.Count - 10)))
                o.WriteLine("  log: " + Flat(l));
        }
    }

    /// <summary>One object (every one of that name): active, position, what it shows, its components.</summary>
    public static void ShowOne(string name, TextWriter o)
    {
        // Unlike Click, this takes inactive objects too, so a hidden screen can still be
        // inspected.
        var all = Engine.Objects.Where(g => g != null && g.name == name).ToList();
        if (all.Count == 0)
        {
            o.WriteLine("  no object named " + name);
            return;
        }
        foreach (var go in all)
        {
            var p = go.transform.position;
            Vector3 e = go.transform.eulerAngles;
            var rend = go.GetComponent<Renderer>();
            // The colour comes from the renderer's material and is printed only when the object
            // has a renderer and a material.
            o.WriteLine($"  {name}: active={go.activeInHierarchy} (self {go.activeSelf})"
                + $" position=({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) rotation=({e.x:0.#}, {e.y:0.#}, {e.z:0.#})"
                + (rend != null && rend.material != null
                    ? $" color=({rend.material.color.r:0.##}, {rend.material.color.g:0.##},"
                        + $" {rend.material.color.b:0.##})"
                    : "")
                + (go.transform.parent != null ? " parent=" + go.transform.parent.name : "") + " " + Looks(go));
            // Only children that show something are listed. Those inactive themselves are marked
            // (hidden), but a child hidden only by this object's own state is not.
            var kids = Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject)
                .Where(k => Looks(k) != "").Select(k => k.name + ": " + (k.activeSelf ? "" : "(hidden) ") + Looks(k));
            foreach (var k in kids)
                o.WriteLine("    " + k);
            o.WriteLine("    components: "
                + string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name)));
        }
    }
}
