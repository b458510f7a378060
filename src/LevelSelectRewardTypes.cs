/*
 * Hands out the reward items attached to completed levels on the level-select screen, one item at
 * a time. StartRewardLevel marks a level as rewarded and pages to it. NextMission then takes the
 * first item off that level's list and passes it to OnReward, with NextMission itself as the
 * callback, so each claim dialog must finish before the next item starts. When the list is empty
 * the icon is refreshed and finishAction runs. By default that is DetectLevelFinishReward, which
 * looks for the next completed, unrewarded level, so the chain runs until no such level is left.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DarkTonic.MasterAudio;
using GameDataEditor;
using milaTor.Widget;

public class LevelSelectRewardTypes : AnalyticsEvent
{
	public LotteryItemClaimDialog claimDialog;
	public LevelSelect levelSelect;
	public List<RewardAnimType> rewardTypes = new List<RewardAnimType>();
	public bool forceGarageInGetRewardLevel = true;

	public Action finishAction;
	public LevelIcon nowRewardLevel;
	public string rewardItemSound = "rewardItem";

	void Start()
	{
		RewardAnimType.Init(rewardTypes);
	}
	public void StartRewardLevel(LevelIcon level)
	{
		nowRewardLevel = level;
		// Set before any item is given, so a rescan by DetectLevelFinishReward won't pick this
		// level again.
		nowRewardLevel.data.hadRewarded = true;
		finishAction = DetectLevelFinishReward;
		levelSelect.SetTargetPage(level);
		NextMission();
	}
	public void NextMission()
	{
		if (nowRewardLevel.data.levelRewardItems.Count > 0)
		{
			GDEUnLockItemData item = nowRewardLevel.data.levelRewardItems[0];
			nowRewardLevel.data.levelRewardItems.RemoveAt(0);
			// When forceGarageInGetRewardLevel is false, the shortened list is written back
			// through Set_levelRewardItems after each removal; otherwise only the in-memory list
			// changes.
			if (!forceGarageInGetRewardLevel)
				nowRewardLevel.data.Set_levelRewardItems();
			OnReward(item, NextMission);
		}
		else
		{
			nowRewardLevel.FreshData(nowRewardLevel.data);
			// Cleared before finishAction runs, because that action may start another level and
			// set this field again.
			nowRewardLevel = null;
			if (finishAction != null)
				finishAction();
		}
	}
	public void DetectLevelFinishReward()
	{
		// The flat level list is filled from the level groups only while it is empty, so repeated
		// scans don't add duplicates.
		if (levelSelect.levels.Count == 0)
			foreach (var i in levelSelect.levelGroups)
				levelSelect.levels.AddRange(i.items);
		for (int i = 0; i < levelSelect.levels.Count; i++)
		{
			LevelIcon level = levelSelect.levels[i];
			if (!level.data.hadRewarded && level.data.levelRewardItems.Count > 0 && level.data.isCompleted)
			{
				StartRewardLevel(level);
				break;
			}
		}
	}
	public static void CheckRewardItems(GDELevelDataData level)
	{
		bool allGood = true;
		for(int i = 0; i < level.levelRewardItems.Count; ++i)
		{
			if(!Main.CheckUnlockItemsAvailable(level.levelRewardItems[i]))
				allGood = false;
		}

		// If even one item has a goodCount of 0, the whole list is replaced by the single backup
		// item, and the key is emptied so this swap happens only once.
		if(!allGood && !string.IsNullOrEmpty(level.backupRewardItemKey))
		{
			level.levelRewardItems.Clear();
			level.levelRewardItems.Add(level.backupRewardItemKey.TryGetCustom<GDEUnLockItemData>());
			level.backupRewardItemKey = string.Empty;
			level.Set_levelRewardItems();
		}
	}
	public void OnReward(GDEUnLockItemData item, Action callback)
	{
		SoundSetting.PlaySound(rewardItemSound);
		Debug.Log(GetType().Name + " On Reward :" + item.Key);
		Sprite iconSprite = UnlockTypePanel.GetIcon(item.firstPurchaseIcon);
		string info = item.info;
		if (item.itemType.Key == GDEItemTypeDataKeys.CashPack.ToString() || item.itemType.Key == GDEItemTypeDataKeys.GoldPack.ToString() || item.itemType.Key == GDEItemTypeDataKeys.TokenKeyPack.ToString())
		{
			bool isTokenKeys = item.itemType.Key == GDEItemTypeDataKeys.TokenKeyPack.ToString();
			bool isGoldMoney = item.itemType.Key == GDEItemTypeDataKeys.GoldPack.ToString();
			// Picks the shop position the reward animation flies to: key pack first, then gold
			// pack, otherwise cash.
			FinalPosition.PositionType positionType = isTokenKeys ? FinalPosition.PositionType.shop_key : isGoldMoney ? FinalPosition.PositionType.shop_gold : FinalPosition.PositionType.shop_cash;
			LotteryItemClaimDialog.ShowClaimDialog(claimDialog, iconSprite, info, ()=>
			{
				RewardAnimType.PlayRewardAnim(rewardTypes, positionType, iconSprite, info, ()=>
				{
					// The money is credited only after the animation ends, using the amount field
					// that matches the pack type.
					Main.EarnMoney(isTokenKeys ? item.tokenKey : isGoldMoney ? item.gold : item.coin, true, isGoldMoney, isTokenKeys);
					callback();
				}
				);
			}
			);
		}
		else
		{
			LotteryItemClaimDialog.ShowClaimDialog(claimDialog, iconSprite, info, ()=>
			{
				LotteryReward.ShowItemsTipW(iconSprite, ()=>
				{
					FirstPurchaseControl.RewardItem(this, item, analyticsKeyWord, true);
				});
				// Here the callback runs as soon as the tip is shown; it doesn't wait for the
				// tip's close action, which is what grants the item.
				callback();
			});
		}
	}

}
