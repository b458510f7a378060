/*
 * Widget subclass with an empty Awake override that calls DestroyWidget from OnDestroy.
 */
using UnityEngine;
using milaTor.Widget;
using milaTor.Core;

public class DailyW : Widget
{

    // Use this for initialization
    protected override void Awake()
    {

    }

    void OnDestroy()
    {
        DestroyWidget();
    }

}
