/*
 * Handles the physics, camera and UI side of one drivable vehicle. Start calls Init, which caches
 * the rigidbody and shadow projectors and falls back to the game rule's follow camera. SetFreesed
 * switches between a frozen state (kinematic, mass 1, optionally parented, shadows hidden) and
 * free physics. Both releasing and SetPosition go through WheelColliderReset, which disables the
 * wheel colliders and re-enables them 0.1 s later through Reset. Derived types can override the
 * control and camera hooks.
 */
using System;
using UnityEngine;
using CnControls;
using milaTor.Widget;

public class VehicleMachineCtrl : MonoBehaviour {
    Rigidbody _rigid;
    /// <summary>
    /// Fetched lazily on first use, separately from the public rigidbody field, which Init sets.
    /// </summary>
    public Rigidbody Rigid {
        get {
            if (_rigid == null) {
                _rigid = GetComponent<Rigidbody>();
            }
            return _rigid;
        }
    }
    public string[] cameraList;
    public SmoothFollow followCamera;
    public int nowCameraIndex = 0;
    public GameObject contrlUIPrefab;
    public new Rigidbody rigidbody;
    Projector[] projectorShadow;
    Rigidbody tempRigidbody;
    

    //speed line effect variables
    bool speedLineIsShow = false;    //indicates if the speed line has already been shown
    public float speedLineShowSpeed = 20f;
    public bool useBreakSound = true;

    public enum VehicleType
    {
        AirCraft, Truck, ForkLift, Crane, SmallCar
    }

    public VehicleType VType = VehicleType.Truck;
    /// <summary>
    /// Restored on release; if the vehicle is released without being frozen first, it gets this
    /// default.
    /// </summary>
    public float oldMass = 2000f;

    public virtual void Init()
    {
        if (followCamera == null)
        {
            followCamera = CarParkGameRule.single.followCamera;
        }
        rigidbody = GetComponent<Rigidbody>();
        projectorShadow = transform.GetComponentsInChildren<Projector>();
        
    }
    /// <summary>
    /// The base version acts only when control is granted, by applying the camera overrides; losing
    /// control does nothing here.
    /// </summary>
    public virtual void ChangeToCanControl(bool can)
    {
        
        if (can)
        {
            OverrideCamera();
        }
    }

    public void OverrideCamera()
    {
        OverrideLanvozaCamera[] changes = GetComponents<OverrideLanvozaCamera>();
        for (int i = 0; i < changes.Length; i++)
            changes[i].OverrideTargetData(followCamera);
    }

    public virtual void CameraNextChange()
    {
       
    }

    public virtual bool CanControl()
    {
        return true;
    }

    /// <summary>
    /// Swaps the near and far back-camera names in place, then re-applies the camera only if the
    /// current index points at one of them. With ["CarBack", "Top"], index 0 and isFar true, the
    /// entry becomes "CarBack_Far" and that camera is applied.
    /// </summary>
    public virtual void ChangeCameraFar(bool isFar = true)
    {
        for (int i = 0; i < cameraList.Length; i++)
        {
            if (isFar)
            {
                if (cameraList[i] == "CarBack")
                {
                    cameraList[i] = "CarBack_Far";
                }
            }
            else
            {
                if (cameraList[i] == "CarBack_Far")
                {
                    cameraList[i] = "CarBack";
                }
            }
           

        }

        if (cameraList[nowCameraIndex] == "CarBack" || cameraList[nowCameraIndex] == "CarBack_Far")
        {
            followCamera.ChangeCameraByName(cameraList[nowCameraIndex],true);
        }
    }

    public void SetFreesed(Transform parent = null, bool isFreeze = true, bool fixPosition = false) {
        if (isFreeze) {
            for (int i = 0; i < projectorShadow.Length; i++) {
                projectorShadow[i].gameObject.SetActive(false);
            }
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            rigidbody.isKinematic = true;
            // The mass is saved before being overwritten so release can restore it; a second freeze
            // finds mass 1 and keeps the mass saved by the first.
            if (rigidbody.mass != 1) oldMass = rigidbody.mass;
            rigidbody.mass = 1;
            if (parent != null) {
                transform.parent = parent;
                if (fixPosition) {
                    // Only the local rotation is zeroed; the position stays where it was when
                    // parented.
                    transform.localEulerAngles = Vector3.zero;
                    transform.localRotation = Quaternion.identity;
                }
            }
        }
        else {
            rigidbody.mass = oldMass;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            rigidbody.isKinematic = false;
            // transform.root has no parent, so this moves the vehicle to the top level of the
            // scene.
            transform.parent = transform.root.parent;

            WheelColliderReset(rigidbody);
            for (int i = 0; i < projectorShadow.Length; i++) {
                projectorShadow[i].gameObject.SetActive(true);
            }
        }
    }
    public void SetPosition(Transform _transform,Action callBack = null)
    {
        // The pose is copied while kinematic. WheelColliderReset then turns physics back on, and
        // the velocities are cleared after that.
        rigidbody.isKinematic = true;
        transform.position = _transform.position;
        transform.eulerAngles = _transform.eulerAngles;
        WheelColliderReset(rigidbody);
        rigidbody.angularVelocity = Vector3.zero;
        rigidbody.velocity = Vector3.zero;
        if (callBack!=null)
        {
            callBack();
        }

    }

    //Wheelcollider bug fixing. To make the car rest, wheelcolliders need to be disabled first. Then reneabled.
    void WheelColliderReset(Rigidbody rigidbody) {
        // Kept so that Reset, invoked by name after the delay, knows which body's wheels to
        // re-enable.
        tempRigidbody = rigidbody;
        rigidbody.isKinematic = false;
        WheelCollider[] allWheels = rigidbody.GetComponentsInChildren<WheelCollider>();
        foreach (WheelCollider wc in allWheels)
            wc.enabled = false;

        Invoke("Reset", .1f);
    }
    public void Reset() {
        WheelCollider[] allWheels = tempRigidbody.GetComponentsInChildren<WheelCollider>();
        foreach (WheelCollider wc in allWheels)
            wc.enabled = true;
    }

    void Start()
    {
        Init();
    }

    public void CheckSpeedLine () {
        // The flag makes the show and hide tweens fire only on crossing the threshold, not every
        // call.
        if (rigidbody.velocity.magnitude > speedLineShowSpeed)
        {
            if (!speedLineIsShow)
            {
                UITween.ShowTween("SpeedLine", true);
                speedLineIsShow = true;
            }
        }
        else if (speedLineIsShow)
        {
            UITween.HideTween("SpeedLine", true);
            speedLineIsShow = false;
        }
    }

    public bool InBackRuning()
    {
        // Requires both reverse input and real backward motion: local forward speed below -1, so
        // pressing back while still rolling forward does not count.
        return CnInputManager.GetAxis("Vertical") < 0 && transform.InverseTransformVector(Rigid.velocity).z < -1;
    }

    /// <summary>
    /// 检测倒车方向
    /// </summary>
    /// <returns>0正，1左,2右</returns>
    public int DetectBackFlashType()
    {
        int target = 0;
        // Input between -0.2 and 0.2 is a dead zone: -0.5 gives 1, 0.1 gives 0, 0.3 gives 2.
        float targetTmp = CnInputManager.GetAxis("Horizontal");
        if (targetTmp < -0.2f)
        {
            target = 1;
        }
        else if (targetTmp > 0.2f)
        {
            target = 2;
        }

        return target;
    }
}
