/*
 * Cover screen start-up: plays the "Cover" window tween, calls Main.Sington() and then the city
 * scene check; OnHelp switches to the Help scene.
 */
using UnityEngine;


public class Cover : SDKComponent
{
    
    public GameObject nomalFreeModeButton;
    public GameObject lockFressModeButton;

    public FreeModeLockInfo freeModeLockInfo;

    public int normalFreeModeNum;
    public int FreeModeNum;
    void Start()
    {
        milaTor.Widget.UITween.ShowTween("Cover",true); //窗口动画

        Main.Sington();
        CityScene.CheckCityScene();
    }

    public void OnHelp()
    {
        ChangeScene.StartChange("Help", 1);
    }
}
