/*
 * Help screen: it plays the "Help" show tween when enabled, and its two buttons load the cover or
 * level select scene.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour
{
	void OnEnable()
	{
		milaTor.Widget.UITween.ShowTween("Help", true);
	}

	public void OnBack()
	{
		ChangeScene.StartChange("Cover",2);
	}

	public void OnPlay()
	{
		ChangeScene.StartChange("LevelSelect", 2);
	}
}
