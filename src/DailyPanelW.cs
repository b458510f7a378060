/*
 * Widget subclass whose only behaviour is calling DestroyWidget when Unity destroys its object.
 */
using UnityEngine;
using milaTor.Core;
using milaTor.Widget;
public class DailyPanelW : Widget {

	// Use this for initialization
	protected override void  Awake ()
    {
    }

    void Start()
    {

    }
	
	void OnDestroy ()
    {
        DestroyWidget();
	}

}
