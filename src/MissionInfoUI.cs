/*
 * Queue of success/fail messages shown one at a time in a sliding bar. ShowInfo appends a message
 * and calls Show, and Show takes the head only while isCanUse is true. After keepTime the bar
 * slides out, and HideOver unlocks it and shows the next message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;


[System.Serializable]
public class MissionInfoData
{
    public bool isSuccess;
    public string info;
}

public class MissionInfoUI : MonoBehaviour
{
    public Vector2 showPosition;
    public Vector2 hidePosition;
    public Image SuccessImage;
    public Image FailImage;
    public Text infoText;
    public float keepTime=2;
    
    void Awake()
    {
        // Starts off-screen so the first Show slides in from the hide position.
        GetComponent<RectTransform>().anchoredPosition = hidePosition;
    }

    public List<MissionInfoData> infoList=new List<MissionInfoData>();

    public bool isCanUse=true;

    public void ShowInfo(string info,bool isSuccess)
    {
        MissionInfoData missionInfoData=new MissionInfoData();
        missionInfoData.isSuccess = isSuccess;
        missionInfoData.info = info;
        infoList.Add(missionInfoData);
        Show();

    }

    public void Show()
    {
        // While a message is on screen, new ones wait in infoList and are shown from HideOver.
        if (!isCanUse)
        {
            return;
        }
        if (infoList.Count > 0)
        {
            infoText.text = infoList[0].info;
            if (infoList[0].isSuccess)
            {
                FailImage.enabled = false;
                SuccessImage.enabled = true;
            }
            else
            {
                FailImage.enabled = true;
                SuccessImage.enabled = false;
            }
            // Width grows with text length: a 12-character message gives 50 + 6.5 × 12 = 128 wide
            // and 32.5 high.
            GetComponent<RectTransform>().sizeDelta = new Vector2(50 + 6.5f * (infoList[0].info.Length), 32.5F);
            GetComponent<RectTransform>().DOAnchorPos(showPosition, 0.5f);

            Invoke("HideBar", keepTime);
            infoList.RemoveAt(0);
            isCanUse = false;
        }
    }

    void HideBar()
    {
        GetComponent<RectTransform>().DOAnchorPos(hidePosition, 0.5f).OnComplete(HideOver);

    }

    void HideOver()
    {
        isCanUse = true;
        Show();
    }

    /// <summary>
    /// Editor helper: move the bar to where it should show, then run this to capture that position.
    /// </summary>
    [ContextMenu("SetShowPosition")]
    public void SetShowPosition()
    {
        showPosition = GetComponent<RectTransform>().anchoredPosition;
    }
    [ContextMenu("SetHidePosition")]
    public void SetHidePosition()
    {
        hidePosition = GetComponent<RectTransform>().anchoredPosition;
    }
}
