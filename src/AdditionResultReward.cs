/*
 * Drives a result panel that has a normal reward side and a multiplied reward side.
 * DetectShowCondition decides from the rewarded-ad check whether the extra side is available, and
 * it has to run before Show. Show plays the tweens and, when the extra side is unavailable,
 * schedules Finish by itself. ShowInfo fills matching detail rows on both sides and, for the
 * total, stores the coins to grant later. GetAdditionReward hands either that amount or the
 * multiplier to the reward response after a delay, and Finish runs the callback that was passed to
 * Show.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdditionResultReward : MonoBehaviour
{
    /// <summary>
    /// Set only by DetectShowCondition and read by Show to decide whether to finish automatically.
    /// </summary>
    private bool isAvaliableNow = false;
    //右侧（加倍）上多个信息显示.如果是true那么只显示金币数量，且额外奖励是以倍数的方式三倍显示.
    public bool showRewardNumberAnim = false;
    public string leftTweenId;
    public string rightTweenId;
    public int targetReward = 0;
    public RewardResponses additionRewardResponse;
    public bool onlyAvalibleInAdReady = true;   // 仅当激励视频广告成功加载后方可显示
    public List<GameObject> hideInNoAvaliableItems = new List<GameObject>();   // 如果激励视频广告没有加载，将隐藏这些内容
    public float noAavaliableAutoFinishInDelay = 1f;// 不可用的情况下，加倍奖励方块依旧会按照本次获取的奖励量跳动，然后结束。此为跳动延迟时长
    public milaTor.Widget.UITweenList tweenList;
    public List<ResultInfoDetail> normalInfoDetail = new List<ResultInfoDetail>();
    public List<ResultInfoDetail> additionRewardInfoDetail = new List<ResultInfoDetail>();
    public int additionMulti = 1;
    public ResultInfoDetail normalTotalInfoDetail;
    public ResultInfoDetail additionRewardTotalInfoDetail;
    private System.Action finishCallback = null;
    public void SetIcon(ResultInfoDetailType infoType, string iconPath)
    {
        ResultInfoDetail.SetIcon(normalInfoDetail, infoType, iconPath);
    } 

    public void ShowInfo(ResultInfoDetailType infoType, string label)
    {
        ResultInfoDetail.ShowInfo(normalInfoDetail, infoType, label);
    }

    public void ShowInfo(ResultInfoDetailType infoType, int countValue, float ratioValue = 1)
    {
        // With showRewardNumberAnim off, the multiplied side shows additionMulti + 1
        // (additionMulti 2 shows 3). With it on, that side shows a multiplier of 1.
        int additionMultiDisplay = showRewardNumberAnim ? 1 : additionMulti+1;
        if (infoType == ResultInfoDetailType.TotalReward)
        {
            normalTotalInfoDetail.ShowInfo(countValue, ratioValue, 1);
            additionRewardTotalInfoDetail.ShowInfo(countValue, ratioValue, additionMultiDisplay);
            // The cast truncates targetReward to an int: count 100, ratio 1.5 and additionMulti 2
            // give 150 × 2 = 300. With showRewardNumberAnim on, targetReward keeps its previous
            // value.
            if(!showRewardNumberAnim)
                targetReward = (int)(((float)(countValue * ratioValue)) * additionMulti);
        }
        else
        {
            ResultInfoDetail.ShowInfo(normalInfoDetail, infoType, countValue, ratioValue, 1);
            ResultInfoDetail.ShowInfo(additionRewardInfoDetail, infoType, countValue, ratioValue, additionMultiDisplay);
        }
    }
    
    public void Show(System.Action callback)
    {
        // The callback is stored before the tweens start, so a Finish scheduled below or called
        // later invokes it.
        finishCallback = callback;
        float showTime = tweenList.ShowTweens();
        if(!isAvaliableNow)
            Finish(showTime + noAavaliableAutoFinishInDelay);
    }

    /// <summary>
    /// 在强制设定ResultPanel显示之前，强制设定广告是否准备完成
    /// </summary>
    public void DetectShowCondition()
    {
        // With onlyAvalibleInAdReady off, the extra side counts as available without asking the
        // SDK.
        isAvaliableNow = !onlyAvalibleInAdReady || SDKManager.Instance().IsRewardAdReady();
        if(isAvaliableNow)
            ShowBothSide();
        else
            ShowSingleSide(true, true, 0f);     // 按左侧逻辑进行显示
        // The listed objects are active when the extra side is available and inactive otherwise.
        UnlockTypePanel.ToggleOjectActive(hideInNoAvaliableItems, isAvaliableNow);
    }


    public void ShowBothSide()
    {
        milaTor.Widget.UITween.SetTweenShow(new string[] { leftTweenId, rightTweenId });
    }

    public void ShowLeftSide(float delayTime)
    {
        ShowSingleSide(true, false, delayTime);
    }

    public void ShowRightSide(float delayTime)
    {
        ShowSingleSide(false, false, delayTime);
    }


    /// <param name="isLeft">是否是左侧？</param>
    /// <param name="withoutTween">直接显示，无动画</param>
    /// <param name="delayTime">延迟显示</param>
    public void ShowSingleSide(bool isLeft, bool withoutTween, float delayTime)
    {
        DG.Tweening.DOVirtual.DelayedCall(
            delayTime,
            () =>
            {
                // The left id gets isLeft and the right id gets !isLeft. The last argument is true
                // for the side being hidden, and true for both sides when withoutTween is set.
                milaTor.Widget.UITween.ToggleToState(leftTweenId, isLeft, isLeft, !isLeft || withoutTween);
                milaTor.Widget.UITween.ToggleToState(rightTweenId, !isLeft, !isLeft, isLeft || withoutTween);
            }
        );
    }

    /// <summary>
    /// Both branches wait delayTime through DOTween. The first grants the precomputed targetReward
    /// coins, and the second passes additionMulti instead of an amount.
    /// </summary>
    public void GetAdditionReward(float delayTime)
    {
        if (!showRewardNumberAnim)
        {
            DG.Tweening.DOVirtual.DelayedCall(
                delayTime,
                () => {
                    additionRewardResponse.CoinReward(targetReward);
                }
            );
        }
        else
        {
            DG.Tweening.DOVirtual.DelayedCall(
                delayTime,
                () => {
                    additionRewardResponse.CoinReward_AdditionMulti(additionMulti);
                }
            );
        }
    }

    public void Finish(float delayTime)
    {
        // The sound and the log fire at once. Only the callback waits for delayTime, and a null
        // callback is skipped.
        DarkTonic.MasterAudio.MasterAudio.PlaySound("GetReward");
        Debug.Log(typeof(AdditionResultReward).Name + " : " + gameObject.name + " Finish With Delay :" + delayTime, gameObject);
        DG.Tweening.DOVirtual.DelayedCall(
            delayTime,
            () => {
                if (finishCallback != null)
                {
                    finishCallback();
                }
            }
        );
    }
}
