/*
 * Toggles the settings panel: the first press pushes SettingPanel onto the widget stack, and the
 * next press pops the top widget if the stack is not empty.
 */
using UnityEngine;
using DG.Tweening;

public class SettingBtn : MonoBehaviour {

    public bool isclose = true;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void goSetting()
    {
        if (isclose)
        {
            milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.SettingPanel, true);
            isclose = false;
        }
        else
        {
            // isclose flips back even when nothing is popped, so the next press pushes again.
            if (milaTor.Widget.WidgetManager.Instance.nowStackSize >= 1)
            {
                milaTor.Widget.WidgetManager.Instance.Pop(true);
            }

            isclose = true;
        }
        
    }

    public void closeSetting()
    {
    }

}
