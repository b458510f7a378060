/*
 * Drives a car built from WheelColliders using button-style inputs. The On… methods and
 * SteeringAngle only set flags and targets. Each frame, Update turns them into motor torque on
 * capstanWheels and brake torque on allWheels. It also eases the steer angle toward its target,
 * caps the rigidbody's speed and turns the visual wheel objects to match.
 */
using UnityEngine;



public class VehicleControl : MonoBehaviour
{
    public WheelCollider[] steeringWheels;
    public WheelCollider[] capstanWheels;
    public WheelCollider[] allWheels;
    public GameObject[] wheelObjects;
 
    public float brakeTorque;
    public float normalBrakeTorque;
    public float motorTorque;
    public float maxSteeringAngle;

    public float currentAngle;

    public float targetAngle;

    public int acceleratorDir;
    public bool isAcceleratorDown;
    public float steeringAngleSpeed = 30;

    
    public bool isBrakeDown;

    /// <summary>
    /// Speed cap in world units per second, enforced in Update by rescaling the rigidbody velocity
    /// to this length.
    /// </summary>
    public float maxSpeed =60;





    public Vector3 initPosition; 
    public Quaternion initRotation;
    public Vector3 initScale; 
    void Start()
    { 
        initPosition=  transform.position;
        initRotation = transform.rotation;
        initScale =  transform.localScale;

        for (int i = 0; i <allWheels.Length; i++)
        {
            // Each wheel gets a WheelColliderInfo, which mirrors the collider's steer, motor and
            // brake values into inspector fields.
            allWheels[i].gameObject.AddComponent<WheelColliderInfo>();
        }
    }

    void Update()
    {
        GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 0, 0);

        if (isAcceleratorDown)
        {
            for (int i = 0; i < capstanWheels.Length; i++)
            {
                // acceleratorDir scales the torque: 1 drives forward, -1 in reverse, and
                // OnAcceleratorUp sets it to 0.
                capstanWheels[i].motorTorque = motorTorque * acceleratorDir;
            }
        }
        else
        {
            for (int i = 0; i < capstanWheels.Length; i++)
            {
                capstanWheels[i].motorTorque = 0;
            }
        }

        if (isBrakeDown)
        {
            for (int i = 0; i < allWheels.Length; i++)
            {
                allWheels[i].brakeTorque = brakeTorque;
            }
        }
        else
        {
            for (int i = 0; i < allWheels.Length; i++)
            {
                // Without the brake pressed, wheels still receive normalBrakeTorque rather than
                // zero.
                allWheels[i].brakeTorque = normalBrakeTorque;
            }
        }

        // The angle moves at most steeringAngleSpeed degrees per second; at 30 and 60 fps that is
        // 0.5 degrees per frame, so turning from 0 to 30 degrees takes one second.
        currentAngle =  Mathf.MoveTowards(currentAngle, targetAngle, steeringAngleSpeed * Time.deltaTime);


        for (int i = 0; i < steeringWheels.Length; i++)
        {
            steeringWheels[i].steerAngle = currentAngle;

        }


        if(GetComponent<Rigidbody>().velocity.magnitude> maxSpeed)
        {
            GetComponent<Rigidbody>().velocity= GetComponent<Rigidbody>().velocity.normalized * maxSpeed;
        }

        Vector3 tempCV3 = Vector3.zero;
        // Visual wheels are paired with allWheels by index, and the shorter array sets how many
        // are updated.
        for (int i = 0; i < allWheels.Length && i < wheelObjects.Length; i++)
        {


            //// update position and rotation
            tempCV3 = wheelObjects[i].transform.localRotation.eulerAngles;
            tempCV3.y= allWheels[i].steerAngle;
            wheelObjects[i].transform.localRotation = Quaternion.Euler(tempCV3);

            // Pitch grows by the wheel's rpm value in degrees every frame, so the spin shown
            // depends on frame rate.
            wheelObjects[i].transform.Rotate(Vector3.right *allWheels[i].rpm);
        }
    }
    

    public void OnAcceleratorDown(int dir = 1)
    {
        acceleratorDir = dir;
        isAcceleratorDown = true;
    
    }

    public void OnAcceleratorUp()
    {
        isAcceleratorDown = false;
        acceleratorDir = 0;
    }

    public void OnBrakeDown()
    {
        isBrakeDown = true;

    }

    public void OnBrakeUp()
    {
        isBrakeDown = false;
    }


    public void SteeringAngle(float value)
    {

        // For example, value 0.5 with maxSteeringAngle 30 targets 15 degrees; Update reaches it
        // gradually.
        targetAngle = value * maxSteeringAngle;
    }



    public void ResetVehicle()
    {
        // The reset reloads the whole active scene instead of moving the car back.
        Application.LoadLevel(Application.loadedLevelName);
    }


}
