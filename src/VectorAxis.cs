/*
 * Static helpers that read, assign or add to one component of a Vector2 or Vector3, chosen by an
 * Axis value. SetValue and AdjustValue take the vector by ref, so the caller's variable itself
 * changes. A property such as transform.position cannot be passed by ref, so callers copy it into
 * a local, change it and write it back.
 */
using UnityEngine;

public class VectorAxis   {
     
    /// <summary>
	/// Axis name= X,Y,Z
	/// </summary>
    public enum Axis
    {
        X,
        Y,
        Z
    }

    #region Vector2 Action

    public static float GetValue(Vector2 vector, Axis axis)
    {
        switch (axis)
        {
            case Axis.X:
                return vector.x;
            case Axis.Y:
                return vector.y;
            // Axis.Z has no Vector2 component, so it lands here: an error is logged and 0 is
            // returned, which a caller cannot tell apart from a real zero.
            default:
                Debug.LogError("Error Axis :" + axis);
                return 0;
        }
    }

    public static void SetValue(ref Vector2 vector, Axis axis, float value)
    {
        switch (axis)
        {
            case Axis.X:
                vector.x = value;
                break;
            case Axis.Y:
                vector.y = value;
                break;
            // Z on a Vector2 logs an error and leaves the vector unchanged.
            default:
                Debug.LogError("Error Axis :" + axis);
                break;
        }
    }
    /// <summary>
    /// Adds to the chosen component rather than replacing it; for example, x 3 with value -1.5
    /// gives x 1.5.
    /// </summary>
    public static void  AdjustValue(ref Vector2 vector, Axis axis, float value)
    {
        switch (axis)
        {
            case Axis.X:
                vector.x += value;
                break;
            case Axis.Y:
                vector.y += value;
                break;
            default:
                Debug.LogError("Error Axis :" + axis);
                break;
        }
    }
    #endregion

    

    #region Vector3 Action

    public static float GetValue(Vector3 vector, Axis axis)
    {
        switch (axis)
        {
            case Axis.X:
                return vector.x;
            case Axis.Y:
                return vector.y;
            case Axis.Z:
                return vector.z;
            // X, Y and Z all have cases, so this branch is reached only for an Axis value cast
            // from an integer outside the enum.
            default:
                Debug.LogError("Error Axis :" + axis);
                return 0;
        }
    }

    public static void SetValue(ref Vector3 vector, Axis axis, float value)
    {
        switch (axis)
        {
            case Axis.X:
                vector.x = value;
                break;
            case Axis.Y:
                vector.y = value;
                break;
            case Axis.Z:
                vector.z = value;
                break;
            default:
                Debug.LogError("Error Axis :" + axis);
                break;
        }
    }
    public static void AdjustValue(ref Vector3 vector, Axis axis, float value)
    {
        switch (axis)
        {
            case Axis.X:
                vector.x += value;
                break;
            case Axis.Y:
                vector.y += value;
                break;
            case Axis.Z:
                vector.z += value;
                break;
            default:
                Debug.LogError("Error Axis :" + axis);
                break;
        }
    }
    #endregion

   
    
}
