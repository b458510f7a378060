/*
 * Keeps the scene's cameras in one place; ChangeToFarDistanceCamera(true) shows the plane camera
 * and hides mainCamera_F, and false swaps them back.
 */
using UnityEngine;

using milaTor.Widget;

public class CamerasCollect : MonoBehaviour
{ 
	public Camera planeCamera;
    public Camera mainCamera;
    public Camera rotaCamera;
    public GameObject mainCamera_F;


    // Use this for initialization
    void Start()
    {
    }

    public void ChangeToFarDistanceCamera(bool far = true)
    {
        mainCamera_F.SetActive(!far);
        planeCamera.gameObject.SetActive(far);
    }
}
