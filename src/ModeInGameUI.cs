/*
 * Base class for in-game mode panels. Subclasses override the empty virtual hooks to open and
 * close the pause, win, fail and preview screens and to refresh info. All of them share SetTime
 * for clock text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;
//游戏内模式面板基类
public class ModeInGameUI : MonoBehaviour
{
    public GameObject pause;       //暂停界面
    public GameObject win;         //胜利界面
    public GameObject fail;        //失败界面


    [Header("预览界面")]
    public AdditionResultReward additionResultReward;
    public GameObject previewGameObject;//预览界面相关
    public UITweenList previewTweenList;
    public List<ResultInfoDetail> previewInfoDetail=new List<ResultInfoDetail>();

    /// <summary>
    /// 停止游戏  打开暂停界面
    /// </summary>
    public virtual void OpenPause()
    {

    }

    /// <summary>
    /// 关闭暂停界面
    /// </summary>
    public virtual void ClosePause()
    {
    }

    /// <summary>
    /// 打开 失败界面
    /// </summary>
    public  virtual void OpenFail()
    {
 
    }

    /// <summary>
    /// 关闭失败界面
    /// </summary>
    public virtual void CloseFail()
    {
        
    }

    /// <summary>
    /// 打开胜利界面
    /// </summary>
    public virtual void OpenWin()
    {
        
    }

    /// <summary>
    /// 关闭胜利界面
    /// </summary>
    public virtual void CloseWin()
    {
       
    }






    /// <summary>
    /// 打开预览界面
    /// </summary>
    public virtual void OpenPreview()
    {

    }



    /// <summary>
    /// 预览界面关闭
    /// </summary>
    public virtual void ClosePreview()
    {

    }

    //设置时间
    public void SetTime(Text text, float time)
    {
        // Under an hour it shows mm:ss. For example, 125.7 gives min 2 and sec 5, so "02:05";
        // fractions are truncated, not rounded.
        if (time < 3600)
        {
            int min = (int)(time / 60);
            int sec = (int)(time - min * 60);
            text.text = min.ToString("00") + ":" + sec.ToString("00");
        }
        else
        {
            // An hour or more shows hh:mm:ss; for example, 3725 gives "01:02:05".
            TimeSpan ts = TimeSpan.FromSeconds(time);
            text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
        }

    }


    //游戏中若有信息界面 请继承方法
    public virtual void UpdateInfo()
    {

    }
}
