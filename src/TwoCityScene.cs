/*
 * Keeps a set of world sections across scene loads and switches each one on or off.
 */
using UnityEngine;

/// <summary>
/// 两个城市参数开关
/// </summary>
public class TwoCityScene : MonoBehaviour
{
    public GameObject mainCity;
    public GameObject sunCity;
    public GameObject AirPortFar;
    public GameObject AirPortNear;
    public GameObject islands;
    public GameObject water;

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    public void SetDontDestroyOnLoad(bool dontDestroy = true)
    {
        if (dontDestroy)
        {
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Passing false destroys this object outright rather than only dropping the
            // persistence.
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Every parameter defaults to false, so SetCity() hides all six objects; each of the six
    /// references must be assigned.
    /// </summary>
    public void SetCity(bool _mainCity=false,bool _sunCity=false,bool _AirPortFar=false,bool _AirPortNear=false,bool _islands=false,bool _water=false)
    {
        mainCity.SetActive(_mainCity);
        sunCity.SetActive(_sunCity);
        AirPortFar.SetActive(_AirPortFar);
        AirPortNear.SetActive(_AirPortNear);
        islands.SetActive(_islands);
        water.SetActive(_water);
    }
}
