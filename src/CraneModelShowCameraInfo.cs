/*
 * Each time this object is enabled, tweens the display camera to a stored local position over half
 * a second. The ReadTarget menu item saves the camera's current spot as that position.
 */
using UnityEngine;

using DG.Tweening;

public class CraneModelShowCameraInfo : MonoBehaviour
{
    public Vector3 targetPosition;
    public Camera camera;

    void Start()
    {
        camera = FindObjectOfType<RawImageCamera>().camera;
    }

    void OnEnable()
    {

        // OnEnable runs before Start, so the first enable has to look up the camera itself.
        if (camera == null)
        {
            camera = FindObjectOfType<RawImageCamera>().camera;
        }
        camera.transform.DOLocalMove(targetPosition, 0.5f);
    }




    [ContextMenu("ReadTarget")]
    void ReadTargetCamera()
    {
        targetPosition = camera.transform.localPosition;
    }

}
