// The start's "GameWorld" scene: the match, built from the game's own components and wired as its code reads them.
// The pitch runs along z: the bowler releases at z -18, the batsman stands at z 2, the stumps at z 3, the keeper
// behind.
using System;
using System.Collections;
using UnityEngine;
using static Scenes;

public static class GameWorldScene
{
    /// <summary>
    /// Sets the world position, not the local one, so a child lands at the given coordinates
    /// whatever its parent's position is. For example, the stump parts pass z 3 even though they
    /// hang under Stumps.
    /// </summary>
    static GameObject ObjAt(string name, GameObject parent, float x = 0, float y = 0, float z = 0, params Type[] comps)
    {
        var go = Scenes.Obj(name, parent, comps);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }
    /// <summary>
    /// A bare object with only a UISprite. An empty sprite name, as the flags get, leaves the
    /// sprite blank until other code assigns one.
    /// </summary>
    static UISprite NguiSprite(string name, GameObject parent, string sprite)
    {
        var s = Scenes.Obj(name, parent).AddComponent<UISprite>();
        s.spriteName = sprite;
        return s;
    }
    /// <summary>
    /// The size is in the object's local units. Triggers only report overlaps (the keeper and
    /// batting zones, the batsman's body), while solid boxes (ground, stumps) block the ball.
    /// </summary>
    static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger)
    {
        var b = go.AddComponent<BoxCollider>();
        b.size = new Vector3(sx, sy, sz);
        b.isTrigger = trigger;
        return b;
    }
    /// <summary>
    /// Every clip gets the same length and is stored under its own name, so code can play it by
    /// name. The first name becomes the default clip, so at least one name is required: an empty
    /// list throws at clips[0].
    /// </summary>
    static Animation Anim(GameObject go, float seconds, params string[] clips)
    {
        var a = go.AddComponent<Animation>();
        foreach (var c in clips)
            a.AddClip(Scenes.Clip(c, seconds), c);
        a.clip = a.GetClip(clips[0]);
        return a;
    }
    /// <summary>
    /// The camera is aimed after it is positioned, so look is a world point. Camera.main picks an
    /// enabled camera tagged MainCamera, so a main camera created with on false is only found once
    /// it is switched on.
    /// </summary>
    static Camera Cam(string name, GameObject parent, float x, float y, float z, Vector3 look, bool main,
        bool on = true)
    {
        var go = ObjAt(name, parent, x, y, z, typeof(Camera));
        go.transform.LookAt(look);
        if (main)
            go.tag = "MainCamera";
        if (!on)
            go.SetActive(false);
        return go.GetComponent<Camera>();
    }
    /// <summary>A GUITexture button, its inset scaled to the screen by the game's GUItexture (1920x1200 layout) or
    /// CorrectSize (800x480).</summary>
    static GUITexture GuiButton(string name, GameObject parent, float vx, float vy, float w, float h,
        bool correctSize = false)
    {
        var g = Scenes.GuiTex(name, parent, name.ToLowerInvariant(), vx, vy, w, h);
        if (correctSize)
            g.gameObject.AddComponent<CorrectSize>();
        else
            g.gameObject.AddComponent<GUItexture>();
        return g;
    }
    /// <summary>
    /// Stores only the two texture names, for the off and on states.
    /// </summary>
    static SpriteTextureSwitcher Switch(GameObject go, string off, string on)
    {
        var s = go.AddComponent<SpriteTextureSwitcher>();
        s.OffTexture = off;
        s.OnTexture = on;
        return s;
    }

    /// <summary>
    /// The batsman and the runner both get this whole list, so Running can take runner_idle and
    /// running from the runner and bat_ideal from the batsman. bat_ideal comes first and so becomes
    /// each one's default clip.
    /// </summary>
    static readonly string[] BatClips =
    {
        "bat_ideal", "bat_tip", "bat_squaredrive", "bat_coverdrive", "bat_offdrive", "bat_hook", "bat_pull",
        "bat_ondrive", "bat_straight", "helicopterAnim", "upperCutAnim", "scoopAnim", "runner_idle", "running"
    };

    /// <summary>
    /// Runs in one pass: ground, ball, players, cameras, managers, then UI, so every object is
    /// created before a later step wires it in. AddComponent runs a component's Awake at once but
    /// its Start later, so the fields set right after each AddComponent are in place by Start but
    /// not during Awake.
    /// </summary>
    public static void Build()
    {
        // ---- the ground ----
        var field = ObjAt("Field", null);
        // The 1-unit-high box centred at y -0.5 puts the ground's top at y 0 (-0.5 + 0.5), the
        // height every player and marker stands on.
        var ground = ObjAt("Ground", field, 0, -0.5f, 0, typeof(MeshRenderer), typeof(groundFollow));
        ground.tag = "ground";
        Box(ground, 320, 1, 320, false);
        // A scale of 22 centred on z -8 spans z -19 to 3, from the bowler-end stumps to the
        // striker's stumps. The y of 0.001 keeps it just above the ground's top.
        ObjAt("Pitch", field, 0, 0.001f, -8, typeof(MeshRenderer)).transform.localScale = new Vector3(3, 0.01f, 22);
        var battingCrease = ObjAt("BattingCrease", field, 0, 0, 2);
        var bowlingCrease = ObjAt("BowlingCrease", field, 0, 0, -18);
        // These stumps get no collider and no tag. Only the set at z 3 is tagged wicket and can be
        // struck.
        ObjAt("BowlerEndStumps", field, 0, 0.36f, -19, typeof(MeshRenderer));
        // The box is 0.72 high around y 0.36, so it covers y 0 to 0.72. Its width of 0.23 covers
        // the outer stumps at x ±0.09 plus half their 0.04 width (±0.11).
        var stumps = ObjAt("Stumps", field, 0, 0.36f, 3, typeof(MeshRenderer));
        stumps.tag = "wicket";
        Box(stumps, 0.23f, 0.72f, 0.1f, false);
        var wicket = stumps.AddComponent<Wicket>();
        // The bails sit at y 0.73, just on top of the 0.72-high stumps. Each bail is 0.1 wide at x
        // ±0.045, so together they span x -0.095 to 0.095, across all three stumps.
        var parts = new (string n, float x, float y, float sx, float sy)[]
        {
            ("StumpLeg", -0.09f, 0.36f, 0.04f, 0.72f), ("StumpMiddle", 0, 0.36f, 0.04f, 0.72f),
            ("StumpOff", 0.09f, 0.36f, 0.04f, 0.72f), ("BailLeg", -0.045f, 0.73f, 0.1f, 0.02f),
            ("BailOff", 0.045f, 0.73f, 0.1f, 0.02f)
        };
        // ConvertAll keeps the order: wicketParts[0..2] are the leg, middle and off stumps, and
        // [3..4] the leg and off bails. Each part's collider starts disabled and its body has no
        // gravity, so the parts stand still inside the solid Stumps box.
        wicket.wicketParts = Array.ConvertAll(parts, p =>
        {
            var go = ObjAt(p.n, stumps, p.x, p.y, 3, typeof(MeshRenderer));
            Box(go, p.sx, p.sy, 0.04f, false).enabled = false;
            go.AddComponent<Rigidbody>().useGravity = false;
            return go.transform;
        });
        // The wide lines at x ±1.1 lie on the stump line z 3. The same transforms go to both
        // WicketKeeperTrigger and BallDeliverer, so both judge wides against one pair.
        var wideLeft = ObjAt("WideLeft", field, -1.1f, 0, 3).transform;
        var wideRight = ObjAt("WideRight", field, 1.1f, 0, 3).transform;
        var rightStump = ObjAt("RightStumpLine", field, 0.9f, 0, 3).transform;
        // The release points are 2 units up on the bowling crease, half a unit either side of
        // middle. BowlingAI and BowlingUIControls share them.
        var leftRelease = ObjAt("LeftReleasePoint", field, -0.5f, 2, -18).transform;
        var rightRelease = ObjAt("RightReleasePoint", field, 0.5f, 2, -18).transform;
        // z -3.5 is 5.5 units short of the batting crease at z 2. The BounceMarker made later
        // starts at this same point.
        var bounceDefault = ObjAt("DefaultBouncePoint", field, 0, 0.2f, -3.5f).transform;
        var idealShot = ObjAt("IdealShotPoint", field, 0, 0.5f, 0).transform;

        // ---- the ball ----
        var ballGo = ObjAt("Ball", null, -30, -20, -20, typeof(MeshRenderer), typeof(TrailRenderer));
        ballGo.tag = "ball";
        ballGo.AddComponent<SphereCollider>().radius = 0.07f;
        ballGo.AddComponent<Rigidbody>().useGravity = false;
        var ballInfo = ballGo.AddComponent<BallInformationHolder>();
        var ball = ballGo.transform;
        // The shadow sits at 0.01, just above the pitch's 0.001, so it is not hidden in the pitch
        // surface.
        var bs = ObjAt("BallShadow", null, 0, 0.01f, 0, typeof(MeshRenderer)).AddComponent<BallShadow>();
        bs.target = ball;
        bs.atHeight = 0.01f;

        // ---- the players ----
        var players = ObjAt("Players", null);
        // The batsman stands on the batting crease at z 2, one unit in front of the stumps, and is
        // turned -90 degrees about y.
        var batsman = ObjAt("Batsman", players, 0, 0, 2, typeof(MeshRenderer));
        var batAnim = Anim(batsman, 0.8f, BatClips);
        batsman.transform.rotation = Quaternion.Euler(0, -90, 0);
        // The trigger box is 1 high around y 0.5, so it covers the body from y 0 to 1, offset 0.25
        // along x from the batsman.
        var body = ObjAt("BatsmanBody", batsman, 0.25f, 0.5f, 2, typeof(BatsmanColliderBody));
        Box(body, 0.3f, 1f, 0.3f, true);
        // This is the same spot as RunnerPosLeft below, so the runner starts at the left-hand
        // non-striker position.
        var runner = ObjAt("Runner", players, -1.2f, 0, -18, typeof(MeshRenderer));
        var runAnim = Anim(runner, 0.8f, BatClips);
        // The bowler starts on BowlerStartLeft (-1.5, 0, -32). Each run-up ends at z -18.5, half a
        // unit behind the bowling crease.
        var bowler = ObjAt("Bowler", players, -1.5f, 0, -32, typeof(MeshRenderer));
        Anim(bowler, 0.8f, "BowlerIdle", "BowlerRun", "BowlerAction");
        var br = bowler.AddComponent<BowlerRunning>();
        br.BowlerStartPointLeft = ObjAt("BowlerStartLeft", field, -1.5f, 0, -32).transform;
        br.BowlerEndPointLeft = ObjAt("BowlerEndLeft", field, -0.8f, 0, -18.5f).transform;
        br.BowlerStartPointRight = ObjAt("BowlerStartRight", field, 1.5f, 0, -32).transform;
        br.BowlerEndPointRight = ObjAt("BowlerEndRight", field, 0.8f, 0, -18.5f).transform;
        br.speed = 0.55f;
        var bsh = ObjAt("BowlerShadow", players, 0, 0.01f, 0, typeof(MeshRenderer)).AddComponent<BowlerShadow>();
        bsh.Target = bowler.transform;
        bsh.height = 0.01f;
        // The keeper stands 2.5 units behind the stumps. The trigger is centred on z 7 and 6 deep,
        // so it spans z 4 to 10 and y 0 to 3. A ball enters it one unit past the stumps.
        var keeper = ObjAt("WicketKeeper", players, 0, 0, 5.5f, typeof(MeshRenderer));
        var keeperAnim = Anim(keeper, 0.8f, "keeperIdle", "keeperCatch", "keeperDiveCatch", "keeperStumping");
        var wkGo = ObjAt("KeeperTrigger", field, 0, 1.5f, 7);
        Box(wkGo, 10, 3, 6, true);
        var wk = wkGo.AddComponent<WicketKeeperTrigger>();
        wk.keeperAnimation = keeperAnim;
        wk.wicketKeeper = keeper.transform;
        wk.WideLeft = wideLeft;
        wk.WideRight = wideRight;
        wk.rightStumpPosition = rightStump;
        // Centred on z -2.5 and 7 deep, this zone spans z -6 to 1. It holds the default bounce
        // point (-3.5) and the ideal shot point (0), and ends one unit short of the crease.
        var btGo = ObjAt("BattingTrigger", field, 0, 1.5f, -2.5f);
        Box(btGo, 10, 3, 7, true);
        btGo.AddComponent<BattingTrigger>().ballInfoHolder = ballInfo;
        // The umpire stands behind the bowler-end stumps (z -19). Every signal clip lasts 1.5 s
        // except idle, which is cut to 1 s. Both of the Umpire's animation fields are given this
        // one component.
        var umpGo = ObjAt("Umpire", players, 0, 0, -22, typeof(MeshRenderer));
        var umpAnim = Anim(umpGo, 1.5f, "umpireIdle", "umpireFour", "umpireSix", "umpireFreeHit", "umpireNoBall",
            "umpireWideBall", "umpireOut");
        umpAnim.GetClip("umpireIdle").length = 1f;
        var ump = umpGo.AddComponent<Umpire>();
        ump.umpireAnim = ump.umpireAnimation = umpAnim;
        ump.ballInfoHolder = ballInfo;
        // The walk-in batsman starts off to the side of the pitch. The WalkinCamera below starts
        // at the same spot as the WalkinCamStart waypoint and is aimed at this object.
        var walkin = ObjAt("WalkinBatsmen", players, 25, 0, -15, typeof(MeshRenderer));
        var walkinAnim = Anim(walkin, 3.5f, "firstWalkinAnim");

        // nine fielders and two fielding arrangements (each a position per fielder)
        var fm = ObjAt("FielderManager", null).AddComponent<FielderManager>();
        var ffb = fm.gameObject.AddComponent<Fielderfollowball>();
        ffb.ballTransform = ball;
        ffb.speed = 7;
        // Keeps every fielder position on the ground plane at y 0.
        Vector3 P(float x, float z) => new Vector3(x, 0, z);
        // FielderManager moves to the next arrangement at the first hit and keeps it: [0] opens, [1] is the field
        // after that
        var openingField = new FieldingArrangement
        {
            position = new[]
            {
                P(-25, 3), P(-22, -14), P(-10, -30), P(10, -30), P(22, -14), P(25, 3), P(20, 30), P(-20, 30), P(-7, 13)
            }
        };
        var mainField = new FieldingArrangement
        {
            position = new[]
            {
                P(-28, 4), P(-22, -18), P(-9, -32), P(9, -32), P(22, -18), P(58, 8), P(-58, -20), P(28, -64), P(30, 50)
            }
        };
        // allFielderPositions[i] is read by fielder index. The loop below reads position[0..8]
        // from the opening field, so each arrangement needs nine entries, and fewer throws.
        fm.allFielderPositions = new[] { openingField, mainField };
        fm.fielderTransforms = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            // Each fielder starts on its opening-field spot and is tagged fielder. Only the catch
            // and pick clips differ from the 1 s default length.
            var f = ObjAt("Fielder" + (i + 1), players, openingField.position[i].x, 0, openingField.position[i].z,
                typeof(MeshRenderer));
            f.tag = "fielder";
            var fa = Anim(f, 1f, "fielder_ideal", "fielder_run", "fielder_catch", "fielder_pick", "fielder_through",
                "fielder_pickNthrow");
            fa.GetClip("fielder_catch").length = 1.2f;
            fa.GetClip("fielder_pick").length = 0.6f;
            var ai = f.AddComponent<FielderAI>();
            ai.ball = ball;
            ai.wicketLookTarget = stumps.transform;
            fm.fielderTransforms[i] = f.transform;
        }

        // ---- cameras: the gameplay cameras are the main ones; the NGUI camera draws the panels ----
        var cams = ObjAt("Cameras", null);
        // The UI camera sits at x 1000, far outside the ground's x -160 to 160, and looks along +z
        // at the UI root built at (1000, 0, 0). It is not tagged main.
        var uiCam = Cam("UICamera", cams, 1000, 0, -10, new Vector3(1000, 0, 0), false);
        var gpc = cams.AddComponent<GameplayCamera>();
        // Of the cameras tagged MainCamera, only this one starts active, so Camera.main resolves
        // to the bowler's view at start. Its field of view is narrowed to 45.
        gpc.bowlerCamera = Cam("BowlerCamera", cams, 0, 3.2f, -30, new Vector3(0, 0.5f, 0), true).gameObject;
        gpc.bowlerCamera.GetComponent<Camera>().fieldOfView = 45;
        gpc.bowlerCamera.AddComponent<Raycast>();
        gpc.umpireCamera =
            Cam("UmpireCamera", cams, 2.5f, 1.8f, -24.5f, new Vector3(0, 1.5f, -22), true, false).gameObject;
        gpc.offsideCamera = Cam("OffsideCamera", cams, 35, 12, -5, Vector3.zero, true, false).gameObject;
        gpc.legsideCamera = Cam("LegsideCamera", cams, -35, 12, -5, Vector3.zero, true, false).gameObject;
        gpc.frontCamera = Cam("FrontCamera", cams, 0, 12, 45, new Vector3(0, 0, -10), true, false).gameObject;
        // The running camera is the one gameplay camera not tagged MainCamera.
        gpc.runningCamera = Cam("RunningCamera", cams, 12, 6, -8, new Vector3(0, 0, -8), false, false).gameObject;
        gpc.NGUICamera = uiCam;
        gpc.ball = ball;
        var walkCam = Cam("WalkinCamera", cams, 22, 2, -20, walkin.transform.position, true, false);
        ump.NGUICamera = uiCam;

        // ---- the match's managers ----
        var mgr = ObjAt("Match", null);
        var gsm = ObjAt("GameStateManager", mgr).AddComponent<GameStateManager>();
        var ovm = ObjAt("OverManager", mgr).AddComponent<OverManager>();
        var bd = ObjAt("BallDeliverer", mgr).AddComponent<BallDeliverer>();
        bd.ball = ball;
        bd.StumpsPosition = stumps.transform;
        bd.WideLeft = wideLeft;
        bd.WideRight = wideRight;
        bd.bounceSettings = 0.5f;
        var bai = ObjAt("BattingAI", mgr).AddComponent<BattingAI>();
        bai.idealShotPos = idealShot;
        bai.idealBatsmanPos = battingCrease.transform;
        // These are symmetric ranges: ±2.4 around IdealShotPoint and ±0.45 around the batting
        // crease.
        bai.minShotPosVariance = -2.4f;
        bai.maxShotPosVariance = 2.4f;
        bai.minBatsmanPosVariance = -0.45f;
        bai.maxBatsmanPosVariance = 0.45f;
        var bwai = ObjAt("BowlingAI", mgr).AddComponent<BowlingAI>();
        bwai.leftBallingPos = leftRelease;
        bwai.rightBallingPos = rightRelease;
        bwai.defaultBouncePosition = bounceDefault;
        var sfx = ObjAt("SfxPlayer", mgr).AddComponent<SfxPlayer>();
        sfx.AudioSourceCacheSize = 4;
        sfx.Four = Scenes.Sound("sfx_four", 2);
        sfx.Six = Scenes.Sound("sfx_six", 2);
        sfx.Out = Scenes.Sound("sfx_out", 2);
        sfx.Catch = Scenes.Sound("sfx_catch", 1);
        sfx.Bowled = Scenes.Sound("sfx_bowled", 1);
        sfx.BatHit = Scenes.Sound("sfx_bat_hit", 0.5f);
        sfx.BodyHit = Scenes.Sound("sfx_body_hit", 0.5f);
        sfx.Missed = Scenes.Sound("sfx_missed", 0.5f);
        sfx.PowerFulMagnitudeHitCouldBeSixOrFour = Scenes.Sound("sfx_crowd_roar", 2);
        sfx.noBallSignal = Scenes.Sound("sfx_no_ball", 1);
        sfx.wide = Scenes.Sound("sfx_wide", 1);
        sfx.FirstWalkin = Scenes.Sound("sfx_walkin", 5);
        sfx.FielderCatch = Scenes.Sound("sfx_fielder_catch", 1);
        var ea = ObjAt("ExtraAnimation", mgr).AddComponent<ExtraAnimation>();
        ea.firstWalkinAnim = walkinAnim;
        ea.firstWalkinGO = walkin;
        ea.walkinCamTransform = walkCam.transform;
        // A point 50 units below the ground.
        ea.FirstWalkinCachedPosition = new Vector3(0, -50, 0);
        ea.cameraWaypoint1 = ObjAt("WalkinCamStart", field, 22, 2, -20).transform;
        ea.cameraWaypoint2 = ObjAt("WalkinCamEnd", field, 10, 2, -12).transform;

        // The clips come from the same Animation components passed to Running, so the names must
        // be ones in BatClips. GetClip gives null for a name never added.
        var running = ObjAt("Running", mgr).AddComponent<Running>();
        running.runnerIdleClip = runAnim.GetClip("runner_idle");
        running.batsmanIdleClip = batAnim.GetClip("bat_ideal");
        running.runningClip = runAnim.GetClip("running");
        running.runner = runner.transform;
        running.batsman = batsman.transform;
        running.runnerAnimation = runAnim;
        running.batsmanAnimation = batAnim;
        running.runnerPosLeft = ObjAt("RunnerPosLeft", field, -1.2f, 0, -18).transform;
        running.runnerPosRight = ObjAt("RunnerPosRight", field, 1.2f, 0, -18).transform;
        running.batsmasPos = battingCrease.transform;

        // ---- the NGUI panels ----
        var ui = ObjAt("UI", null, 1000, 0, 0, typeof(UIPanel));
        // The row prefab below lives under this holder, which is passed through Off.
        var prefabs = Off(Scenes.Obj("Prefabs", null));

        // score bar, with the pause dialog, the scorecard buttons and the radar (a map camera fitted into the bar by
        // UIViewport)
        var spGo = Scenes.Obj("ScorePanel", ui, typeof(UIPanel));
        var sp = spGo.AddComponent<ScorePanel>();
        sp.Country = Label("Country", spGo, "");
        sp.RunsAndWickets = Label("RunsAndWickets", spGo, "0/0");
        sp.Over = Label("Over", spGo, "0.0");
        sp.ThisOverScore = Label("ThisOverScore", spGo, "");
        sp.generalStatus = Label("GeneralStatus", spGo, "");
        sp.yourSmallFlag = NguiSprite("SmallFlag", spGo, "");
        // Pause and Resume both call pauseButtonPressed, so one handler serves both directions.
        sp.PauseButton = Button("PauseButton", spGo, "II", sp.pauseButtonPressed).GetComponent<UIButton>();
        sp.PauseDialog = Off(Scenes.Obj("PauseDialog", spGo));
        Label("PausedTitle", sp.PauseDialog, "PAUSED");
        Button("ResumeButton", sp.PauseDialog, "RESUME", sp.pauseButtonPressed);
        Button("PauseMenuButton", sp.PauseDialog, "MAIN MENU", sp.menuButtonPressed);
        sp.swipe = Scenes.Obj("SwipeZone", spGo);
        sp.displayDialogSpecialShotInfo =
            Label("SpecialShotInfo", spGo, "SPECIAL SHOTS: TAP ONE ONCE YOU ARE READY").gameObject;
        // ObjAt's world position puts the radar 150 units above the field centre, not inside the
        // UI. The 90-degree pitch turns it straight down, and the view is orthographic.
        var radar = ObjAt("Radar", spGo, 0, 150, 0, typeof(Camera));
        radar.transform.rotation = Quaternion.Euler(90, 0, 0);
        radar.GetComponent<Camera>().orthographic = true;
        var vp = radar.AddComponent<UIViewport>();
        vp.sourceCamera = uiCam;
        vp.fullSize = 90;
        // The corners sit at x 1006 to 1010, near the UI camera's x 1000, so UIViewport can place
        // the radar in the UI camera's view.
        vp.topLeft = ObjAt("RadarTopLeft", spGo, 1006, 5, 0).transform;
        vp.bottomRight = ObjAt("RadarBottomRight", spGo, 1010, 1.5f, 0).transform;
        sp.Radar = radar.transform;
        ovm.Radar = radar;

        // team sheets: the batting/bowling card (rows made by IngameTeamSheet from a prefab) and the head-to-head card
        var itsGo = Scenes.Obj("TeamSheet", ui);
        var its = itsGo.AddComponent<IngameTeamSheet>();
        // The lambdas read OverManager.ovm.currentInnings when clicked, not when built, so they
        // always show the innings being played.
        Button("BattingCardButton", spGo, "BATTING",
            () => its.showBattingTeamSheet(OverManager.ovm.currentInnings.battingTeam, false));
        Button("BowlingCardButton", spGo, "BOWLING",
            () => its.showBowlingTeamSheet(OverManager.ovm.currentInnings.bowlingTeam));
        Button("VsCardButton", spGo, "HEAD TO HEAD", its.showVsTeamSheet);
        var row = Scenes.Obj("SheetRow", prefabs, typeof(UISprite));
        var item = row.AddComponent<TeamSheetItem>();
        item.thisButton = row.AddComponent<UIButton>();
        item.firstColumn = Label("Name", row, "");
        item.SecondColumn = Label("Column2", row, "");
        item.ThirdColumn = Label("Column3", row, "");
        item.FourthColumn = Label("Column4", row, "");
        item.GlowLine = NguiSprite("GlowLine", row, "glow_line");
        // One row prefab serves both the batting/bowling card and the head-to-head card.
        its.battingSheetItemPrefab = its.vsSheetItemPrefab = row;
        its.buttonSpacing = -40;
        its.buttonPositionDelta = new Vector2(0, 200);
        its.parentUIPanel = Scenes.Obj("ScoreCard", itsGo, typeof(UIPanel));
        its.BattingPanel = Scenes.Obj("BattingHeader", its.parentUIPanel);
        Label("Columns", its.BattingPanel, "BATSMAN  STATUS  RUNS  BALLS");
        its.BowlingPanel = Off(Scenes.Obj("BowlingHeader", its.parentUIPanel));
        Label("Columns", its.BowlingPanel, "BOWLER  OVERS  RUNS  (tap a bowler to bowl next)");
        its.parentOfBattingSheetItems = Scenes.Obj("Rows", its.parentUIPanel);
        its.HolderOversExtrasTotal = Scenes.Obj("Totals", its.parentUIPanel);
        its.totalOversPlayed = Label("TotalOvers", its.HolderOversExtrasTotal, "");
        its.totalRunsScored = Label("TotalRuns", its.HolderOversExtrasTotal, "");
        its.totalExtras = Label("TotalExtras", its.HolderOversExtrasTotal, "");
        its.Wickets = Label("TotalWickets", its.HolderOversExtrasTotal, "");
        Button("SheetNextButton", its.parentUIPanel, "NEXT", its.NextBtn);
        its.VsPanel = Scenes.Obj("VsCard", itsGo);
        its.yourTeamName = Label("YourTeamName", its.VsPanel, "");
        its.opponentTeamName = Label("OpponentTeamName", its.VsPanel, "");
        its.parentOfVsSheetItems = Scenes.Obj("VsRows", its.VsPanel);
        Button("VsNextButton", its.VsPanel, "NEXT", its.NextBtn);
        // The coroutine runs on the team sheet's own component and renames its rows once both
        // lists are filled.
        its.StartCoroutine(NameRows(its.parentOfBattingSheetItems.transform, "SheetRow",
            its.parentOfVsSheetItems.transform, "VsRow"));

        // target sheet (between the innings) and the result screen
        var tsGo = Off(Scenes.Obj("TargetSheet", ui));
        var ts = tsGo.AddComponent<TargetSheet>();
        Label("TargetTitle", tsGo, "TARGET");
        ts.targetMessage = Label("TargetMessage", tsGo, "");
        ts.yourTeam = NguiSprite("YourFlag", tsGo, "");
        ts.opponentTeam = NguiSprite("OpponentFlag", tsGo, "");
        Button("TargetContinueButton", tsGo, "CONTINUE", ts.Hide);
        // GameStateManager and Umpire share the one target sheet object.
        gsm.targetSheetGo = ump.targetSheetGo = tsGo;
        var mrs = Scenes.Obj("MatchResult", ui).AddComponent<MatchResultScreen>();
        mrs.uiRoot = Scenes.Obj("ResultPanel", mrs.gameObject);
        mrs.bg = NguiSprite("ResultBackground", mrs.uiRoot, "result_bg").gameObject;
        mrs.wonWindow = Scenes.Obj("WonWindow", mrs.uiRoot);
        Label("WonText", mrs.wonWindow, "YOU WON");
        mrs.lossWindow = Scenes.Obj("LostWindow", mrs.uiRoot);
        Label("LostText", mrs.lossWindow, "YOU LOST");
        mrs.tiedWindow = Off(Scenes.Obj("TiedWindow", mrs.uiRoot));
        Label("TiedText", mrs.tiedWindow, "MATCH TIED");
        mrs.teamName = Label("ResultTeamName", mrs.uiRoot, "");
        mrs.status = Label("ResultStatus", mrs.uiRoot, "");
        Button("ResultMainMenuButton", mrs.uiRoot, "MAIN MENU", mrs.mainButton);

        // running button, status pop-up, the umpire's signal pops
        running.RunningUI = Off(Scenes.Obj("RunningUI", ui));
        Button("RunButton", running.RunningUI, "RUN", running.runButtonPressed);
        var pop = Scenes.Obj("PopStatus", ui).AddComponent<PopStatus>();
        pop.firstLine = Label("StatusLine1", pop.gameObject, "");
        pop.secondLine = Label("StatusLine2", pop.gameObject, "");
        pop.thirdLine = Label("StatusLine3", pop.gameObject, "");
        var pops = Scenes.Obj("UmpirePops", ui).AddComponent<UmpireDecisionPops>();
        // Each pop is a label passed through Off, with one clip named from its text. For example,
        // "NO BALL" gives the clip "pop_no ball", with the space kept.
        Transform Pop(string n, string text)
        {
            var go = Off(Label(n, pops.gameObject, text).gameObject);
            Anim(go, 1f, "pop_" + text.ToLowerInvariant());
            return go.transform;
        }
        pops.OUT = Pop("OutPop", "OUT");
        pops.SIX = Pop("SixPop", "SIX");
        pops.FOUR = Pop("FourPop", "FOUR");
        pops.NOBALL = Pop("NoBallPop", "NO BALL");
        pops.WIDE = Pop("WidePop", "WIDE");
        pops.FREEHIT = Pop("FreeHitPop", "FREE HIT");
        // Running on the pops' own component, the loop covers every pop made above, because they
        // are all children of pops.
        pops.StartCoroutine(HideEndedPops(pops.transform));

        // batting controls: GUITextures pressed with the mouse, the power hit and the special shots as NGUI buttons
        var batGo = Scenes.Obj("BattingControls", ui);
        var buc = batGo.AddComponent<BattingUIControls>();
        // Each chained assignment gives two fields the same transform: Player1 and batmansTrans,
        // and Player2 and Runner.
        buc.Player1 = buc.batmansTrans = batsman.transform;
        buc.Player2 = buc.Runner = runner.transform;
        buc.battingCrease = battingCrease.transform;
        buc.bowlingCrease = bowlingCrease.transform;
        // The indicator starts 100 units below the ground. ballIndicater and ArrowPointer are the
        // same object.
        var indicator = ObjAt("BounceIndicator", field, 0, -100, 0, typeof(MeshRenderer));
        buc.arrow = indicator.transform;
        buc.ballIndicater = buc.ArrowPointer = indicator;
        buc.maxSpeed = 26;
        // the holder that the pause hides and the resume shows; the batting code shows and hides the buttons inside it
        var buttons = sp.ShotButton = Scenes.Obj("BattingButtons", batGo);
        buc.readyBttn = GuiButton("ReadyButton", buttons, 0.5f, 0.5f, 160, 80);
        Off(buc.readyBttn.gameObject);
        buc.onoffBttncontrol = Scenes.Obj("ShotButtons", buttons);
        string[] shots = { "SquareCut", "CoverDrive", "OffDrive", "Straight", "OnDrive", "Pull", "Hook" };
        var shotTex = new GUITexture[7];
        // The buttons are spaced 0.1 apart from 0.3, so x runs 0.3, 0.4 … 0.9. Index i follows the
        // shots array, which the seven assignments below depend on.
        for (int i = 0; i < 7; i++)
            shotTex[i] = GuiButton(shots[i], buc.onoffBttncontrol, 0.3f + 0.1f * i, 0.08f, 150, 110);
        buc.shot_Squarecut = shotTex[0];
        buc.shot_Coverdrive = shotTex[1];
        buc.shot_Offdrive = shotTex[2];
        buc.shot_Staright = shotTex[3];
        buc.shot_Ondrive = shotTex[4];
        buc.shot_Pull = shotTex[5];
        buc.shot_Hook = shotTex[6];
        buc.buttonControl = Scenes.Obj("MoveButtons", buttons);
        buc.leftPosition = GuiButton("MoveLeft", buc.buttonControl, 0.06f, 0.35f, 150, 150);
        buc.rightPosition = GuiButton("MoveRight", buc.buttonControl, 0.16f, 0.35f, 150, 150);
        // The swipe indicator hangs under BattingControls, not under BattingButtons, so it lies
        // outside the holder that the pause hides.
        var swipe = GuiButton("SwipeIndicator", batGo, 0.5f, 0.2f, 600, 100);
        swipe.gameObject.AddComponent<FadeinandfadeOut>().Swipe_indicator = swipe;
        buc.swipeIndicator = swipe.gameObject;
        var power = Button("PowerHitButton", buttons, "POWER", buc.powerBtnPressed);
        buc.powerBtnTextureSwitcher = Switch(power, "power_off", "power_on");
        buc.newControls = Scenes.Obj("SpecialShots", buttons);
        // Makes a button under SpecialShots with a count label as its child. The sprite names come
        // from the prefix, e.g. helicopter gives helicopter_off and helicopter_on. The out
        // parameter writes the label straight into the ScorePanel field.
        GameObject Special(string n, string caption, EventDelegate.Callback call, string sprite, out UILabel count)
        {
            var go = Button(n, buc.newControls, caption, call);
            count = Label(n + "Count", go, "0");
            Switch(go, sprite + "_off", sprite + "_on");
            return go;
        }
        sp.helicopterShotTextureSwitcher =
            Special("HelicopterShot", "HELICOPTER", buc.OnHelicopterClick, "helicopter", out sp.helicopterShots)
                .GetComponent<SpriteTextureSwitcher>();
        sp.scoopShotTextureSwitcher =
            Special("ScoopShot", "SCOOP", buc.OnScoopClick, "scoop", out sp.scoopShots)
                .GetComponent<SpriteTextureSwitcher>();
        sp.upperCutTextureSwitcher =
            Special("UpperCutShot", "UPPER CUT", buc.OnUpperCut, "uppercut", out sp.upperCuts)
                .GetComponent<SpriteTextureSwitcher>();
        sp.powerHits = Label("PowerHitCount", power, "0");

        // bowling controls: the speed arrow (a 3D collider seen only by its own camera), swing, side and power ball
        // GUITextures, the bounce marker dragged by touch; the earlier panel (BowlingControl) reads the same buttons
        var bowlGo = Scenes.Obj("BowlingControls", ui);
        var bow = bowlGo.AddComponent<BowlingUIControls>();
        bow.leftBallingPos = leftRelease;
        bow.rightBallingPos = rightRelease;
        bow.defaultBouncePosition = bounceDefault;
        bow.rotation_Speed = 120;
        bow.buttonControl = Scenes.Obj("SwingButtons", bowlGo);
        // Straight sits at x 0.55. The out-swings step 0.1 to its left and the in-swings 0.1 to
        // its right. All use CorrectSize's 800x480 layout.
        bow.ball_straight = GuiButton("BallStraight", bow.buttonControl, 0.55f, 0.32f, 60, 50, true);
        bow.ball_outSwing1 = GuiButton("OutSwing1", bow.buttonControl, 0.45f, 0.32f, 60, 50, true);
        bow.ball_outSwing2 = GuiButton("OutSwing2", bow.buttonControl, 0.35f, 0.32f, 60, 50, true);
        bow.ball_inSwing1 = GuiButton("InSwing1", bow.buttonControl, 0.65f, 0.32f, 60, 50, true);
        bow.ball_inSwing2 = GuiButton("InSwing2", bow.buttonControl, 0.75f, 0.32f, 60, 50, true);
        bow.Side_change = GuiButton("ChangeSide", bow.buttonControl, 0.06f, 0.55f, 60, 60, true);
        bow.ball_powerBttn = GuiButton("PowerBall", bow.buttonControl, 0.06f, 0.7f, 60, 60, true);
        // The speed camera sits 100 units below the field and looks along +z, parented to the UI,
        // but it is placed by world position. It is not tagged main.
        var speedCam = Cam("BallSpeedCamera", ui, 0, -100, -60, new Vector3(0, -100, 0), false);
        bow.ballspeedCam = speedCam.gameObject;
        bow.ballspeed_cam = speedCam;
        // The arrows are 5 units in front of the camera (z -60 to -55). With the default 60-degree
        // vertical view, the half-height there is hy = 5·tan 30° ≈ 2.89. At a 1920x1080 screen, hx
        // ≈ 5.13. The screen size is read once, at build time.
        float hy = 5 * Mathf.Tan(30 * Mathf.Deg2Rad), hx = hy * Screen.width / Screen.height;
        // The arrow sits at 70% of the half-width to the right and 30% of the half-height below
        // the centre of the speed camera's view.
        var arrowGo = ObjAt("SpeedArrow", bow.ballspeedCam, 0.7f * hx, -100 - 0.3f * hy, -55, typeof(MeshRenderer));
        arrowGo.tag = "RotatingArrowControl";
        // A solid box, not a trigger, so rays cast from the speed camera can hit the arrow by its
        // tag.
        Box(arrowGo, 1, 1, 0.2f, false);
        // The needle is 0.2 nearer the camera than the arrow, so it is drawn in front of it.
        bow.arrow_rotation =
            ObjAt("SpeedNeedle", arrowGo, 0.7f * hx, -100 - 0.3f * hy, -55.2f, typeof(MeshRenderer)).transform;
        // The marker starts on the default bounce point (z -3.5). The furthest allowed marker z is
        // -2.
        bow.Arrow = ObjAt("BounceMarker", field, 0, 0.2f, -3.5f, typeof(MeshRenderer)).transform;
        bow.ballpositionArrow = bow.Arrow.gameObject;
        bow.maxAllowedZforArrow = ObjAt("MaxBounceMarkerZ", field, 0, 0, -2).transform;
        bow.ball_bounceposition = ObjAt("BouncePoint", field, 0, 0.2f, -2.5f).transform;
        // BowlingControl shares the same GUITexture buttons, speed camera and rotation speed, but
        // gets its own needle, which has no renderer.
        var old = bowlGo.AddComponent<BowlingControl>();
        old.ball_straight = bow.ball_straight;
        old.ball_outSwing1 = bow.ball_outSwing1;
        old.ball_outSwing2 = bow.ball_outSwing2;
        old.ball_inSwing1 = bow.ball_inSwing1;
        old.ball_inSwing2 = bow.ball_inSwing2;
        old.Side_change = bow.Side_change;
        old.ball_powerBttn = bow.ball_powerBttn;
        old.ballspeed_cam = speedCam;
        old.rotation_Speed = 120;
        old.arrow_rotation = ObjAt("OldSpeedNeedle", bowlGo, 0, -100, -56).transform;
        // its own speed control, beside the arrow in the speed camera's view: one tap starts the needle, one stops it
        var oldArrowGo =
            ObjAt("OldSpeedArrow", bow.ballspeedCam, -0.7f * hx, -100 - 0.3f * hy, -55, typeof(MeshRenderer));
        oldArrowGo.tag = "BowlingBttn_Controle";
        Box(oldArrowGo, 1, 1, 0.2f, false);

        // the tutorial shown after the first walk-in: any press closes it
        var tt = Scenes.Obj("Tutorial", ui).AddComponent<TextureTutorial>();
        // Both tutorial textures use the same spot and size, and both pass through Off.
        tt.touchTexture = Off(GuiButton("TutorialTouch", tt.gameObject, 0.55f, 0.82f, 1400, 380).gameObject);
        tt.swipeTexture = Off(GuiButton("TutorialSwipe", tt.gameObject, 0.55f, 0.82f, 1400, 380).gameObject);
    }

    /// <summary>A pop's clip ends with the pop hidden (the placeholder clip has no keys to do it).</summary>
    static IEnumerator HideEndedPops(Transform pops)
    {
        // Every frame, any active pop whose Animation has stopped is deactivated, so a pop stays
        // visible only while its clip plays.
        while (true)
        {
            foreach (Transform p in pops)
                if (p.gameObject.activeSelf && !p.GetComponent<Animation>().isPlaying)
                    p.gameObject.SetActive(false);
            yield return null;
        }
    }

    /// <summary>Gives the rows that IngameTeamSheet clones from its prefab a name each, so `click SheetRow3` picks
    /// one.</summary>
    static IEnumerator NameRows(Transform rows, string rowName, Transform vsRows, string vsName)
    {
        // Checks once per frame until both parents hold at least eleven children. If either never
        // reaches eleven, the coroutine keeps waiting.
        while (rows.childCount < 11 || vsRows.childCount < 11)
            yield return null;
        // Only the first eleven children are renamed, as SheetRow1 to SheetRow11 and VsRow1 to
        // VsRow11. Later rows keep their names.
        for (int i = 0; i < 11; i++)
        {
            rows.GetChild(i).name = rowName + (i + 1);
            vsRows.GetChild(i).name = vsName + (i + 1);
        }
    }
}
