/*
 * Stores a named SmoothFollowData preset and writes it into a SmoothFollow camera list.
 */
using UnityEngine;

public class OverrideLanvozaCamera : MonoBehaviour
{
    public string cameraName;
    public SmoothFollowData cameraData;
    public void OverrideTargetData(SmoothFollow nowCamera)
    {
        nowCamera.OverrideCamera(cameraData);
    }

    [ContextMenu("获取当前的摄像机信息")]
    public void ReadNowCameraData()
    {
        SmoothFollow sf= FindObjectOfType<SmoothFollow>();
        // Takes a copy of the live camera data, so later runtime changes to the camera do not
        // alter this stored preset.
        cameraName = sf.nowFollowData.name;
        cameraData = sf.nowFollowData.Copy();
    }
}
