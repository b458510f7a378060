using UnityEngine;

/// <summary>
/// Garage orbit camera: this transform turns by the touch axes and drifts on its own; cameraTransform
/// is the camera inside it.
/// </summary>
public class CameraTouchCtrl : MonoBehaviour
{
    public Transform cameraTransform;
    public float speed = 0.5f;
    public float autoRotationSpeed = 3;
    public string axisName_X = "TX";
    public string axisName_Y = "TY";
    public Vector2 pitchLimit = new Vector2(2, 89);

    public bool allowTouchRotation = true;
    public bool allowAutoRotation = true;

    private Vector3 angle;
    private Vector3 nowAngle;

    void Start()
    {
        angle = transform.localEulerAngles;
        nowAngle = angle;
    }

    void Update()
    {
        if (allowTouchRotation)
        {
            angle.y += ETCInput.GetAxis(axisName_X) * speed * Time.deltaTime;
            angle.x = Mathf.Clamp(angle.x - ETCInput.GetAxis(axisName_Y) * speed * Time.deltaTime, pitchLimit.x, pitchLimit.y);
        }
        if (allowAutoRotation)
        {
            angle.y += autoRotationSpeed * Time.deltaTime;
        }
        nowAngle = Vector3.Lerp(nowAngle, angle, 5 * Time.deltaTime);
        transform.localEulerAngles = nowAngle;
    }

    /// <summary>
    /// Turning on starts from the current pose, so the camera does not jump after a tween.
    /// </summary>
    public void ToggleCameraControl(bool touchRotation, bool autoRotation)
    {
        allowTouchRotation = touchRotation;
        allowAutoRotation = autoRotation;
        angle = transform.localEulerAngles;
        nowAngle = angle;
        enabled = touchRotation || autoRotation;
    }
}
