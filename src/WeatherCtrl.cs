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
        // Sky exposure drops as the weather worsens: normal 1.73, light snow 1.15, heavy snow
        // 0.83.
        sky.SetFloat("_Exposure", 1.73f);
    }

    public void SetSmallSnow()
    {
        sky.SetFloat("_Exposure", 1.15f);
        // The snow objects are only ever switched on here. SetNormal does not switch them off.
        snow1.SetActive(true);
    }

    public void SetBigSnow()
    {
        sky.SetFloat("_Exposure", 0.83f);
        snow2.SetActive(true);
    }
}
