// The start: does the Unity player's part — registers what each scene holds, loads build index 0, runs the frame loop.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The run length in seconds comes from the first argument, parsed with the invariant
            // culture so "2.5" reads the same under any locale; with no argument it is 10.
            float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;
            int errors = 0;
            // Only messages of type Exception are counted, and this count alone decides the exit
            // code.
            Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Exception) errors++; };
            GameScenes.Register();
            SceneManager.LoadScene(0);
            // Each step adds the player's default delta time, so the loop runs about seconds
            // divided by that delta frames, or fewer if the game asks to quit.
            for (float t = 0; t < seconds && !Player.QuitRequested; t += Player.DefaultDeltaTime) Player.Step();
            Player.Quit();
            Console.WriteLine("Ran " + Time.frameCount + " frames; scenes loaded: " + SceneNames() + "; exceptions: " + errors);
            return errors == 0 ? 0 : 1;
        }

        static string SceneNames()
        {
            // Lists every scene loaded at the end of the run, in load order.
            var names = new string[SceneManager.sceneCount];
            for (int i = 0; i < names.Length; i++) names[i] = SceneManager.GetSceneAt(i).name;
            return string.Join(", ", names);
        }
    }
}
