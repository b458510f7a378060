/*
 * Moves a wheel mesh to match its WheelCollider every frame: either the full world pose, or, with
 * onlyTrackSteer, just a local yaw equal to steerAngle.
 */
using UnityEngine;

public class WheelFollow : MonoBehaviour
{
    public WheelCollider wheel;
    public bool onlyTrackSteer;
    
    Vector3 pos;
    Quaternion rot;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (onlyTrackSteer)
        {
            transform.localEulerAngles = Vector3.up * wheel.steerAngle;
        }
        else
        {
            wheel.GetWorldPose(out pos, out rot);
            transform.position = pos;
            transform.rotation = rot;
        }
    }
}
