// Stand-in for the Unity engine (UnityEngine.Input, KeyCode): keys, buttons and axes that the host or a test sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
    }

    public static class Input
    {
        class State { public bool held, pendingDown, pendingUp; public int setFrame, downFrame = -1, upFrame = -1; }

        static readonly Dictionary<object, State> states = new Dictionary<object, State>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetKey(KeyCode key, bool pressed) { Set(key, pressed); }
        public static void SetButton(string buttonName, bool pressed) { Set(buttonName, pressed); }

        /// <summary>
        /// Axes and buttons that were never set read as 0 or false in this stub, unlike Unity,
        /// which throws an ArgumentException for names not defined in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetKey(KeyCode key) => Get(key).held;
        public static bool GetKeyDown(KeyCode key) => Down(Get(key));
        public static bool GetKeyUp(KeyCode key) => Up(Get(key));
        public static bool GetButton(string buttonName) => Get(buttonName).held;
        public static bool GetButtonDown(string buttonName) => Down(Get(buttonName));
        public static bool GetButtonUp(string buttonName) => Up(Get(buttonName));

        static State Get(object id)
        {
            if (!states.TryGetValue(id, out var s)) states[id] = s = new State();
            return s;
        }

        static void Set(object id, bool pressed)
        {
            var s = Get(id);
            if (s.held == pressed) return;
            s.held = pressed;
            s.pendingDown = pressed;
            s.pendingUp = !pressed;
            s.setFrame = Time.frameCount;
        }

        // A press set between frames shows as "down" throughout the next frame that asks for it.
        static bool Down(State s)
        {
            Bind(s);
            return s.downFrame == Time.frameCount;
        }

        static bool Up(State s)
        {
            Bind(s);
            return s.upFrame == Time.frameCount;
        }

        static void Bind(State s)
        {
            int f = Time.frameCount;
            if (f - s.setFrame > 1) s.pendingDown = s.pendingUp = false;
            if (s.pendingDown) { s.downFrame = f; s.pendingDown = false; }
            if (s.pendingUp) { s.upFrame = f; s.pendingUp = false; }
        }
    }
}
