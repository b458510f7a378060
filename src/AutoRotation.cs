/*
 * Spins this object's local rotation around one axis at autoRotationSpeed degrees per second,
 * optionally bouncing between two limits. The shown rotation eases toward the target angle rather
 * than jumping to it. A "ResetCamera" notification returns it to its starting angle, and
 * ToggleCameraControl hands rotation to other code and back.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour
{

    public VectorAxis.Axis axis = VectorAxis.Axis.Y;
    public float speed = 0.5f;

    private Vector3 nowAngle;
    private Vector3 oldAngle;

    public float autoRotationSpeed = 3; //自转的速度
    public Vector3 angle = Vector3.zero;
    public Vector2 limit = new Vector2(0f, 360f);
    public bool resetRotationWithoutTween = true;
    private float scale;

    void Start()
    {
        oldAngle = angle;
        nowAngle = angle;
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
    }

    void ResetCamera(NotificationCenter.Notification note)
    {
        // Removes whole turns from the shown yaw toward zero, so 725 becomes 5 and -400 becomes
        // -40. Easing back to the start then does not spin through many turns.
        nowAngle.y -= ((int) (nowAngle.y / 360) * 360);
        angle = oldAngle;
        if (resetRotationWithoutTween)
            nowAngle = angle;
    }

    void Update()
    {
        VectorAxis.AdjustValue(ref angle, axis, autoRotationSpeed* Time.deltaTime);
        ClampAngle();
        // A Lerp factor of 5 × deltaTime makes the visible rotation trail angle instead of
        // matching it.
        nowAngle = Vector3.Lerp(nowAngle, angle, 5 * Time.deltaTime);
        transform.localEulerAngles = nowAngle;
    }

    private void ClampAngle()
    {
        // A range of 360 degrees or more means unlimited rotation, so there is no clamping or
        // bouncing.
        if (limit.y - limit.x < 360)
        {
            float value = VectorAxis.GetValue(angle, axis);
            // Reversing the speed at a bound makes the object sweep back and forth. With limits
            // 0–90, once angle passes 90 the speed turns negative and it heads back toward 0.
            if ((autoRotationSpeed < 0f && value < limit.x) || (autoRotationSpeed > 0f && value > limit.y))
            {
                autoRotationSpeed *= -1f;
            }
            value = Mathf.Clamp(value, limit.x, limit.y);
            VectorAxis.SetValue(ref angle, axis, value);
        }
    }

    public void ToggleCameraControl(bool flag)
    {
        if (flag)
        {
            // Starting from the current pose avoids a jump when rotation resumes after other code
            // has moved the object.
            angle = transform.localEulerAngles;
            ClampAngle();
            nowAngle = angle;
        }

        this.enabled = flag;
    }
}
