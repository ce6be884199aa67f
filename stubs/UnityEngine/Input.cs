// Stand-in for the engine's input: the host sets what is held (keys, virtual buttons, mouse
// buttons, axes, touches, the mouse position) and the game reads it. "Down" is true in the
// first frame a held state is seen and "Up" in the first frame after its release: Host rolls
// the state over at the end of every frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8,
        F = 102, G,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8,
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        static HashSet<string> buttons = new HashSet<string>(), lastButtons = new HashSet<string>();
        static readonly bool[] mouse = new bool[3], lastMouse = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; set; }

        // ---- host side
        public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
        public static void SetButton(string buttonName, bool held) { if (held) buttons.Add(buttonName); else buttons.Remove(buttonName); }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetMouseButton(int button, bool held) => mouse[button] = held;
        public static void SetTouches(Touch[] touches) => touchList = touches != null ? (Touch[])touches.Clone() : new Touch[0];

        internal static void EndFrame()
        {
            lastKeys = new HashSet<KeyCode>(keys);
            lastButtons = new HashSet<string>(buttons);
            for (int i = 0; i < mouse.Length; i++) lastMouse[i] = mouse[i];
        }
        internal static void Clear()
        {
            keys.Clear(); lastKeys.Clear(); buttons.Clear(); lastButtons.Clear(); axes.Clear();
            for (int i = 0; i < mouse.Length; i++) mouse[i] = lastMouse[i] = false;
            touchList = new Touch[0];
            mousePosition = Vector3.zero;
        }

        // ---- game side
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName) && !lastButtons.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetMouseButton(int button) => mouse[button];
        public static bool GetMouseButtonDown(int button) => mouse[button] && !lastMouse[button];
        public static bool GetMouseButtonUp(int button) => !mouse[button] && lastMouse[button];
        public static int touchCount => touchList.Length;
        public static Touch[] touches => (Touch[])touchList.Clone();
    }
}
