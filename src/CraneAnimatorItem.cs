/*
 * Plays a crane's list of JointItemSequenceAction steps one after another and reports when they
 * are all done. Items register themselves in a static list while enabled, and
 * CraneAnimatorItem.GetTarget finds them by itemId. StartAction copies actionList into a queue.
 * Each action is started with NextAction as its completion callback, so the chain moves on only
 * when the running action calls back. When the queue is empty, FinishAction logs and calls
 * finishCallback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDataEditor;
using JointItems;

public class CraneAnimatorItem : EasyPrefabExData
{

    public int itemId;
    [GameDataEditor.ReadOnly]
    [SerializeField]
    JointItemSequenceAction currentAction;
    public List<JointItemSequenceAction> actionList = new List<JointItemSequenceAction>();
    [SerializeField]
    List<JointItemSequenceAction> waitingList = new List<JointItemSequenceAction>();
    public Action finishCallback;

    static List<CraneAnimatorItem> itemList = new List<CraneAnimatorItem>();
    /// <summary>
    /// Returns the first enabled item with this id, or logs and returns null when there is none.
    /// </summary>
    public static CraneAnimatorItem GetTarget(int id)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].itemId == id)
            {
                return itemList[i];
            }
        }

        Debug.LogError("Can't find Taraget Item with error id " + id + " --> Time " + Time.time);

        return null;
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<int>(itemId, "itemId");
    }

    void OnEnable()
    {
        itemList.Add(this);
    }

    void OnDisable()
    {
        itemList.Remove(this);
    }

    // Use this for initialization
    void Start()
    {

    }
    [ContextMenu("StartAction")]
    public void StartAction()
    {
        StartAction(null);
    }

    public void StartAction(Action callback)
    {
        // Starting again replaces the previous callback and throws away the rest of the old queue.
        finishCallback = callback;
        currentAction = null;
        waitingList.Clear();
        // The queue is filled from a copy, so actionList itself is never consumed.
        waitingList.AddRange(actionList);
        NextAction();
    }

    void NextAction()
    {
        if (waitingList.Count > 0)
        {
            // Takes actions from the front, so they run in list order.
            currentAction = waitingList[0];
            waitingList.RemoveAt(0);
            currentAction.BeginSequenceAction(NextAction);
        }
        else
        {
            // With an empty actionList, this runs straight away and calls finishCallback inside
            // StartAction.
            FinishAction();
        }
    }

    void FinishAction()
    {
        Debug.Log(gameObject.name + "FinishAction " + actionList.Count + " --> Time" + Time.time, gameObject);
        if (finishCallback != null)
        {
            finishCallback();
        }
    }
}
