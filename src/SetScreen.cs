/*
 * Sets a windowed resolution whose width is the height times 1.66667; for example, a height of
 * 1080 gives a width of 1800.
 */
using UnityEngine;

public class SetScreen : MonoBehaviour {

	void Awake () {
        float a = Screen.height * 1.66667f;
        Screen.SetResolution((int)a, Screen.height, false);
		Debug.Log ("SetScreen");
	}
    void Start()
    {
    }
    }
