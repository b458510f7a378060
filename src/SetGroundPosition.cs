using UnityEngine;

/// <summary>
/// Finds the ground under a point by a downward ray on the ground layers.
/// </summary>
public class SetGroundPosition : MonoBehaviour
{
    public enum GroundPositionType
    {
        Up,
        Down,
        Both
    }

    /// <summary>
    /// Up looks only within offset above the point, Down only below it, Both from offset above down
    /// to any depth. Without ground the point comes back unchanged.
    /// </summary>
    public static Vector3 GetGroundPosition(Vector3 sourcePosition, float offset, LayerMask groundLayer, GroundPositionType type)
    {
        Vector3 origin = type == GroundPositionType.Down ? sourcePosition : sourcePosition + Vector3.up * offset;
        float distance = type == GroundPositionType.Up ? offset : Mathf.Infinity;
        RaycastHit hit;
        if (Physics.Raycast(origin, Vector3.down, out hit, distance, groundLayer))
        {
            return hit.point;
        }
        return sourcePosition;
    }
}
