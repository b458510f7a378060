/*
 * Makes sure the CraneCity scene is loaded additively once per run. A static flag stops repeat
 * loads, and it is set either when an object named CraneCity already exists or right after the
 * load.
 */
using UnityEngine;
//城市场景预加载
[RequireComponent(typeof(SceneNumber))]
public class CityScene : MonoBehaviour
{
    public bool dontDestoy=false;
    public static bool hasLoadCity = false;
	// Use this for initialization
	void Start ()
    {
        if(dontDestoy)
        DontDestroyOnLoad(this.gameObject);
        CheckCityScene();

    }
	public static void CheckCityScene()
	{
		if (!hasLoadCity && GameObject.Find("CraneCity") != null)
		{
			hasLoadCity = true;
		}
		if (!hasLoadCity)
		{           
			Application.LoadLevelAdditive("CraneCity");
			hasLoadCity = true;
		}
	}
}
