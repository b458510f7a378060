/*
 * Picks one of several weighted UnityEvents at random and runs it, with an optional one-time first
 * reward that takes precedence. SetActionList turns the weights into consecutive ranges scaled to
 * 0–1, and GetRandomActionIndex finds the range that holds a random roll. AddActionList and Start
 * both go through SetActionList, so the ranges stay in step with actionList. PlayRewardAnim is a
 * static helper that shows a "+count" label and runs a callback once the label's animation time
 * has passed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

public class FlyRewards : MonoBehaviour
{
	public bool onlyFirstGiftReward = true ;
	string GiftFlyRewardFirstTimePrefsKey = "GiftFlyRewardFirstReward" ;
	public ActionConfigure firstRewardAction = new ActionConfigure() ;
	public List<ActionConfigure> actionList = new List<ActionConfigure> ();
	public List<Vector3> actionRateList = new List<Vector3> ();

	void Start ()
	{
		if (actionList.Count != 0)
			SetActionList (actionList.ToArray ());
	}

	public void AddActionList (UnityAction action , float weight)
	{
		this.actionList.Add (new ActionConfigure (action, weight)); 
		SetActionList (actionList.ToArray ());
	}

	public void SetActionList (params ActionConfigure[] actions)
	{
		actionRateList.Clear ();
		actionList.Clear ();
		float accumulation = 0;
		for (int i = 0; i < actions.Length; i++) {
			// Each entry stores x = range start, y = range end and z = weight. Dividing by the
			// total scales all three, so weights 1 and 3 give (0, 0.25, 0.25) and (0.25, 1, 0.75).
			Vector3 rate = new Vector3 (accumulation, accumulation + actions[i].weight, actions[i].weight);
			accumulation += actions[i].weight ;
			actionRateList.Add (rate);
			actionList.Add (actions [i]);
		}

		for (int i = 0; i < actionRateList.Count; i++)
			actionRateList [i] /= accumulation;
	}

	public int GetRandomActionIndex ()
	{
		float index = UnityEngine.Random.Range (0, 1f);

		for (int i = 0; i < actionRateList.Count; i++) {
			if ( actionRateList[i].x <= index && index < actionRateList[i].y)
				return i; 
		}

		// Returns -1 when no range contains the roll, for example when the list is empty.
		return -1 ;
	}

	public void InvokeRandomAction ()
	{
		// Zeroing the weight makes the first reward a one-shot per instance. With
		// onlyFirstGiftReward set, the PlayerPrefs key also blocks it while that key stays 1.
		if (firstRewardAction.weight > 0) {
			firstRewardAction.weight = 0 ;
			if (!onlyFirstGiftReward || PlayerPrefs.GetInt (GiftFlyRewardFirstTimePrefsKey, 0) == 0) {
				PlayerPrefs.SetInt (GiftFlyRewardFirstTimePrefsKey, 1);
				firstRewardAction.action.Invoke ();
				Debug.Log (GiftFlyRewardFirstTimePrefsKey , this.gameObject);
				return;
			}
		}

		int index = GetRandomActionIndex ();
		Debug.Log ("Random Action Index " + index + " --> TIme  " + Time.time);
		if (index != -1)
			actionList [index].action?.Invoke ();
		else
			Debug.LogError ("Null Action" , this.gameObject);
	}

	public static void PlayRewardAnim (int count , Text rewardValueText , GetRewardAnim anim , System.Action rewardValueAction)
	{
		if (rewardValueText != null && anim != null)
		{
			rewardValueText.text = "+" + count.ToString ();
			anim.PlayAnim ();
			// The final true makes the delay ignore Time.timeScale.
			DOVirtual.DelayedCall (anim.animTime , () => { rewardValueAction.Invoke ();}
			 , true);
		}else
			rewardValueAction.Invoke ();
	}

	[System.Serializable]
	public class ActionConfigure
	{
		public float weight ;
		public UnityEvent action = new UnityEvent() ;

		public ActionConfigure ()
		{

		}

		public ActionConfigure (UnityAction action , float weight)
		{
			this.weight = weight ;
			this.action.RemoveAllListeners ();
			if ( action != null)
				this.action.AddListener (action);
		}
	}
}
