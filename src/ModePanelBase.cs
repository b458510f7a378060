/*
 * Base for mode panels that adds an image tint helper and a shop handler that pushes the shop
 * widget.
 */
using UnityEngine;
using milaTor.Widget;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins;

//模式面板基类
public class ModePanelBase : Widget
{
    /// <summary>
    /// 获取与显示灰
    /// </summary>
    public virtual void SetGray(Image _ViewImage , bool isGray=true)
    {
        if (isGray)
        {
            // An Image's color multiplies its sprite, so (0,1,1) removes the red channel; passing
            // false restores white, which is the untinted look.
            _ViewImage.color = new Color(0, 1, 1,1);
        }else
        {
            _ViewImage.color = Color.white;
        }
        
    }

    #region 规范化的处理点击的方法

    /// <summary>
    /// 去商城：点击事件
    /// </summary>
    public virtual void GoShop()
    {
        WidgetManager.Instance.Push(WidgetName.ShopPanle, true, true, false, false, true);
    }
    #endregion
}
