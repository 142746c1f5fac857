// The start's scene builders: each scene's objects with the game's components wired as its code reads them.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Static builders for every scene: RegisterAll hands each one to Engine under its scene name, and
/// the public helpers (Obj, Off, Label, Button, UButton, Tex, Spr, Sound, Clip, GuiTex) are the
/// pieces they all assemble objects from.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These three names appear both here and as the last entries of Names, so each demo's scene
    /// name is written in one place only.
    /// </summary>
    public const string FacebookDemo = "FacebookExampleMenus", LeanTweenDemo = "LeanTweenExamples",
        TapjoyDemo = "TapjoyDemo";

    /// <summary>Scene names in build-index order: 0 splash, the ones the code loads by name, then the SDK
    /// demos.</summary>
    public static readonly string[] Names =
    {
        "splash", "MenuScene", "GameWorld", "inAppStore 1", "DailyRewardsExampleCanvas", FacebookDemo, LeanTweenDemo,
        TapjoyDemo
    };

    /// <summary>
    /// Pairs each scene name with its builder by position and registers it with Engine, then runs
    /// MoreAppsServer.PointHere once after all eight are registered.
    /// </summary>
    public static void RegisterAll()
    {
        // Parallel to Names: entry i builds scene Names[i], e.g. index 2 pairs "GameWorld" with
        // GameWorldScene.Build. Adding a scene needs an entry in both arrays at the same index. If
        // Names were longer, builds[i] would throw IndexOutOfRangeException; if it were shorter,
        // the extra builders would go unregistered.
        Action[] builds =
        {
            Splash, Menu, GameWorldScene.Build, Store, DailyRewards, Facebook, LeanTweenExamples, Tapjoy
        };
        // The loop bound comes from Names alone, so the two arrays' lengths must match (eight each
        // as written).
        for (int i = 0; i < Names.Length; i++)
            Engine.RegisterScene(Names[i], builds[i]);
        // MoreApp's host name goes to this machine in every run: the replacement, or a port where nothing listens.
        MoreAppsServer.PointHere();
    }

    // ---- small helpers ----
    public static GameObject Obj(string name, GameObject parent, params Type[] comps)
    {
        // The GameObject constructor adds every listed component at once; with no types given the
        // object has only its Transform.
        var go = new GameObject(name, comps);
        // A null parent leaves the object at the scene root, as the cameras and the long-lived
        // manager objects are. Passing false to SetParent keeps the new object's local position,
        // rotation and scale instead of preserving its world placement.
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }
    /// <summary>
    /// Returns the same object it deactivates so it can be chained inside an assignment. Children
    /// added under it afterwards stay inactive in the hierarchy until it is switched back on.
    /// </summary>
    public static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }
    /// <summary>
    /// Makes a child holding exactly one component T and returns that component rather than the
    /// GameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component =>
        Obj(name, parent, typeof(T)).GetComponent<T>();
    public static UILabel Label(string name, GameObject parent, string text)
    {
        var l = Add<UILabel>(name, parent);
        l.text = text;
        return l;
    }
    /// <summary>
    /// A null texture name leaves mainTexture null; the team-flag slots rely on this because they
    /// start without a picture.
    /// </summary>
    static GameObject Picture(string name, GameObject parent, string texture)
    {
        var t = Add<UITexture>(name, parent);
        t.mainTexture = texture == null ? null : Tex(texture);
        return t.gameObject;
    }
    /// <summary>
    /// RectTransform is listed before Text so the object is a uGUI element from the moment it is
    /// created.
    /// </summary>
    static Text UText(string name, GameObject parent, string text)
    {
        var t = Obj(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>An NGUI button: its caption on a UILabel, its onClick list calling the screen's methods, plus any
    /// OnClick receivers.</summary>
    public static GameObject Button(string name, GameObject parent, string caption,
        params EventDelegate.Callback[] calls) => Button(name, parent, caption, Type.EmptyTypes, calls);
    /// <summary>
    /// Every NGUI button here carries a UISprite with sprite "button" and a UILabel with the
    /// caption on the same object.
    /// </summary>
    public static GameObject Button(string name, GameObject parent, string caption, Type[] receivers,
        params EventDelegate.Callback[] calls)
    {
        var go = Obj(name, parent, typeof(UISprite), typeof(UILabel));
        go.GetComponent<UILabel>().text = caption;
        go.GetComponent<UISprite>().spriteName = "button";
        // A UIButton is added only when callbacks are given, so a button built with receivers
        // alone (Settings, Store, the team arrows, every Toggle<T>) has no UIButton and reacts
        // only through its receiver components.
        if (calls.Length > 0)
        {
            var b = go.AddComponent<UIButton>();
            foreach (var c in calls)
                b.onClick.Add(new EventDelegate(c));
        }
        // Each receiver type becomes a component on the button after the UIButton. Type.EmptyTypes
        // from the short overload adds none.
        foreach (var r in receivers)
            go.AddComponent(r);
        return go;
    }
    /// <summary>A uGUI button with a Text caption.</summary>
    public static GameObject UButton(string name, GameObject parent, string caption, UnityAction call)
    {
        // The uGUI counterpart: an Image and a Button, plus a child named "Text" that holds the
        // caption.
        var go = Obj(name, parent, typeof(RectTransform), typeof(Image), typeof(Button));
        // A null call leaves the Button without any listener; the Tapjoy demo builds its offerwall
        // button this way.
        if (call != null)
            go.GetComponent<Button>().onClick.AddListener(call);
        UText("Text", go, caption);
        return go;
    }

    // ---- blank media placeholders: a name and a length ----
    public static Texture2D Tex(string name)
    {
        // Each placeholder is a blank 4×4 texture that carries only the requested name.
        var t = new Texture2D(4, 4);
        t.name = name;
        return t;
    }
    public static Sprite Spr(string name)
    {
        // The sprite covers the whole 4×4 texture, with its pivot at the centre (0.5, 0.5).
        var s = Sprite.Create(Tex(name), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }
    /// <summary>
    /// The sample count is seconds × 44100, truncated to an int: the 6 s splash sound gives 264600
    /// mono samples at 44100 Hz, not streamed.
    /// </summary>
    public static AudioClip Sound(string name, float seconds) =>
        AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    /// <summary>
    /// Carries only a name and a length, the same as the other placeholders.
    /// </summary>
    public static AnimationClip Clip(string name, float seconds) => new AnimationClip(name, seconds);
    /// <summary>A GUITexture placed at a viewport point, its pixel inset centred there.</summary>
    public static GUITexture GuiTex(string name, GameObject parent, string texture, float vx, float vy, float w,
        float h)
    {
        // vx and vy are viewport fractions from 0 to 1. The sound icon's (0.93, 0.9) puts it near
        // the top-right corner.
        var g = Add<GUITexture>(name, parent);
        g.transform.position = new Vector3(vx, vy, 0);
        g.texture = Tex(texture);
        // Centring the inset on the anchor means negative offsets of half the size: for 64×64 the
        // rect is (-32, -32, 64, 64).
        g.pixelInset = new Rect(-w / 2, -h / 2, w, h);
        return g;
    }
    /// <summary>
    /// The order here fixes the index of each team in every array Textures builds. Eight keys give
    /// eight entries.
    /// </summary>
    static readonly string[] TeamKeys = { "DEL", "GUJ", "PJB", "KOK", "MUM", "PNE", "BNG", "HYD" };
    /// <summary>
    /// Builds one texture per key, named kind_key, e.g. "flag_your_DEL" for index 0. The cast goes
    /// through Texture so T can be Texture2D or plain Texture.
    /// </summary>
    static T[] Textures<T>(string kind) where T : Texture =>
        Array.ConvertAll(TeamKeys, k => (T)(Texture)Tex(kind + "_" + k));

    // ---- scene 0: the splash and the objects that live across scenes ----
    static void Splash()
    {
        // This is the only camera in the splash scene, tagged MainCamera so Camera.main finds it.
        var cam = Obj("Main Camera", null, typeof(Camera));
        cam.tag = "MainCamera";
        var root = Obj("Splash", null);
        // The splash component receives its five picture objects, its sound object and the
        // inactive iOS ads holder through the fields set below.
        var s = root.AddComponent<splash>();
        s.NordaRoLogo = Picture("NordaRoLogo", root, "studio_logo");
        s.Splash = Picture("SplashBackground", root, "splash_bg");
        s.Splash1 = Picture("SplashTitle", root, "splash_title");
        s.logo_splash = Picture("GameLogo", root, "game_logo");
        s.players = Picture("SplashPlayers", root, "splash_players");
        // The AudioSource lives on its own child; the splash component is given that child's
        // GameObject, not the AudioSource.
        var snd = Add<AudioSource>("SplashSound", root);
        snd.clip = Sound("splash_sound", 6f);
        s.SplashSound = snd.gameObject;
        s.AdsPrefabIOS = Off(Obj("AdsPrefabIOS", root));

        // From here on, objects are created at the scene root rather than under Splash. Prefences,
        // jsonCalls and MusicPlayer each also carry a DND component.
        Obj("ReturnButtonHandeller", null, typeof(ReturnButtonHandeller));
        Obj("FacebookManager", null, typeof(FacebookManager));
        Obj("NCAdsEventHandler", null, typeof(NCAdsEventHandler));
        // The "no video" message hangs under the AdColonyAds object and starts inactive, with its
        // label already inside it.
        var ac = Obj("AdColonyAds", null, typeof(AdColonyAds)).GetComponent<AdColonyAds>();
        ac.NoAdsAvailable = Off(Obj("NoAdsAvailable", ac.gameObject));
        Label("Message", ac.NoAdsAvailable, "NO VIDEO AVAILABLE");
        Obj("Prefences", null, typeof(Prefences), typeof(DND));
        Obj("jsonCalls", null, typeof(jsonCalls), typeof(DND));
        // The AudioSource and DND are already on the object when MusicPlayer is added, and both
        // clips are assigned only after it is added.
        var music = Obj("MusicPlayer", null, typeof(AudioSource), typeof(DND)).AddComponent<MusicPlayer>();
        music.MenuBg = Sound("menu_music", 60f);
        music.GamePlayBg = Sound("gameplay_music", 90f);
    }

    // ---- "MenuScene": ManageScenesinMenu's screens ----
    static void Menu()
    {
        // The data holders AwakesAndLoads, AllTeamData, MatchMakingData, AllDifficultyMode and
        // AllModeData are root objects, created ahead of any menu screen.
        Obj("AwakesAndLoads", null, typeof(AwakesAndLoads));
        // Each of the five arrays has one entry per TeamKeys key, so index 0 is DEL in every one
        // of them.
        var atd = Obj("AllTeamData", null, typeof(AllTeamData)).GetComponent<AllTeamData>();
        atd.teamFlags = Textures<Texture2D>("flag_your");
        atd.teamFlags1 = Textures<Texture2D>("flag_opp");
        atd.scoreTeamFlags = Textures<Texture2D>("flag_small");
        atd.batsman = Textures<Texture>("kit_batsman");
        atd.bowler = Textures<Texture>("kit_bowler");
        Obj("MatchMakingData", null, typeof(MatchMakingData));
        var adm = Obj("AllDifficultyMode", null, typeof(AllDifficultyMode)).GetComponent<AllDifficultyMode>();
        // Timing error (distance from the ideal shot point) to shot strength; below 0 the bat misses.
        adm.easyCurve = new AnimationCurve(new Keyframe(0, 5), new Keyframe(1.5f, 2.5f), new Keyframe(3f, 0),
            new Keyframe(5, -4));
        // The curve reaches zero at an error of 2, against 3 for easy, so the same timing error
        // gives a weaker shot. For example, an error of 1.5 yields 2.5 on easy but only 1 here.
        adm.mediumCurve = new AnimationCurve(new Keyframe(0, 4), new Keyframe(1f, 2f), new Keyframe(2f, 0),
            new Keyframe(4, -4));
        // The zero point moves in to 1.2 here, so an error of 1.5, which still scores 2.5 on easy,
        // is already past the miss point on hard.
        adm.hardCurve = new AnimationCurve(new Keyframe(0, 3.5f), new Keyframe(0.6f, 1.5f), new Keyframe(1.2f, 0),
            new Keyframe(3, -4));
        Obj("AllModeData", null, typeof(AllModeData));

        var root = Obj("MenuRoot", null);
        // ManageScenesinMenu sits on the always-active root; each screen below is handed to it
        // through one of its scene fields.
        var msm = root.AddComponent<ManageScenesinMenu>();
        // its flag closes the menu once the match scene is loaded over it
        Obj("JumpToMatch", root, typeof(JumptoMatch));
        // not tagged MainCamera: the match's camera is the main one
        var cam = Obj("MenuCamera", root, typeof(Camera));

        // main menu
        var main = Obj("MainMenu", root);
        // The main menu is the only screen that is not switched off with Off, so the menu opens on
        // it.
        msm.scene1_mainmenu = main;
        // ManageLockedItems lives on the main menu and supplies the callbacks for the mode buttons
        // and the quit dialog.
        var mli = main.AddComponent<ManageLockedItems>();
        Label("Title", main, "CRICKET");
        // Quick Match reacts twice: through the OnClickQuickMatch receiver component and through
        // mli.onClickQuickMatch in the UIButton list.
        Button("QuickMatchButton", main, "QUICK MATCH", new[] { typeof(OnClickQuickMatch) }, mli.onClickQuickMatch);
        // T20 and One Day each come as an unlocked and a locked button, and ManageLockedItems gets
        // both of each pair. The locked variants also carry the Onclickstore receiver.
        mli.unlock_t20 = Button("T20Button", main, "T20", new[] { typeof(OnclickT20) }, mli.onclickT20);
        mli.locked_t20 = Button("T20LockedButton", main, "T20 (LOCKED)", new[] { typeof(Onclickstore) },
            mli.onclickT20Locked);
        mli.unlock_odi = Button("ODIButton", main, "ONE DAY", new[] { typeof(OnClickOneDayInternational) },
            mli.onClickOneDayInternational);
        mli.locked_odi = Button("ODILockedButton", main, "ONE DAY (LOCKED)", new[] { typeof(Onclickstore) },
            mli.onClickOneDayInternationalLocked);
        // The caption is read from AllModeData.ipl.name at the moment the scene is built.
        Button("IPLButton", main, AllModeData.ipl.name, new[] { typeof(OnClickIPL) }, mli.onclickIpl);
        // These four buttons have receivers but no callbacks, so no UIButton is added to them.
        Button("SettingsButton", main, "SETTINGS", new[] { typeof(OnClickSetting) });
        Button("StoreButton", main, "STORE", new[] { typeof(Onclickstore) });
        Button("MoreGamesButton", main, "MORE GAMES", new[] { typeof(OnClickMore) });
        Button("RemoveAdsButton", main, "REMOVE ADS", new[] { typeof(OnClickNoAds) });
        // GuiTex creates the icon with the "sound_on" texture. That same texture is then stored as
        // soundOnTexture, and "sound_off" is a separate placeholder.
        msm.soundTexture = GuiTex("SoundIcon", main, "sound_on", 0.93f, 0.9f, 64, 64);
        msm.soundTexture.gameObject.AddComponent<OnClickSound>();
        msm.soundOnTexture = msm.soundTexture.texture;
        msm.soundOffTexture = Tex("sound_off");
        // The quit dialog is a child of the main menu that starts inactive. Its Yes and No buttons
        // call quitGame and onReturnButtonPressed.
        mli.quitDialog = Off(Obj("QuitDialog", main));
        Label("Question", mli.quitDialog, "DO YOU WANT TO QUIT?");
        Button("QuitYesButton", mli.quitDialog, "YES", mli.quitGame);
        Button("QuitNoButton", mli.quitDialog, "NO", mli.onReturnButtonPressed);
        // A uGUI-free NGUI banner: its UISprite uses the "more_apps_frame" sprite, and MoreApp and
        // MouseClickEvent sit on the same object.
        var banner = Obj("MoreAppsBanner", main, typeof(UISprite));
        banner.GetComponent<UISprite>().spriteName = "more_apps_frame";
        var more = banner.AddComponent<MoreApp>();
        banner.AddComponent<MouseClickEvent>();
        more.androidID = "YOUR_ANDROID_APP_ID";
        // The WP id is the same string as the Android id.
        more.WPID = more.androidID;
        more.OverICON = Spr("more_apps_icon");
        // MoreApp's InternalPart is a child holding a UITexture and an onclickcross component.
        more.InternalPart = Obj("MoreAppsImage", banner, typeof(UITexture), typeof(onclickcross));

        // gift screen: GiftManager stays on an always-active object, its panel is a screen
        var gift = Obj("GiftManager", root).AddComponent<GiftManager>();
        // GiftManager gets a reference to the main menu as well as its own panel.
        gift.MainMenu = main;
        // A uGUI button placed inside the NGUI main menu, wired straight to gift.OnGiftClick.
        UButton("GiftButton", main, "FREE COINS", gift.OnGiftClick);
        // The gift panel starts inactive. The login and logout buttons are stored on GiftManager,
        // while the other four are only wired to its methods.
        gift.giftPanel = Off(Obj("GiftScreen", root, typeof(RectTransform)));
        UText("Title", gift.giftPanel, "EARN FREE COINS");
        gift.login = UButton("FacebookLoginButton", gift.giftPanel, "LOGIN WITH FACEBOOK", gift.FBLogin);
        gift.logout = UButton("FacebookLogoutButton", gift.giftPanel, "LOGOUT", gift.OnFBLogout);
        UButton("ShareButton", gift.giftPanel, "SHARE", gift.OnFBShare);
        UButton("InviteButton", gift.giftPanel, "INVITE FRIENDS", gift.OnFrndInvite);
        UButton("WatchVideoButton", gift.giftPanel, "WATCH VIDEO", gift.OnWatchVideoClick);
        UButton("GiftBackButton", gift.giftPanel, "BACK", gift.OnGiftBack);
        // The reward notification is not deactivated. GiftManager reaches it through its Animator
        // and an initially empty text.
        var note = Obj("RewardNotification", root, typeof(RectTransform), typeof(Animator));
        gift.RewardNotificationPanel = note.GetComponent<Animator>();
        gift.notificationText = UText("NotificationText", note, "");

        // settings: every toggle, the paired icons they update
        var set = msm.scene5_Setting = Off(Obj("SettingsScreen", root));
        Label("Title", set, "SETTINGS");
        // Each on/off pair is made of two Toggle buttons that point at each other through
        // musicOffControl and musicOnControl, whatever the setting. Both halves share one icon
        // object and the same texture names.
        var mOn = Toggle<MusicONScript>(set, "MusicOnButton", "MUSIC ON");
        var mOff = Toggle<MusicOffScript>(set, "MusicOffButton", "MUSIC OFF");
        mOn.musicOffControl = mOff;
        mOff.musicOnControl = mOn;
        // Chained assignment gives both halves the same string.
        mOn.OnTexture = mOff.OnTexture = "music_on";
        mOn.OffTexture = mOff.OffTexture = "music_off";
        var musicIcon = Add<UI2DSprite>("MusicIcon", set);
        // Both music halves write to one MusicIcon sprite and hold identical on and off sprites.
        mOn.setMusicSprite = mOff.setMusicSprite = musicIcon;
        mOn.musicOnSprite = mOff.musicOnSprite = Spr("music_icon_on");
        mOn.musicOffSprite = mOff.musicOffSprite = Spr("music_icon_off");
        var vOn = Toggle<VibrationOnScript>(set, "VibrationOnButton", "VIBRATION ON");
        var vOff = Toggle<VibrationOffScript>(set, "VibrationOffButton", "VIBRATION OFF");
        vOn.musicOffControl = vOff;
        vOff.musicOnControl = vOn;
        vOn.OnTexture = vOff.OnTexture = "vibration_on";
        vOn.OffTexture = vOff.OffTexture = "vibration_off";
        var vibIcon = Add<UI2DSprite>("VibrationIcon", set);
        vOn.setMusicSprite = vOff.setMusicSprite = vibIcon;
        vOn.musicOnSprite = vOff.musicOffSprite = Spr("vibration_icon_on");
        // the off half maps them the other way round
        vOn.musicOffSprite = vOff.musicOnSprite = Spr("vibration_icon_off");
        var aOn = Toggle<AssistOnScript>(set, "AssistOnButton", "MOVEMENT ASSIST ON");
        var aOff = Toggle<AssistOffScript>(set, "AssistOffButton", "MOVEMENT ASSIST OFF");
        aOn.musicOffControl = aOff;
        aOff.musicOnControl = aOn;
        aOn.OnTexture = aOff.OnTexture = "assist_on";
        aOn.OffTexture = aOff.OffTexture = "assist_off";
        var asIcon = Add<UI2DSprite>("AssistIcon", set);
        aOn.setMusicSprite = aOff.setMusicSprite = asIcon;
        aOn.musicOnSprite = aOff.musicOffSprite = Spr("assist_icon_on");
        aOn.musicOffSprite = aOff.musicOnSprite = Spr("assist_icon_off");   // likewise
        // Swipe and touch form a pair too: each points at the other, and both draw on one
        // ControlIcon.
        var sw = Toggle<OnCheckSwipe>(set, "SwipeButton", "SWIPE");
        var tc = Toggle<OncheckTouch>(set, "TouchButton", "TOUCH");
        sw.touchControl = tc;
        tc.swipeControl = sw;
        sw.swipeOnSpriteName = "swipe_on";
        sw.swipeOffSpriteName = "swipe_off";
        tc.touchOnSpriteName = "touch_on";
        tc.touchOffSpriteName = "touch_off";
        sw.setSwipeSprite = tc.setTouchSprite = Add<UI2DSprite>("ControlIcon", set);
        // Swipe's on sprite is touch's off sprite, and the reverse on the next line, so the shared
        // icon shows the same picture for either state of the pair.
        sw.swipeOnSprite = tc.touchOffSprite = Spr("control_icon_swipe");
        sw.swipeOffSprite = tc.touchOnSprite = Spr("control_icon_touch");
        // The single music toggle reuses the music pair's icon object and its sprites, which it
        // receives through setMucisSprite, spelled as the field is named.
        var mt = Toggle<MusicToggleBtn>(set, "MusicToggleButton", "MUSIC");
        mt.OnTexture = "music_on";
        mt.OffTexture = "music_off";
        mt.setMucisSprite = musicIcon;
        mt.musicOnSprite = mOn.musicOnSprite;
        mt.musicOffSprite = mOn.musicOffSprite;
        // The vibration toggle receives only texture names and no icon.
        var vt = Toggle<VibrationToggle>(set, "VibrationToggleButton", "VIBRATION");
        vt.OnTexture = "vibration_on";
        vt.OffTexture = "vibration_off";
        Button("SettingsBackButton", set, "BACK", new[] { typeof(OnClickBack_Setting) });

        // team selection: sixteen flag slots, the arrows of both sides
        var ts = msm.scene_countrySelection = mli.countrySelectionScreen = Off(Obj("TeamSelectionScreen", root));
        var cs = ts.AddComponent<CountrySelection>();
        cs.countrySelectionScreen = ts;
        Label("Title", ts, "SELECT TEAMS");
        // Flag slots start with no texture, since Picture with a null name leaves mainTexture
        // empty.
        GameObject Flag(string n) => Picture(n, ts, null);
        // Eight slots for your team and eight for the opponent, numbered 0 to 7 to match the eight
        // TeamKeys.
        cs.yourteam = Flag("YourFlag0");
        cs.yourteam1 = Flag("YourFlag1");
        cs.yourteam2 = Flag("YourFlag2");
        cs.yourteam3 = Flag("YourFlag3");
        cs.yourteam4 = Flag("YourFlag4");
        cs.yourteam5 = Flag("YourFlag5");
        cs.yourteam6 = Flag("YourFlag6");
        cs.yourteam7 = Flag("YourFlag7");
        cs.opponentteam = Flag("OpponentFlag0");
        cs.opponentteam1 = Flag("OpponentFlag1");
        cs.opponentteam2 = Flag("OpponentFlag2");
        cs.opponentteam3 = Flag("OpponentFlag3");
        cs.opponentteam4 = Flag("OpponentFlag4");
        cs.opponentteam5 = Flag("OpponentFlag5");
        cs.opponentteam6 = Flag("OpponentFlag6");
        cs.opponentteam7 = Flag("OpponentFlag7");
        // The arrows work only through their p1L, p1R, p2L and p2R receivers. Next calls
        // CountrySelection directly, and Back uses the OnClickBack_TeamSel receiver.
        Button("YourTeamLeftButton", ts, "<", new[] { typeof(p1L) });
        Button("YourTeamRightButton", ts, ">", new[] { typeof(p1R) });
        Button("OpponentTeamLeftButton", ts, "<", new[] { typeof(p2L) });
        Button("OpponentTeamRightButton", ts, ">", new[] { typeof(p2R) });
        Button("TeamNextButton", ts, "NEXT", cs.NextScreenGameSettings);
        Button("TeamBackButton", ts, "BACK", new[] { typeof(OnClickBack_TeamSel) });
        var strip = Obj("FlagStrip", ts, typeof(RectTransform));
        var tsel = strip.AddComponent<TeamSelection>();
        // The array has seven entries, and only entry 0 is given a TeamFlag here.
        tsel.teamFlags = new TeamFlag[7];
        tsel.teamFlags[0] = Obj("TeamFlag", strip, typeof(RectTransform)).AddComponent<TeamFlag>();

        // game settings: overs, difficulty, mode
        var gs = msm.scene6_matchSettings = cs.gameSettingsScreen = Off(Obj("GameSettingsScreen", root));
        Label("Title", gs, "GAME SETTINGS");
        var osp = gs.AddComponent<OverSelectionPanel>();
        // Overs, difficulty and mode each pair an empty label with left and right buttons calling
        // that component's OnClickLeft and OnClickRight.
        osp.overNos = Label("OversLabel", gs, "");
        Button("OversLeftButton", gs, "<", osp.OnClickLeft);
        Button("OversRightButton", gs, ">", osp.OnClickRight);
        var dsp = gs.AddComponent<DifficultySelection>();
        dsp.difficultyName = Label("DifficultyLabel", gs, "");
        // Three difficulty indices, 0, 1 and 2.
        dsp.allowedDifficulties = new[] { 0, 1, 2 };
        Button("DifficultyLeftButton", gs, "<", dsp.OnClickLeft);
        Button("DifficultyRightButton", gs, ">", dsp.OnClickRight);
        var gms = gs.AddComponent<GameModeSelection>();
        gms.modeName = Label("GameModeLabel", gs, "");
        Button("GameModeLeftButton", gs, "<", gms.OnClickLeft);
        Button("GameModeRightButton", gs, ">", gms.OnClickRight);
        // OnClickGTCS is told to deactivate this screen through rootToInActivate.
        var gtcs = Button("GoToTossButton", gs, "NEXT", new[] { typeof(OnClickGTCS) });
        gtcs.GetComponent<OnClickGTCS>().rootToInActivate = gs;
        // Back here reuses the team-selection receiver.
        Button("GameSettingsBackButton", gs, "BACK", new[] { typeof(OnClickBack_TeamSel) });

        // The store screen is an empty inactive object; the store itself is the separate
        // "inAppStore 1" scene.
        msm.scene11_store = Off(Obj("StoreScreen", root));

        // toss: coin, won/lost images, bat/bowl choice, the overs arrows
        var toss = msm.scene8_Toss = Off(Obj("TossScreen", root));
        // TossScene and Toss_Controller share the toss screen. TossScene handles the overs and the
        // bat/bowl choice, and the controller holds the result images and the two buttons.
        var tsc = toss.AddComponent<TossScene>();
        var tcon = toss.AddComponent<Toss_Controller>();
        Label("Title", toss, "TOSS");
        tsc.overNos = Label("TossOversLabel", toss, "");
        // The overs arrows carry both a receiver component and a TossScene callback.
        Button("TossOversLeftButton", toss, "<", new[] { typeof(OversLeft) }, tsc.OnClickLeft);
        Button("TossOversRightButton", toss, ">", new[] { typeof(OversRight) }, tsc.OnClickRight);
        tcon.toss_won_image = Label("TossWonImage", toss, "YOU WON THE TOSS").gameObject;
        tcon.toss_lost_image = Label("TossLostImage", toss, "YOU LOST THE TOSS").gameObject;
        // Toss_Controller stores the buttons' Transforms and the result labels' GameObjects, not
        // the components themselves.
        tcon.batting = Button("BatButton", toss, "BAT", new[] { typeof(OnclickBatting) }, tsc.onClickBatting)
            .transform;
        tcon.bowling = Button("BowlButton", toss, "BOWL", new[] { typeof(OnClickBowling) }, tsc.onClickBowling)
            .transform;
        var coin = Obj("TossCoin", toss, typeof(UISprite), typeof(Animation));
        coin.GetComponent<UISprite>().spriteName = "coin";
        var coinAnim = coin.GetComponent<Animation>();
        // The clip is registered under the name "CoinToss" and then made the default clip, so
        // playing the Animation without a name plays it.
        coinAnim.AddClip(Clip("CoinToss", 1.5f), "CoinToss");
        coinAnim.clip = coinAnim.GetClip("CoinToss");
        var tan = coin.AddComponent<Toss_Animation>();
        tan.TossRoot = toss;
        tan.Toss = coin.transform;
        // Toss_Animation gets the menu camera, which is not tagged MainCamera.
        tan.MainCamera = cam;

        // stadium: passed straight through by the game-settings Next; its own Next goes to the toss
        var st = msm.scene7_StadiumSelection = Off(Obj("StadiumScreen", root));
        Label("Title", st, "SELECT STADIUM");
        // Stadium i shows the texture "stadium"+i, for i from 1 to 4.
        GameObject Stadium(int i) => Picture("Stadium" + i, st, "stadium" + i);
        var s1 = Stadium(1);
        var s2 = Stadium(2);
        var s3 = Stadium(3);
        var s4 = Stadium(4);
        // The left and right components each receive the same four stadium objects.
        var sl = Button("StadiumLeftButton", st, "<", new[] { typeof(StadiumSL) }).GetComponent<StadiumSL>();
        var sr = Button("StadiumRightButton", st, ">", new[] { typeof(StadiumSR) }).GetComponent<StadiumSR>();
        sl.stadium1 = sr.stadium1 = s1;
        sl.stadium2 = sr.stadium2 = s2;
        sl.stadium3 = sr.stadium3 = s3;
        sl.stadium4 = sr.stadium4 = s4;
        // The toss screen's coin Animation must already exist, so the toss screen is built before
        // this one.
        Button("StadiumNextButton", st, "NEXT", new[] { typeof(GoToToss_Screen) })
            .GetComponent<GoToToss_Screen>().TossAnimation = coinAnim;

        // squad sheets shown after the toss; showing one loads the match over the menu
        var bat = tsc.showBattingTeamSquardSheet = msm.scene9_ShowBattingTeamSquad
            = Off(Obj("BattingSquadSheet", root));
        var bts = bat.AddComponent<BattingTeamSheet>();
        bts.playerNames = Label("PlayerNames", bat, "");
        bts.status = Label("Status", bat, "");
        bts.runs = Label("Runs", bat, "");
        // FinalTeamSheet writes to the very same three labels as BattingTeamSheet and adds only
        // FinalScore.
        var fts = bat.AddComponent<FinalTeamSheet>();
        fts.playerNames = bts.playerNames;
        fts.status = bts.status;
        fts.runs = bts.runs;
        fts.FinalScore = Label("FinalScore", bat, "");
        // The bowling sheet carries a UIPanel, and BowlingTeamSheet stores the GameObject itself
        // as uIPanel.
        var bowl = tsc.showBowlingTeamSquardSheet = msm.scene10_ShowBowlingTeamSquad
            = Off(Obj("BowlingSquadSheet", root, typeof(UIPanel)));
        var bws = bowl.AddComponent<BowlingTeamSheet>();
        bws.uIPanel = bowl;
        bws.windowBorder = Obj("WindowBorder", bowl, typeof(UISprite));
        bws.playerNames = Label("PlayerNames", bowl, "");
        bws.overBowled = Label("OversBowled", bowl, "");
        bws.Wickets = Label("Wickets", bowl, "");
        // Row layout values: a spacing of -40 and a position delta of (0, 200).
        bws.buttonSpacing = -40;
        bws.buttonPositionDelta = new Vector2(0, 200);
        // The player-row template lives under an inactive holder, so the template itself never
        // shows. BowlingTeamSheet receives it as btn1.
        var prefabs = Off(Obj("Prefabs", root));
        var row = Obj("PlayerButton", prefabs, typeof(UISprite), typeof(UIButton));
        // TeamSheetItem holds the row's own UIButton, four column labels and a glow sprite.
        var item = row.AddComponent<TeamSheetItem>();
        item.thisButton = row.GetComponent<UIButton>();
        item.firstColumn = Label("Name", row, "");
        item.SecondColumn = Label("Overs", row, "");
        item.ThirdColumn = Label("Runs", row, "");
        item.FourthColumn = Label("Wickets", row, "");
        item.GlowLine = Add<UISprite>("GlowLine", row);
        bws.btn1 = row;
    }

    /// <summary>
    /// Builds a button whose only receiver is T and which has no callbacks, so no UIButton, then
    /// returns the T component.
    /// </summary>
    static T Toggle<T>(GameObject parent, string name, string caption) where T : Component =>
        Button(name, parent, caption, new[] { typeof(T) }).GetComponent<T>();

    // ---- "inAppStore 1" ----
    static void Store()
    {
        // The store scene's camera is not tagged MainCamera.
        Obj("StoreCamera", null, typeof(Camera));
        var root = Obj("Store", null, typeof(RectTransform));
        // Store sits on the uGUI root, and every uGUI button below calls one of its methods.
        var s = root.AddComponent<Store>();
        UText("Title", root, "STORE");
        // The coin count starts as the text "0".
        s.CoinsText = UText("CoinsText", root, "0");
        s.Shots = UButton("ShotsTab", root, "SHOTS", s.OnSHotsClick);
        s.Coins = UButton("CoinsTab", root, "COINS", s.OnCoinsClick);
        s.ShotPanel = Obj("ShotPanel", root, typeof(RectTransform));
        // Captions state pack sizes and prices, e.g. five helicopter shots for 50 coins, or two of
        // each of the four shots for 90.
        UButton("BuyHelicopterButton", s.ShotPanel, "5 HELICOPTER SHOTS - 50 COINS", s.OnBuyHeli);
        UButton("BuyScoopButton", s.ShotPanel, "5 SCOOP SHOTS - 25 COINS", s.OnBuyScoop);
        UButton("BuyUpperCutButton", s.ShotPanel, "5 UPPER CUTS - 50 COINS", s.OnBuyUpper);
        UButton("BuyPowerButton", s.ShotPanel, "5 POWER HITS - 100 COINS", s.OnBuyPower);
        UButton("BuyAllButton", s.ShotPanel, "2 OF EACH SHOT - 90 COINS", s.OnBuyAll);
        // The coin panel holds only a heading label.
        s.CoinPanel = Obj("CoinPanel", root, typeof(RectTransform));
        UText("CoinPacks", s.CoinPanel, "COIN PACKS");
        // The notification panel is not deactivated. Its X button calls s.OnCross.
        s.notificationPanel = Obj("NotificationPanel", root, typeof(RectTransform));
        s.NotificationText = UText("NotificationText", s.notificationPanel, "");
        UButton("NotificationCrossButton", s.notificationPanel, "X", s.OnCross);
        UButton("StoreBackButton", root, "BACK", s.OnBackClick);
        // An NGUI button placed in the uGUI store, reacting only through its OnClickBack_Store
        // receiver.
        Button("StoreHomeButton", root, "HOME", new[] { typeof(OnClickBack_Store) });
    }

    // ---- "DailyRewardsExampleCanvas": the daily-rewards asset's own scene ----
    static void DailyRewards()
    {
        Obj("DailyRewardsCamera", null, typeof(Camera));
        // The canvas is the asset's DailyRewardsCanvas component on a RectTransform object, given
        // by its full namespace.
        Obj("DailyRewardsCanvas", null, typeof(RectTransform),
            typeof(com.niobiumstudios.dailyrewards.DailyRewardsCanvas));
    }

    // ---- SDK demo scenes, opened by naming them on the command line ----
    static void Facebook()
    {
        // Each demo scene builds its own tagged main camera.
        Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        var root = Obj("FacebookExampleMenus", null);
        // Each example type is looked up by full name in the assembly that defines FacebookManager
        // and added to a child of the same name. With throwOnError set to true, a missing type
        // throws a TypeLoadException.
        foreach (var n in new[] { "AccessTokenMenu", "AppEvents", "AppLinks" })
            Obj(n, root).AddComponent(typeof(FacebookManager).Assembly.GetType("Facebook.Unity.Example." + n, true));
    }

    static void LeanTweenExamples()
    {
        var cam = Obj("Main Camera", null, typeof(Camera));
        cam.tag = "MainCamera";
        // The camera sits 6 up and 12 back and looks at the origin.
        cam.transform.position = new Vector3(0, 6, -12);
        cam.transform.LookAt(Vector3.zero);
        // The shake curve runs over one period from 0 to 1 to 0 to -1 and back to 0, across t from
        // 0 to 1.
        cam.AddComponent<ExampleCameraShake>().shakeCurve = new AnimationCurve(new Keyframe(0, 0),
            new Keyframe(0.25f, 1), new Keyframe(0.5f, 0), new Keyframe(0.75f, -1), new Keyframe(1, 0));
        var ground = Obj("Ground", null, typeof(BoxCollider));
        // The ground is a 40×1×40 box centred at y = -0.5, so its top face is at y = 0.
        ground.GetComponent<BoxCollider>().size = new Vector3(40, 1, 40);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        for (int i = 0; i < 5; i++)
        {
            var l = Obj("Listener" + (i + 1), null, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody));
            // x = -4 + 2i gives -4, -2, 0, 2 and 4. i % 2 * 2 alternates z between 0 and 2, and y
            // = 0.5 rests a unit box on the ground.
            l.transform.position = new Vector3(-4 + 2 * i, 0.5f, i % 2 * 2);
            // The colour shifts from (0, 0.5, 1) at i = 0 to (0.8, 0.5, 0.2) at i = 4.
            // Renderer.material gives each listener its own material instance.
            l.GetComponent<Renderer>().material.color = new Color(0.2f * i, 0.5f, 1f - 0.2f * i);
            l.AddComponent<EventListenersScatteredCS>();
        }
        // The sphere has a collider but no Rigidbody, at (0, 1, 4).
        var ball = Obj("Sphere1", null, typeof(MeshRenderer), typeof(SphereCollider));
        ball.transform.position = new Vector3(0, 1, 4);
        Obj("ExampleRigidbody", null, typeof(ExampleRigidbodyCS));
    }

    static void Tapjoy()
    {
        Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        var canvas = Obj("TapjoyDemoCanvas", null, typeof(RectTransform), typeof(DemoOperations));
        // CampaignOperations sits beside DemoOperations on the canvas and gets a status text and
        // the offerwall button.
        var co = canvas.AddComponent<CampaignOperations>();
        co.AutoCacheStatus = UText("AutoCacheStatus", canvas, "");
        // The button is built with a null call, so it has no listener of its own here; only its
        // Button component is stored.
        co.DemoOfferwallButton = UButton("DemoOfferwallButton", canvas, "SHOW OFFERWALL", null).GetComponent<Button>();
    }
}
