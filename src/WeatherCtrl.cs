/*
 * Switches the weather by setting the sky material's _Exposure and turning two snow objects on or
 * off.
 */
using UnityEngine;

public class WeatherCtrl : MonoBehaviour
{
    public Material sky;
    public GameObject snow1;
    public GameObject snow2;

    // Use this for initialization
    void Start ()
    {
	
	}

    public void SetNormal()
    {
        sky.SetFloat("_Exposure", 1.73f);
        snow1.SetActive(false);
        snow2.SetActive(false);
    }

    /// <summary>
    /// SetSmallSnow and SetBigSnow each turn on only their own object; SetNormal is the one that
    /// turns both off.
    /// </summary>
    public void SetSmallSnow()
    {
        sky.SetFloat("_Exposure", 1.15f);
        snow1.SetActive(true);
    }

    public void SetBigSnow()
    {
        sky.SetFloat("_Exposure", 0.83f);
        snow2.SetActive(true);
    }
}
