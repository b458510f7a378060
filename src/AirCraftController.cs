using UnityEngine;
using CnControls;

/// <summary>
/// Flight model of the plane. Under control the sticks turn it (pitch, yaw, roll) and the speed
/// axis sets the throttle; the engine pushes along the nose and the wings lift with the square of
/// the forward speed. Gravity and drag are the Rigidbody's.
/// </summary>
public class AirCraftController : MonoBehaviour
{
    public bool canControl = true;
    public string pitchAxisName = "Vertical_Pitch";
    public string yawAxisName = "LeftHorizontal";
    public string rollAxisName = "Horizontal_Roll";
    public string throttleAxisName = "Vertical_Speed";
    public float maxEnginePower = 40f;
    public float throttleChangeSpeed = 0.3f;
    public Vector3 turnSpeed = new Vector3(45, 20, 90);
    public float liftFactor = 0.005f;

    public float Throttle { get; set; }
    /// <summary>
    /// Forward speed in km/h, never negative.
    /// </summary>
    public float ForwardSpeed { get; private set; }
    public float Altitude { get; private set; }

    Rigidbody rigid;

    void Awake()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (canControl)
        {
            Throttle = Mathf.Clamp01(Throttle + CnInputManager.GetAxis(throttleAxisName) * throttleChangeSpeed * Time.fixedDeltaTime);
            Vector3 input = new Vector3(CnInputManager.GetAxis(pitchAxisName), CnInputManager.GetAxis(yawAxisName), -CnInputManager.GetAxis(rollAxisName));
            transform.Rotate(Vector3.Scale(input, turnSpeed) * Time.fixedDeltaTime, Space.Self);
        }
        float forward = Mathf.Max(0, transform.InverseTransformDirection(rigid.velocity).z);
        rigid.AddForce(transform.forward * Throttle * maxEnginePower, ForceMode.Acceleration);
        rigid.AddForce(transform.up * liftFactor * forward * forward, ForceMode.Acceleration);
        ForwardSpeed = forward * 3.6f;
        Altitude = transform.position.y;
    }
}
