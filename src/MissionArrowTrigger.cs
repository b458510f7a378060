/*
 * Holds a public show flag on an object with a trigger collider.
 */
using UnityEngine;

public class MissionArrowTrigger : MonoBehaviour {
    public bool show;
    void OnTriggerEnter(Collider other)
    {
    }

}
