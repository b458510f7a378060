using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// Instance is the one in the scene, or a new GameObject named after T when there is none.
    /// </summary>
    public class wSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static bool HasInstance
        {
            get { return instance != null; }
        }

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }
    }
}
