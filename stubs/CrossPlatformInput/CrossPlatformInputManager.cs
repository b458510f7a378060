// Stand-in for Unity Standard Assets (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager): virtual axes and buttons that the host or a test sets.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;

        public static bool GetButton(string name) => pressed.Contains(name);

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static void SetButtonDown(string name) => pressed.Add(name);

        public static void SetButtonUp(string name) => pressed.Remove(name);
    }
}
