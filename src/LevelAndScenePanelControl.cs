/*
 * Shows and hides the level/scene panel by tweening the "levelsesee" widget and records the state
 * in isShow. The last instance to Awake becomes the static instance.
 */
using UnityEngine;
using milaTor.Widget;
using UnityStandardAssets.CrossPlatformInput;

//显示与隐藏  关卡选择与场景面板
public class LevelAndScenePanelControl : MonoBehaviour
{
    public bool isShow;

    static LevelAndScenePanelControl _instance = null;
    public static LevelAndScenePanelControl instance
    {
        get {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        // Only clears the flag and plays no tween, so the panel starts marked hidden whatever it
        // currently looks like.
        SetHide();
    }
	// Use this for initialization
    void Start()
    {
    }
    [ContextMenu("Show")]
    public void Show()
    {
        isShow = true;

        UITween.ShowTween("levelsesee", true);
    }
    [ContextMenu("Hide")]
    public void Hide()
    {
        isShow = false;

        UITween.HideTween("levelsesee", true);
    }

    public void SetHide()
    {
        isShow = false;
    }
    
}
