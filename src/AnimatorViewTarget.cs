/*
 * A global registry of camera view targets keyed by viewTargetId. Each instance adds itself to a
 * static list when enabled and removes itself when disabled, so lookups only ever find enabled
 * targets.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Animator view target.
/// </summary>
public class AnimatorViewTarget : EasyPrefabExData
{

    public int viewTargetId;
    public Transform viewTarget; 

    /// <summary>
    /// A single static list shared by every instance, kept in the order the targets were enabled.
    /// </summary>
    static List<AnimatorViewTarget> viewTaragetList = new List<AnimatorViewTarget>();

    /// <summary>
    /// Searches in linear order and returns the first match, so with duplicate ids the one enabled
    /// earliest wins.
    /// </summary>
    public static AnimatorViewTarget GetViewTarget(int id){
        for (int i = 0; i < viewTaragetList.Count; i++)
        {
            if (viewTaragetList[i].viewTargetId == id)
            {
                return viewTaragetList[i];
            }
        }

        Debug.LogError("Can't find Taraget Item with error id " + id + " --> Time " +Time.time);

        return null;
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<int>(viewTargetId, "viewTargetId");
    }

    void OnEnable(){
        viewTaragetList.Add(this);
    }

    void OnDisable(){
        viewTaragetList.Remove(this);
    }

	// Use this for initialization
	void Start () {
	
	}
}
