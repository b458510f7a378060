/*
 * Remembers which mode-select window is open, in a singleton created on first request that
 * survives scene loads. ResetState goes back to the main mode-select screen.
 */
using UnityEngine;
using milaTor.Widget;
using UnityStandardAssets.CrossPlatformInput;
/// <summary>
/// 模式选择界面 判断当前打开了那个窗口
/// </summary>
public class ModeScelectSceneNowPanel : MonoBehaviour
{
    public enum NowPanel
    {
        ModeScelect,    // 模式选择主界面  
        CareerMode, //事业模式 
        SmallCarMode,   // 小车模式（开小车） 职业模式主界面  
        TruckMode,  // 卡车模式 
        ForkLiftMode,   //  叉车模式 
        Plane,  // 飞机模式 
        CraneMode,  //起重模式(吊车)
        Shop,  //商店
    }
    public NowPanel nowPanel;

    static ModeScelectSceneNowPanel sington;
    //获取标记类实例
    public static ModeScelectSceneNowPanel GetSington()
    {
        if (sington == null)
        {
            GameObject info = new GameObject { name = "ModeScelectSceneNowPanel" };
            sington = info.AddComponent<ModeScelectSceneNowPanel>();
            // Passing the component keeps its whole GameObject across scene loads.
            DontDestroyOnLoad(sington);
        }
        return sington;
    }
    //重置持续标记 用于重置游戏
    public void ResetState()
    {
        nowPanel = NowPanel.ModeScelect;
    }
}
