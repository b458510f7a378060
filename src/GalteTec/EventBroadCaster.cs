/*
 * Provides a generic per-type singleton base for MonoBehaviours and a component that forwards its
 * trigger callbacks to another GameObject. The singleton keeps the first instance that runs Awake
 * and destroys the GameObjects of later duplicates. Instance falls back to searching the scene
 * when nothing has registered yet.
 */
using UnityEngine;
namespace GalteTec
{
    public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {

        static T m_instance;
        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // Returns null if no object of type T exists in the loaded scenes.
                    m_instance = GameObject.FindObjectOfType<T>();
                }
                return m_instance;
            }
        }


        /// <summary>
        /// Subclasses that override Awake must call base.Awake, or the instance is never registered
        /// here.
        /// </summary>
        public virtual void Awake()
        {
            if (m_instance == null)
            {
                m_instance = this as T;
            }
            else
            {
                if (this != m_instance)
                {
                    // Destroys the whole GameObject, including any other components on it.
                    GameObject.Destroy(gameObject);
                }
            }
        }
    }



    public class TriggerEventBroadcaster : MonoBehaviour
    {
        public GameObject target;

        void OnTriggerEnter(Collider collider)
        {
            if (target != null)
                target.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        }
        void OnTriggerStay(Collider collider)
        {
            if (target != null)
                target.SendMessage("OnTriggerStay", collider, SendMessageOptions.DontRequireReceiver);

        }
        void OnTriggerExit(Collider collider)
        {
            if (target != null)
                target.SendMessage("OnTriggerExit", collider, SendMessageOptions.DontRequireReceiver);
        }
    }
}
