// Stand-in for Realistic Car Controller (RCCCarControllerV2): inputs, engine and speed; no wheel physics.
using CnControls;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public bool AIController;
    public bool runEngineAtAwake = true;
    public bool engineRunning;
    public float gasInput, brakeInput, steerInput, handbrakeInput;
    public float steerAngle = 40f;
    public float maxspeed = 220f;
    public float acceleration = 8f, brakeDeceleration = 15f, rollingDrag = 1f;
    public float minEngineRPM = 1000f, maxEngineRPM = 7000f;
    public float wheelbase = 2.6f;
    public float chassisHorizontalLean = 4f, chassisVerticalLean = 4f;
    public float speed;
    public float engineRPM;
    Rigidbody rigid;

    public Rigidbody Rigidbody
    {
        get
        {
            if (rigid == null) rigid = GetComponent<Rigidbody>();
            if (rigid == null) rigid = gameObject.AddComponent<Rigidbody>();
            return rigid;
        }
    }

    public float forwardSpeed => Vector3.Dot(Rigidbody.velocity, transform.forward);

    public float minTurnRadiu => wheelbase / Mathf.Sin(Mathf.Max(steerAngle, 1f) * Mathf.Deg2Rad);

    void Awake()
    {
        engineRunning = runEngineAtAwake;
    }

    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
    }

    void ReadPlayerInput(float v)
    {
        float vertical = CnInputManager.GetAxis("Vertical");
        bool braking = vertical < 0f && v > 1f;
        gasInput = braking ? 0f : vertical;
        brakeInput = braking ? -vertical : 0f;
        steerInput = CnInputManager.GetAxis("Horizontal");
        handbrakeInput = CnInputManager.GetAxis("Jump");
    }

    void FixedUpdate()
    {
        if (Rigidbody.isKinematic) return;
        float dt = Time.fixedDeltaTime;
        float v = forwardSpeed;
        if (canControl && !AIController) ReadPlayerInput(v);
        float gas = canControl && engineRunning ? Mathf.Clamp(gasInput, -1f, 1f) : 0f;
        float brake = canControl ? Mathf.Clamp01(brakeInput) + Mathf.Clamp01(handbrakeInput) : 0f;
        float decel = brake * brakeDeceleration + (gas == 0f ? rollingDrag : 0f);
        float limit = maxspeed / 3.6f;
        v = Mathf.Clamp(Mathf.MoveTowards(v + gas * acceleration * dt, 0f, decel * dt), -limit, limit);
        float steer = canControl ? Mathf.Clamp(steerInput, -1f, 1f) * steerAngle : 0f;
        transform.Rotate(0f, v / wheelbase * Mathf.Tan(steer * Mathf.Deg2Rad) * Mathf.Rad2Deg * dt, 0f);
        // Speed is set straight on the body and the position is moved by hand. There are no wheel
        // colliders, gears or engine torque as in Realistic Car Controller.
        Rigidbody.velocity = transform.forward * v;
        transform.position += Rigidbody.velocity * dt;
        speed = Rigidbody.velocity.magnitude * 3.6f;
        engineRPM = engineRunning ? Mathf.Lerp(minEngineRPM, maxEngineRPM, speed / Mathf.Max(maxspeed, 1f)) : 0f;
    }
}
