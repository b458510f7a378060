/*
 * Draws a scene-view gizmo cube in AreaColor, sized by local scale.
 */
using UnityEngine;

public class DrawArea : MonoBehaviour {

    public Color AreaColor = Color.green;

    void OnDrawGizmos()
    {
        Gizmos.color = AreaColor;
        Gizmos.DrawCube(transform.position, transform.localScale);
    }
}
