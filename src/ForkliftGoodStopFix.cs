/*
 * Marks a stop area: when a forklift box enters it, the snapping tween of the linked
 * ForkliftGoodPositionFix ends early, and the gizmo shows the area in the editor.
 */
using UnityEngine;

public class ForkliftGoodStopFix : MonoBehaviour
{
    public ForkliftGoodPositionFix positionFix;
    public Color AreaColor = Color.red;
    void Start()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ForkliftBox")
        {
            positionFix.KillFixTween();
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = AreaColor;
        Gizmos.DrawCube(transform.position, transform.localScale);
    }

}
