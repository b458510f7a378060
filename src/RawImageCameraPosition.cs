/*
 * Stores a target position, angle and camera as inspector fields; SetPosition and ReadTargetCamera
 * have empty bodies.
 */
using UnityEngine;

public class RawImageCameraPosition : MonoBehaviour
{
    public Vector3 targetPosition;
    public Vector3 targetAngle;
    public Camera _Camera;

    // Use this for initialization
    void Start()
    {

    }

    void SetPosition()
    {
    }
    [ContextMenu("ReadPosition")]
    void ReadTargetCamera()
    {
    }

}
