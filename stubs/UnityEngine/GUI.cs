// Stand-in for the Unity engine (UnityEngine.GUILayout, GUISkin): immediate-mode GUI, headless: nothing drawn, nothing clicked.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text) => false;
    }

    public class GUISkin : Object { }
}
