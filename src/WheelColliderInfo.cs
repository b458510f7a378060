/*
 * Copies the steer angle, motor torque and brake torque of the WheelCollider on the same object
 * into public fields every frame for inspection.
 */
using UnityEngine;

public class WheelColliderInfo : MonoBehaviour {

    public float steerAngle;
    public float motorTorque;
    public float brakeTorque;
    public WheelCollider wheel;
    void Start()
    {
        wheel = gameObject.GetComponent<WheelCollider>();
    }


    void Update()
    {
        steerAngle = wheel.steerAngle;
        motorTorque = wheel.motorTorque;
        brakeTorque = wheel.brakeTorque;
    
    }
}
