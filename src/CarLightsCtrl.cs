/*
 * Mirrors the cross-platform input on the car's lights every frame and plays a repeating reverse
 * sound. The indicator lights follow steering only while the vertical axis is non-zero, and the
 * brake lights follow the Jump button. The reverse sound loops once per second while reverse is
 * held and the car is actually moving backward.
 */
#define STANDARD_ASSETS_CAR
#define CROSS_PLATFORM_INPUT
using UnityEngine;
using UnityEngine.UI;

public class CarLightsCtrl : MonoBehaviour
{
    public GameObject[] breakLight;
    public GameObject[] rightLight;
    public GameObject[] leftLight;
    // Use this for initialization

    private bool isBackPlaying = false;

    void Start()
    {

    }
    /// Update is called once per frame
    void Update()
    {
        // The right indicator needs steering right plus throttle or reverse; steering alone leaves
        // it off.
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") > 0 &&
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            SetLightsOn(rightLight, true);   
        }
        else
        {
            SetLightsOn(rightLight, false);
        }
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") < 0 &&
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            SetLightsOn(leftLight, true);
        }
        else
        {
            SetLightsOn(leftLight, false);
        }

        // The brake lights are tied to the Jump button, not to the vertical axis.
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Jump"))
        {
            SetLightsOn(breakLight, true);
        }
        else
        {
            SetLightsOn(breakLight, false);
        }

        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") < 0)
        {
            // This is the velocity in the car's local space, so a z below -2 means moving backward
            // faster than 2 units per second.
            if (transform.InverseTransformVector(GetComponent<Rigidbody>().velocity).z < -2)
	        {
		            // The flag keeps InvokeRepeating from being stacked every frame. The sound
		            // starts after 0.1 s and repeats every second.
		            if (!isBackPlaying)
                    {
                        isBackPlaying = true;
                        InvokeRepeating("PlayBackSound", 0.1f, 1);
                    }
            }
            else
            {
                if (isBackPlaying)
                {
                    isBackPlaying = false;
                    CancelInvoke("PlayBackSound");
                }
            }
        }
        else
        {
            // Releasing reverse stops the loop even if the car is still rolling backward.
            if (isBackPlaying)
            {
                isBackPlaying = false;
                CancelInvoke("PlayBackSound");
            }
        }
    }

    void PlayBackSound()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3("CarBackSound",transform.position);
    }

    /// <summary>
    /// Sets every object in the array active or inactive. Update calls it for all three arrays on
    /// every frame.
    /// </summary>
    public void SetLightsOn(GameObject [] array, bool isOn = true)
    {
        for(int i = 0; i < array.Length; i++)
        {
            array[i].SetActive(isOn);
        }
    }
}
