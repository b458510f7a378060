/*
 * Marks a trigger volume, drawn in the scene view as a half-transparent yellow cube.
 */
using UnityEngine;

public class CanNotHitTrigger : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 1, 0, 0.5f);
        // The cube's size comes from localScale, so the drawing ignores parent scale and rotation.
        Gizmos.DrawCube(transform.position, transform.localScale);
    }
}
