// Stand-in for the Unity engine (UnityEngine.Time/Application/Screen/Debug/Random/Handheld and attributes).
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Time moves only through Advance: each call adds Engine.FrameTime times timeScale to game
    /// time and plain FrameTime to realtimeSinceStartup, unlike Unity's wall-clock timing. The
    /// Reset methods restore the defaults. Level loads and Quit only set requests on Engine.
    /// </summary>
    public static class Time
    {
        internal static double timeD, unscaledD;
        public static float time => (float)timeD;
        public static float realtimeSinceStartup => (float)unscaledD;
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        internal static int frameCount { get; private set; }
        internal static void Advance()
        {
            frameCount++;
            deltaTime = Engine.FrameTime * timeScale;
            timeD += deltaTime;
            unscaledD += Engine.FrameTime;
        }
        internal static void Reset()
        {
            timeD = unscaledD = 0;
            deltaTime = 0;
            timeScale = 1;
            frameCount = 0;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;
        public static string LastOpenedURL { get; private set; }
        public static void LoadLevel(int index) => Engine.RequestLoad(index, false);
        public static void LoadLevel(string name) => Engine.RequestLoad(Index(name), false);
        public static void LoadLevelAdditive(string name) => Engine.RequestLoad(Index(name), true);
        static int Index(string name)
        {
            int i = Engine.SceneIndex(name);
            if (i < 0)
                Debug.LogError("Level '" + name + "' couldn't be loaded: it is not registered.");
            return i < 0 ? int.MinValue : i;
        }
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Records and prints the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            LastOpenedURL = url;
            Console.Out.WriteLine("OpenURL: " + url);
        }
        internal static void Reset()
        {
            LastOpenedURL = null;
            platform = RuntimePlatform.Android;
            targetFrameRate = -1;
        }
    }

    public enum ScreenOrientation
    {
        Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5,
        Landscape = 3
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        /// <summary>
        /// Ignores the fullscreen flag, which Unity applies.
        /// </summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
        }
        internal static void Reset()
        {
            width = 1280;
            height = 720;
        }
    }

    public static class Debug
    {
        public static TextWriter Output { get; set; } = Console.Out;
        static void Write(string s) => Output?.WriteLine(s);
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Write("Error: " + message);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        static float value => (float)rng.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>
        /// Never returns max, unlike Unity's float Range, which includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static Vector2 insideUnitCircle
        {
            get
            {
                float a = Range(0, Mathf.PI * 2), r = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r);
            }
        }
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f), a = Range(0, Mathf.PI * 2), r = Mathf.Sqrt(1 - z * z);
                return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
            }
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only prints; Unity vibrates the device.
        /// </summary>
        public static void Vibrate()
        {
            Console.Out.WriteLine("Vibrate");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// Drops the type, so no required component is added, as Unity would add it.
        /// </summary>
        public RequireComponent(Type t) { }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menu) { }
    }
}
