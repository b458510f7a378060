/*
 * An empty MonoBehaviour, with no fields and no Unity callbacks.
 */
using UnityEngine;

public class uteTagObject : MonoBehaviour {

}
