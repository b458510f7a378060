/*
 * Turns touch-joystick axes into an orbit angle and eases a camera toward it every frame. Update
 * adds input to the target angle, clamps pitch to 2..89 degrees, then moves nowAngle toward it,
 * and rotaCamera takes nowAngle. A "ResetCamera" notification restores the angle captured in
 * Start.
 */
using UnityEngine;

public class InGameCameraTouchCtrl : MonoBehaviour {

    public Transform rotaCamera;

    public float speed = 0.5f;

    public Vector3 angle = Vector3.zero;

    public string axisName_X = "TX";

    public string axisName_Y = "TY";

    public bool useRota = true;

    private Vector3 nowAngle;

    private Vector3 oldAngle;
    
    private float scale;

    void Start () {
        oldAngle = angle;
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
        // Scales speed by 1280 over the screen width. With speed 0.5, a 640-pixel-wide screen
        // gives 1.0 and a 2560-pixel-wide screen gives 0.25.
        speed = 1280.0f / Screen.width * speed;
    }

    private void ResetCamera(NotificationCenter.Notification note)
    {
        nowAngle.y -= (int)(nowAngle.y / 360) * 360;
        angle = oldAngle;
        nowAngle = angle;
    }

    void Update()
    {

        if (useRota)
        {
            // With useRota on, yaw also loses 3 degrees per second, so the camera keeps turning
            // slowly even with no input.
            angle.y += (ETCInput.GetAxis(axisName_X) * speed * Time.deltaTime) - 3 * Time.deltaTime;
        }
        else
        {
            angle.y += ETCInput.GetAxis(axisName_X) * speed * Time.deltaTime;
        }

        angle.x -= ETCInput.GetAxis(axisName_Y) * speed * Time.deltaTime;

        if (angle.x > 89)
        {
            angle.x = 89;
        }
        if (angle.x < 2)
        {
            angle.x = 2;
        }
        // The lerp factor is 5 times deltaTime. At 60 fps each frame closes about 0.083 of the
        // remaining gap, which gives an eased follow instead of a snap.
        nowAngle = Vector3.Lerp(nowAngle, angle, 5 * Time.deltaTime);
        if (rotaCamera != null)
        {
            rotaCamera.eulerAngles = nowAngle;
        }
    }
}
