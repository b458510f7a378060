/*
 * Accumulates gameplay counters into persistent achievement records and reports claim status from
 * them. A single instance is created on demand by GetSington; while enabled it listens for
 * CarParkGameRule.OnGameEnded and then adds the per-game counters to records fetched by key
 * through Main.Sington(). Other StoreValue methods overwrite or add to single records when called
 * directly. Level and stage tables from GDEDataExtensions key lists drive the counting methods,
 * and HaveNotGet compares each achievement's value with its current stage target.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class AchievementManager : MonoBehaviour
{
	/// <summary>
	/// Holds the instance created by GetSington; it stays null until the first call.
	/// </summary>
	private static AchievementManager sington;
	public int CareerModeLevelUnlockNumber;
	public int CraneModeLevelCompleteNumber;
	public int planeModeStarNumber;
	public int planeModeCheckPointNumber;
	public float truckModeRunDistance;
	public int dailySignNumber;
	public int forkLiftModeAllBoxNumber;
	public int forkLiftModeColorBoxNumber1;
	public int forkLiftModeColorBoxNumber2;
	public int forkLiftModeColorBoxNumber3;
	public int forkLiftModeColorBoxNumber4;
	public int forkLiftModeColorBoxNumber5;
	public int SmallCarModeCheckpointNumber;
	public int spendCashNumber;
	public float spendRealMoneyNumber;
	public GDEAchievementStageData achievementNowStageData;
	public GDEAchievementData achievementData;
	/// <summary>
	/// Static dictionary never touched by the methods shown here.
	/// </summary>
	private static Dictionary<string, int> nv;

	public static AchievementManager GetSington()
	{
		if (sington == null)
		{
			// Builds a new GameObject that hosts the component when no instance exists yet.
			GameObject gameObject = new GameObject();
			gameObject.name = "AchievementManager";
			sington = gameObject.AddComponent<AchievementManager>();
		}
		return sington;
	}

	public void OnGameEnded()
	{
		// DoOnce makes only the first game-end event store values; later events do nothing until
		// something sets it back to true.
		if (DoOnce)
		{
			StoreValue_InGame();
			Debug.Log(" StoreValue_InGame()");
			DoOnce = false;
		}
	}

	public bool DoOnce = true;

	/// <summary>
	/// Per-game counters are added to running totals (Achievement3, 4, 5, 7, 9), so calling this
	/// twice for one game counts that game twice.
	/// </summary>
	public void StoreValue_InGame()
	{
		Main.Sington().GetAchievementData("Achievement3").nowValue += (float)planeModeStarNumber;
		Main.Sington().GetAchievementData("Achievement4").nowValue += (float)planeModeCheckPointNumber;
		Main.Sington().GetAchievementData("Achievement5").nowValue += truckModeRunDistance;
		Main.Sington().GetAchievementData("Achievement7").nowValue += (float)forkLiftModeAllBoxNumber;
		// Achievement8 receives only the colour-box count that matches its current stage; a null
		// or unlisted stage adds nothing.
		string nowStage = Main.Sington().GetAchievementData("Achievement8").nowStage;
		if (nowStage != null)
		{
			if (!(nowStage == "achievement8_stage1"))
			{
				if (!(nowStage == "achievement8_stage2"))
				{
					if (!(nowStage == "achievement8_stage3"))
					{
						if (nowStage == "achievement8_stage4")
						{
							Main.Sington().GetAchievementData("Achievement8").nowValue += (float)forkLiftModeColorBoxNumber4;
						}
					}
					else
					{
						Main.Sington().GetAchievementData("Achievement8").nowValue += (float)forkLiftModeColorBoxNumber3;
					}
				}
				else
				{
					Main.Sington().GetAchievementData("Achievement8").nowValue += (float)forkLiftModeColorBoxNumber2;
				}
			}
			else
			{
				Main.Sington().GetAchievementData("Achievement8").nowValue += (float)forkLiftModeColorBoxNumber1;
			}
		}
		Main.Sington().GetAchievementData("Achievement9").nowValue += (float)SmallCarModeCheckpointNumber;
		// Achievement10 keeps the best single-game checkpoint count, not a sum: with a stored 7
		// and 9 this game it becomes 9, and with 5 it stays 7.
		if ((float)SmallCarModeCheckpointNumber > Main.Sington().GetAchievementData("Achievement10").nowValue)
		{
			Main.Sington().GetAchievementData("Achievement10").nowValue = (float)SmallCarModeCheckpointNumber;
		}
	}

	/// <summary>
	/// Overwrites rather than adds, because the value is recounted from level data on each call.
	/// </summary>
	public void StoreValue_CareerModeLevelUnlockNumber()
	{
		Main.Sington().GetAchievementData("Achievement1").nowValue = (float)GetCareerModeUnlockNumber();
	}

	public void StoreValue_CraneModeLevelCompleteNumber()
	{
		Main.Sington().GetAchievementData("Achievement2").nowValue = (float)GetCraneModeModeCompletedNumber();
	}

	public void StoreValue_DailySignNumber(int number)
	{
		Main.Sington().GetAchievementData("Achievement6").nowValue = (float)number;
	}

	/// <summary>
	/// Adds to a running total, unlike the daily-sign value, which is overwritten.
	/// </summary>
	public void StoreValue_SpendCashNumber(int addNumber)
	{
		Main.Sington().GetAchievementData("Achievement11").nowValue += (float)addNumber;
	}

	[ContextMenu("StoreValue_SpendRealMoneyNumber")]
	public void Test()
	{
		StoreValue_SpendRealMoneyNumber("bus3_4.99");
	}

	/// <summary>
	/// Takes the price from the text after the first underscore: "bus3_4.99" gives "4.99" and adds
	/// 4.99. With no underscore IndexOf returns -1, so the whole Id is parsed, and text that is not
	/// a number makes float.Parse throw.
	/// </summary>
	public void StoreValue_SpendRealMoneyNumber(string Id)
	{
		int num = Id.IndexOf("_");
		string text = Id.Substring(num + 1);
		Debug.Log("------------_Id:" + text);
		// Invariant culture makes "." the decimal separator on every device locale.
		Main.Sington().GetAchievementData("Achievement12").nowValue += float.Parse(text, CultureInfo.InvariantCulture);
	}

	private void Start()
	{
	}

	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable keeps the static event from calling a
	/// disabled or destroyed component.
	/// </summary>
	private void OnEnable()
	{
		CarParkGameRule.OnGameEnded += OnGameEnded;
	}

	private void OnDisable()
	{
		CarParkGameRule.OnGameEnded -= OnGameEnded;
	}

	/// <summary>
	/// Counts unlocked levels among the first 30 keys in table order; the level table must hold at
	/// least 30 keys or indexing throws.
	/// </summary>
	public int GetCareerModeUnlockNumber()
	{
		int num = 0;
		List<string> keysList = GDEDataExtensions.GetKeysList<GDELevelDataData>();
		for (int i = 0; i < 30; i++)
		{
			if (Main.Sington().GetNowModeLevelData(keysList[i]).isunlock)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Filters level keys containing "ConstructionCrane", then counts the completed ones.
	/// </summary>
	public int GetCraneModeModeCompleteNumber()
	{
		int num = 0;
		List<string> keysList = GDEDataExtensions.GetKeysList<GDELevelDataData>();
		List<string> list = new List<string>();
		for (int i = 0; i < keysList.Count; i++)
		{
			if (keysList[i].Contains("ConstructionCrane"))
			{
				list.Add(keysList[i]);
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			if (Main.Sington().GetNowModeLevelData(list[j]).isCompleted)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns true as soon as any achievement has reached its current stage's totalValue and that
	/// stage is not yet claimed. As a side effect the two public fields keep the last record
	/// checked.
	/// </summary>
	public bool HaveNotGet()
	{
		List<string> keysList = GDEDataExtensions.GetKeysList<GDEAchievementData>();
		for (int i = 0; i < keysList.Count; i++)
		{
			achievementData = Main.Sington().GetAchievementData(keysList[i]);
			achievementNowStageData = Main.Sington().GetAchievementStageData(achievementData.nowStage);
			if (achievementData.nowValue >= (float)achievementNowStageData.totalValue && !achievementNowStageData.haveGet)
			{
				return true;
			}
		}
		return false;
	}

	public int GetCraneModeModeUnlockNumber()
	{
		int num = 0;
		List<string> keysList = GDEDataExtensions.GetKeysList<GDELevelDataData>();
		List<string> list = new List<string>();
		for (int i = 0; i < keysList.Count; i++)
		{
			if (keysList[i].Contains("ConstructionCrane"))
			{
				list.Add(keysList[i]);
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			if (Main.Sington().GetNowModeLevelData(list[j]).isunlock)
			{
				num++;
			}
		}
		return num;
	}

	public int GetCraneModeModeCompletedNumber()
	{
		int num = 0;
		List<string> keysList = GDEDataExtensions.GetKeysList<GDELevelDataData>();
		List<string> list = new List<string>();
		for (int i = 0; i < keysList.Count; i++)
		{
			if (keysList[i].Contains("ConstructionCrane"))
			{
				list.Add(keysList[i]);
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			if (Main.Sington().GetNowModeLevelData(list[j]).isCompleted)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Counts every stage marked haveGet, so one achievement with three claimed stages adds 3.
	/// </summary>
	public int getNowCupNumber()
	{
		int num = 0;
		List<string> keysList = GDEDataExtensions.GetKeysList<GDEAchievementStageData>();
		for (int i = 0; i < keysList.Count; i++)
		{
			if (Main.Sington().GetAchievementStageData(keysList[i]).haveGet)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// The total is the number of stage records, matching what getNowCupNumber counts.
	/// </summary>
	public int getAllCupNumber()
	{
		return GDEDataExtensions.GetKeysList<GDEAchievementStageData>().Count;
	}
}
