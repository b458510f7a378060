/*
 * Wires concrete rewards into a FlyRewards picker and defines what each reward does. Each Add
 * method logs, shows a tip through the FlyRewardControl on the same object, and from the tip's
 * callback runs FlyRewards.PlayRewardAnim. That method's own callback finally applies the reward
 * to game state. InitGiftRewardActions runs once per instance and registers a single extra-time
 * reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExtensityMethodLibrary;
using DG.Tweening;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class FlyRewardsDemo : MonoBehaviour {

  
    public FlyRewards FlyRewardsAciton;
    public Text moneyRewardText;        
    public GetRewardAnim moneyRewarAnim;
    public Text goldRewardText ;
    public GetRewardAnim goldRewarAnim ;
    public Text hpRewardText;
    public GetRewardAnim hpRewarAnim ;
    public Text oilRewardText;
    public GetRewardAnim oilRewarAnim ;
    public Text timeRewardText;
    public GetRewardAnim timeRewarAnim ;

    private bool InitRewardFlag;
    public void Start()
    {
        InitGiftRewardActions();
    }
    public void InitGetRewardAnimItems()
    {
        // Only the money, gold and hp animation objects are hidden here; the oil and time ones are
        // left as they are.
        ToggleOjectActive(moneyRewarAnim, false);
        ToggleOjectActive(goldRewarAnim, false);
        ToggleOjectActive(hpRewarAnim, false);

    }
    public void InitGiftRewardActions()
    {
        if (InitRewardFlag)
        {
            return;
        }
        InitRewardFlag = true;
        InitGetRewardAnimItems();
        List<FlyRewards.ActionConfigure> list = new List<FlyRewards.ActionConfigure>();
        // As the only entry, its range covers 0 to 1 after scaling, so each random pick chooses
        // it. The weight of 100 matters only relative to other entries.
        list.Add(new FlyRewards.ActionConfigure(() => { this.AddGameTime(120); }, 100));
        FlyRewardsAciton.SetActionList(list.ToArray());
    }

	public void temp()
	{
		
	}

    public void ShowDialogTip(string info, Action callback)
    {
        // Needs a FlyRewardControl component on this same GameObject.
        GetComponent<FlyRewardControl>().dialogPanel_FlyReward.ShowInfo(info, () => { callback(); });
    }
    public void AddMoney(int count)
    {
        Debug.Log("AddMoneu " + count + " --> TIme " + Time.time);
        ShowDialogTip("You got <color=green>" + count + "</color> Cash.", () => {
            FlyRewards.PlayRewardAnim(count, moneyRewardText , moneyRewarAnim, ()=> {
                Main.EarnMoney(count);
            });
        });
    }
    public void AddGameTime(int time)
    {
        Debug.Log("Extra " + time + " secs added! --> TIme " + Time.time);
        ShowDialogTip("Extra " + time + " secs added!", () =>{
            FlyRewards.PlayRewardAnim(time, timeRewardText , timeRewarAnim, () => {
                // Adds the seconds straight to the shared CarParkGameRule instance's time field
                // once the animation delay ends.
                CarParkGameRule.single.time += time ;
            });
        });
    }
    public void AddGoldMoney(int count)
    {
        Debug.Log("AddGoldMoney " + count + " --> TIme " + Time.time);
        ShowDialogTip("You got <color=green>" + count + "</color> Gold.", () => {
            FlyRewards.PlayRewardAnim(count, goldRewardText, goldRewarAnim, ()=> {
                Main.EarnMoney(count , true , true);
            }); });
    }
    public void AddHpPercent(float hpPercent)
    {
       
    }

    public static void ToggleOjectActive<T>(T obj, bool flag) where T : Component
    {
        // Skips SetActive when the object is already in the requested state, and ignores a null
        // component.
        if (obj != null && obj.gameObject.activeSelf != flag)
            obj.gameObject.SetActive(flag);
    }
}
