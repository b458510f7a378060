// The first scenes: the cover, the loading screen and the city loaded beside the others.
using UnityEngine;

namespace Host
{
    public static partial class GameScenes
    {
        /// <summary>The first scene: the cover.</summary>
        public static void SplashCg()
        {
            new GameObject("Cover").AddComponent<Cover>();
        }

        /// <summary>The loading screen.</summary>
        public static void Loading()
        {
        }

        /// <summary>The city that CityScene loads beside the other scenes.</summary>
        public static void CraneCity()
        {
        }
    }
}
