/*
 * Widget subclass that does nothing except call DestroyWidget from OnDestroy.
 */
using milaTor.Core;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using MovementEffects;

public class GarageW : Widget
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
