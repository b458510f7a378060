/*
 * Static registry of enabled markers, each tagged with a PositionType, so other code can find
 * where a coin, timer or window target sits. OnEnable adds a marker and OnDisable removes it, so
 * only active markers are found.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// GameLogic结束时 获取最终状态的位置信息:数据 氮气 等
/// </summary>
public class FinalPosition : MonoBehaviour
{
	//位置信息枚举
    public enum PositionType
    {
		//金币
        Money,
        //钻石
        Gold,
        //耐久
        Hp,
        //关卡时间
        LevelTime,
        //对战时间
        ChallengeTime,
        //成绩
        Score,
        //子弹
        Bullet,
        //枪
        Gun,
        //无
        None,
        //氮气
        Oil,
        //主界面
        FWindow,
        //checkPoint
        CheckPoints,
        //机械臂
        TokenKeys,
        //颜色道
        Color1,
        Color2,
        Color3,
        Color4,
        Color5,

        ColorTime1,//加时器1
        ColorTime2,//加时器2
        ColorTime3,//加时器3
        ColorTime4,//加时器4
        ColorTime5,//加时器5
        shop_key,
        shop_gold,
        shop_cash,
    }


	//获取所有的图标位置
    static List<FinalPosition> positionList = new List<FinalPosition>();

    /// <summary>
    /// The Contains check keeps one entry per marker even if OnEnable runs again.
    /// </summary>
    static void AddToList(FinalPosition target)
    {
        if (!positionList.Contains(target))
        {
            positionList.Add(target);
        }
    }

    static void RemoveFromList(FinalPosition target)
    {
        if (positionList.Contains(target))
        {
            positionList.Remove(target);
        }
    }

	//得到最终位置
    public static FinalPosition GetFinalPosition(PositionType positionType)
    {
        // Scanning from the end returns the most recently enabled marker of that type. For
        // example, two Money markers enabled in order A then B give B.
        for (var i = positionList.Count - 1; i >= 0; i--)
        {
            // Unity's overloaded null test also treats destroyed markers as null.
            if (positionList[i] != null)
            {
                if (positionList[i].positionType == positionType)
                {
                    return positionList[i];
                }
            }
        }
        return null;
    }

    //得到 窗口位置
    public static Transform GetFWindow()
    {
        // Without an FWindow marker it falls back to the scene object named FWindow; if neither
        // exists, reading .transform throws.
        FinalPosition fw = FinalPosition.GetFinalPosition(FinalPosition.PositionType.FWindow);

        //如果得到类型则按照该类型返回具体的 TransForm 否则绑定"FWindow"
        Transform fwTransfrom = fw != null ? fw.transform : GameObject.Find("FWindow").transform;
        return fwTransfrom;
    }

    public PositionType positionType;

    private void OnEnable()
    {
        AddToList(this);
    }

    private void OnDisable()
    {
        RemoveFromList(this);
    }

}
