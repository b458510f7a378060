using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message window. Messages queue up and show one at a time; a button sends its method name to the
/// object that asked.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    public class Info
    {
        public GameObject target;
        public string info;
        public string yesMethod;
        public bool onlyOkButton;
    }

    public static List<Info> infos = new List<Info>();
    public Info nowInfo;

    public GameObject window;
    public Text infoText;
    public GameObject okButton;
    public GameObject yesNoButtons;

    /// <summary>
    /// With onlyOkButton the window has a single OK that closes it and calls yesMethod if one is named.
    /// askedBy names the target's method that asked for the window; No only closes it.
    /// </summary>
    public static void AddInfo(GameObject target, string info, string yesMethod = "", bool onlyOkButton = true, string askedBy = "")
    {
        infos.Add(new Info { target = target, info = info, yesMethod = yesMethod, onlyOkButton = onlyOkButton });
    }

    void Update()
    {
        if (nowInfo == null && infos.Count > 0)
        {
            nowInfo = infos[0];
            infos.RemoveAt(0);
            if (infoText != null)
            {
                infoText.text = nowInfo.info;
            }
            UnlockTypePanel.ToggleOjectActive(okButton, nowInfo.onlyOkButton);
            UnlockTypePanel.ToggleOjectActive(yesNoButtons, !nowInfo.onlyOkButton);
            UnlockTypePanel.ToggleOjectActive(window, true);
        }
    }

    public void OnYes()
    {
        Close(nowInfo == null ? null : nowInfo.yesMethod);
    }

    public void OnNo()
    {
        Close(null);
    }

    void Close(string method)
    {
        GameObject target = nowInfo == null ? null : nowInfo.target;
        nowInfo = null;
        UnlockTypePanel.ToggleOjectActive(window, false);
        if (target != null && !string.IsNullOrEmpty(method))
        {
            target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
    }
}
