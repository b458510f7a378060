// What each scene of SRScenes holds at its root: the game's own components that its code expects to find there.
using UnityEngine;

namespace Host
{
    public static class GameScenes
    {
        /// <summary>Registers every scene of the build with the player.</summary>
        public static void Register()
        {
            foreach (var scene in SRScenes.All) Player.RegisterScene(scene.name, scene.index, Builder(scene.name));
        }

        static System.Action Builder(string scene)
        {
            switch (scene)
            {
                case "Spalsh_CG": return SplashCg;
                default: return null;
            }
        }

        /// <summary>The first scene: the cover.</summary>
        public static void SplashCg()
        {
            new GameObject("Cover").AddComponent<Cover>();
        }
    }
}
