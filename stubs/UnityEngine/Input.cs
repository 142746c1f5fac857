// Stand-in for the Unity engine (UnityEngine.Input/KeyCode/Touch/TouchPhase): input fed by the host or a test.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Only some of Unity's key codes are defined here.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, End = 279,
        Menu = 319, LeftShift = 304, RightShift = 303, LeftControl = 306, RightControl = 305,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    // Feed: set mousePosition, SetMouseButton, SetKey, SetTouches between frames; a change counts as Down/Up
    // during the next Frame(). Touches stay until replaced; after a frame Began/Moved become Stationary and
    // Ended/Canceled ones are dropped.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), downNext = new HashSet<KeyCode>(),
            upNext = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Touch[] touchesNow = new Touch[0], touchesNext;

        /// <summary>
        /// Settable here; in Unity mousePosition is read-only and comes from the device.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static void SetMouseButton(int button, bool isDown) => SetKey(KeyCode.Mouse0 + button, isDown);
        public static void SetKey(KeyCode k, bool isDown)
        {
            if (isDown == held.Contains(k))
                return;
            if (isDown)
            {
                held.Add(k);
                downNext.Add(k);
            }
            else
            {
                held.Remove(k);
                upNext.Add(k);
            }
        }
        public static void SetTouches(params Touch[] touches) => touchesNext = touches ?? new Touch[0];

        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static bool GetMouseButton(int b) => held.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => down.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => up.Contains(KeyCode.Mouse0 + b);
        public static Touch[] touches => touchesNow.ToArray();
        public static int touchCount => touchesNow.Length;

        /// <summary>
        /// Unlike Unity, which moves input on by itself, key and touch changes reach the Get
        /// methods only when BeginFrame runs, and GetKeyDown and GetKeyUp keep them until EndFrame.
        /// </summary>
        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(downNext);
            up = new HashSet<KeyCode>(upNext);
            downNext.Clear();
            upNext.Clear();
            if (touchesNext != null)
            {
                touchesNow = touchesNext;
                touchesNext = null;
            }
        }
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            touchesNow = touchesNow.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t =>
                {
                    t.phase = TouchPhase.Stationary;
                    t.deltaPosition = Vector2.zero;
                    return t;
                })
                .ToArray();
        }
        internal static void Reset()
        {
            held.Clear();
            downNext.Clear();
            upNext.Clear();
            down.Clear();
            up.Clear();
            touchesNow = new Touch[0];
            touchesNext = null;
            mousePosition = Vector3.zero;
        }
    }
}
