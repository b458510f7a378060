/*
 * A widget panel whose close button pops the top of the WidgetManager stack when the stack is not
 * empty, and which calls DestroyWidget when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using milaTor.Widget;

public class _DailyPanelW : Widget {



    public _DailyPanelW()
    {
    }

    protected override void Awake()
    {

    }




    void OnDestroy()
    {
        DestroyWidget();
        
    }

    public void onClose()
    {
        if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.Pop(true);
        }
        
    }

    private void onClaim()
    {

    }

    private void onWatchClaim()
    {
    }
}
