/*
 * One button toggles the daily panel. It pushes the panel when isclose says closed, otherwise it
 * pops the top widget, and it flips isclose each time.
 */
using UnityEngine;
using milaTor.Widget;
public class DailyBtn : MonoBehaviour 
{
    public bool isclose=true;//每日面板是否处于关闭状态
	// Use this for initialization
	void Start () 
	{
        
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}
    public void goDaily()
    {
        if(isclose)
        {
            WidgetManager.Instance.Push(WidgetName.DailyPanel, true, true, false, false,true);
            isclose = false;
        }else
        {
            // Pop only when something is on the widget stack.
            if (WidgetManager.Instance.nowStackSize >= 1){
                WidgetManager.Instance.Pop(true);
            }
            isclose = true;
        }
    }
}
