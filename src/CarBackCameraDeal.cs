using UnityEngine;

/// <summary>
/// Sits on the follow camera. With useAngel on, the rear camera is turned by angleOffset on top of
/// its preset; off, it goes back to the preset.
/// </summary>
public class CarBackCameraDeal : MonoBehaviour
{
    public bool useAngel;
    public string cameraName = "CarBack";
    public Vector3 angleOffset = new Vector3(0, 45, 0);

    SmoothFollow smoothFollow;
    SmoothFollowData dealData;
    Vector3 presetAngleOffset;

    void Awake()
    {
        smoothFollow = GetComponent<SmoothFollow>();
    }

    void LateUpdate()
    {
        SmoothFollowData nowData = smoothFollow.nowFollowData;
        if (nowData == null || nowData.name != cameraName)
        {
            return;
        }
        // Each switch to the rear camera brings a fresh copy of the preset, whose offset is kept.
        if (nowData != dealData)
        {
            dealData = nowData;
            presetAngleOffset = nowData.angleOffset;
        }
        nowData.angleOffset = useAngel ? presetAngleOffset + angleOffset : presetAngleOffset;
    }
}
