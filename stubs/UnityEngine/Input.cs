// Stand-in for the Unity engine: Input, Touch, TouchPhase, KeyCode. Every value comes from the host through
// the public Set* methods; "down"/"up" states and ended touches last for the frame in which they were set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId, tapCount;
        public Vector2 position, deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
        public Touch(int fingerId, Vector2 position, TouchPhase phase, Vector2 deltaPosition = default)
        {
            this.fingerId = fingerId; this.position = position; this.phase = phase; this.deltaPosition = deltaPosition;
            // Delta time and tap count are fixed here, so every touch reports 1/30 of a second and
            // one tap whatever the host does, where Unity measures both.
            deltaTime = 1f / 30f; tapCount = 1;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; }
        public static string inputString { get; private set; } = "";
        public static bool multiTouchEnabled = true;
        public static bool simulateMouseWithTouches = true;

        // ---- host side ----
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetButton(string name, bool pressed) { Press("b:" + name, pressed); }
        public static void SetKey(KeyCode key, bool pressed) { Press("k:" + key, pressed); }
        public static void SetMouseButton(int button, bool pressed) { Press("m:" + button, pressed); Press("k:" + (KeyCode.Mouse0 + button), pressed); }
        public static void SetMouse(Vector3 position) { mousePosition = position; }
        public static void SetMouse(Vector3 position, int button, bool pressed) { mousePosition = position; SetMouseButton(button, pressed); }
        public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }
        /// One finger's touch in plain values, for the player's `call Input.SetTouch 0 600 300 Moved`: its delta is
        /// from where that finger was; an Ended or Canceled touch is gone after its frame.
        public static void SetTouch(int fingerId, float x, float y, TouchPhase phase)
        {
            var list = touchList.ToList();
            int i = list.FindIndex(t => t.fingerId == fingerId);
            var touch = new Touch(fingerId, new Vector2(x, y), phase, i < 0 ? Vector2.zero : new Vector2(x, y) - list[i].position);
            if (i < 0) list.Add(touch); else list[i] = touch;
            touchList = list.ToArray();
        }
        public static void SetAcceleration(Vector3 a) { acceleration = a; }
        public static void SetInputString(string s) { inputString = s ?? ""; }
        static void Press(string id, bool pressed)
        {
            if (pressed && held.Add(id)) down.Add(id);
            else if (!pressed && held.Remove(id)) up.Add(id);
        }
        /// End of each frame (engine core): one-frame states and typed text are cleared.
        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); inputString = "";
            touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled).ToArray();
        }
        /// Everything back to rest (EngineHost.Reset).
        internal static void Reset()
        {
            EndFrame(); held.Clear(); axes.Clear(); touchList = new Touch[0];
            mousePosition = acceleration = Vector3.zero;
        }

        // ---- script side ----
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        /// <summary>
        /// Axes and buttons need no setup in this stub. GetAxis and GetAxisRaw both return the
        /// value the host set, with no smoothing, and 0 for a name never set. Unity smooths GetAxis
        /// and throws for an axis or button that is not configured.
        /// </summary>
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static bool GetButton(string name) { return held.Contains("b:" + name); }
        public static bool GetButtonDown(string name) { return down.Contains("b:" + name); }
        public static bool GetButtonUp(string name) { return up.Contains("b:" + name); }
        public static bool GetKey(KeyCode key) { return held.Contains("k:" + key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains("k:" + key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains("k:" + key); }
        public static bool GetMouseButton(int button) { return held.Contains("m:" + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("m:" + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains("m:" + button); }
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
    }
}
