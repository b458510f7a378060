/*
 * Tab widget that checks its state on each UpdateWidget. It asks FirstPurchaseSingleton for the
 * button state, and when that state is false it has parentCompositieWidget toggle this tab off.
 * With no parent assigned, the check returns without doing anything.
 */
using UnityEngine;
using milaTor.Core;
using milaTor.Widget;
using GameDataEditor;

public class FirstPurchaseW : milaTor.Widget.Widget
{
    public CompositieWidget parentCompositieWidget;
    // Use this for initialization
    protected override void Awake()
    {

    }
    void Start()
    {
        
    }

    void OnDestroy()
    {
        DestroyWidget();
    }


    public override void UpdateWidget()
    {
        base.UpdateWidget();
        CheckWidgetState();
    }

    [ContextMenu("CheckWidgetState")]
    void CheckWidgetState()
    {
        if (parentCompositieWidget == null)
        {
            return;
        }

        bool buttonState = FirstPurchaseSingleton.instance.CheckButtonState();

        if (!buttonState)
        {
            parentCompositieWidget.ToggleTabWidget(this, false);
        }
    }

}
