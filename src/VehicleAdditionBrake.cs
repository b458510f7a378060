/*
 * Adds extra deceleration to a car driven by RCCCarControllerV2 when it moves at or above a
 * minimum speed and the driver's input opposes the motion. Each frame, CheckBrakeState reads the
 * controller's speed and inputs and the rigidbody's local velocity. When it reports the brake
 * state, the rigidbody velocity is shortened along its own direction. The static overloads let
 * other code run the same test without this component.
 */
using UnityEngine;

/// <summary>
/// 车辆附加刹车
/// </summary>
public class VehicleAdditionBrake : MonoBehaviour
{
    public RCCCarControllerV2 targetCar;
    Rigidbody targetRigidbody;
    public float currentSpeed;
    public float minApplyBrakeSpeed = 10;
    /// <summary>
    /// Deceleration in km/h per second, divided by 3.6 to get m/s per second; 20 gives about 5.56
    /// m/s lost each second.
    /// </summary>
    public float additionBrakeSpeed = 20;       // Km
    [GameDataEditor.ReadOnly]
    [SerializeField]
    Vector3 velocity = Vector3.zero;
    [SerializeField]
    [GameDataEditor.ReadOnly]
    Vector3 localVelocity = Vector3.zero;

    public bool inAdditionBrake;
    /// <summary>
    /// Unity's editor Reset fills the target from a controller on the same object.
    /// </summary>
    private void Reset()
    {
        targetCar = gameObject.GetComponent<RCCCarControllerV2>();
    }
    // Use this for initialization
    void Start()
    {
        if (targetCar != null)
        {
            targetRigidbody = targetCar.gameObject.GetComponent<Rigidbody>();
        }
        else
        {
            // Without a target car the component disables itself, so Update never runs with no
            // rigidbody.
            enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // targetRigidbody goes by ref so the check can look it up and cache it here. The state is
        // recomputed every frame, so releasing the input ends the extra braking at once.
        inAdditionBrake = CheckBrakeState(targetCar, ref targetRigidbody, ref currentSpeed, minApplyBrakeSpeed, ref localVelocity);

        velocity = targetRigidbody.velocity;

        if (inAdditionBrake)
        {
            ApplyAdditionBrake();
        }
    }

    void ApplyAdditionBrake()
    {
        velocity = targetRigidbody.velocity;

        // Worked example: speed 10 m/s, additionBrakeSpeed 20 and deltaTime 0.02 give 10 - 0.02 *
        // 5.56 ≈ 9.89 m/s, with the direction unchanged.
        Vector3 finalVelocity = velocity.normalized * (velocity.magnitude - Time.deltaTime * (additionBrakeSpeed / 3.6f));

        targetRigidbody.velocity = finalVelocity;
    }

    /// <summary>
    /// Overload for callers that do not need the local velocity; it is computed into a local and
    /// discarded.
    /// </summary>
    public static bool CheckBrakeState(RCCCarControllerV2 vehicle, ref Rigidbody vehicleRigidbody, ref float currentSpeed, float minApplyBrakeSpeed)
    {
        Vector3 localVelocity = Vector3.zero;
        return CheckBrakeState(vehicle, ref vehicleRigidbody, ref currentSpeed, minApplyBrakeSpeed, ref localVelocity);
    }

    public static bool CheckBrakeState(RCCCarControllerV2 vehicle, ref Rigidbody vehicleRigidbody, ref float currentSpeed, float minApplyBrakeSpeed, ref Vector3 localVelocity)
    {
        bool inAdditionBrake = false;

        if (vehicle != null)
        {
            // The rigidbody is passed by ref, so a lookup made here is stored in the caller's
            // variable.
            if (vehicleRigidbody == null)
            {
                vehicleRigidbody = vehicle.GetComponent<Rigidbody>();
            }
            currentSpeed = vehicle.speed;

            localVelocity = vehicleRigidbody.transform.InverseTransformVector(vehicleRigidbody.velocity);

            // Three triggers are tested in turn, and any one sets the state: handbrake above 0.1,
            // brake while moving forward (local z above 0.1), or gas while moving backward (local
            // z below -0.1). Below minApplyBrakeSpeed the result is false.
            if (currentSpeed >= minApplyBrakeSpeed)
            {
                if (!inAdditionBrake)
                {
                    if (vehicle.handbrakeInput > 0.1f)
                    {
                        inAdditionBrake = true;
                    }
                }

                if (!inAdditionBrake)
                {
                    if (localVelocity.z > 0.1f && vehicle.brakeInput > 0.1f)
                    {
                        inAdditionBrake = true;
                    }
                }

                if (!inAdditionBrake)
                {
                    if (localVelocity.z < -0.1f && vehicle.gasInput > 0.1f)
                    {
                        inAdditionBrake = true;
                    }
                }
            }
        }
        else
        {
            // With no vehicle the result is false and localVelocity is zeroed, while currentSpeed
            // and the rigidbody keep their previous values.
            localVelocity = Vector3.zero;
        }

        return inAdditionBrake;
    }
}
