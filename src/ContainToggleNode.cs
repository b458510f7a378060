/*
 * A mission step that opens or closes one container. During MissionInit it searches its parent's
 * children for the ContainControlNode with the same containId and moves itself onto that
 * container's position. On start it applies targetStateFlag through the container, passing
 * openSideIds, and only then runs the base start. The context-menu commands let you run the search
 * and the toggle from the editor.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContainToggleNode : MissionNode {
	
    [Header("Contain Infos")]
    public int containId;
    public bool targetStateFlag;
    public ContainControlNode targetContain;
    public List<int> openSideIds = new List<int>();

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<int>(containId, "containId");
        RegisterValue<bool>(targetStateFlag, "targetStateFlag");
        RegisterListValue<int>(openSideIds, "openSideIds");
    }

    [ContextMenu("SearchContain")]
    public void SearchContain()
    {
        // With no parent there is nothing to search, and any earlier targetContain is left as it
        // was.
        if (transform.parent == null)
        {
            return;
        }
        // Clearing the link first means a failed search leaves no stale container behind.
        targetContain = null;
        // By default GetComponentsInChildren skips inactive objects, so a container on an inactive
        // object is not found.
        var allcandidates = transform.parent.GetComponentsInChildren<ContainControlNode>();
        for (int i = 0; i < allcandidates.Length; i++)
        {
            if (allcandidates[i].containId == containId)
            {
                // When two containers share the id, an error is logged and the later one in the
                // search order is kept.
                if (targetContain != null && targetContain != allcandidates[i])
                {
                    Debug.LogError("Old Contain " + targetContain.gameObject.name + "Conflict id with " + allcandidates[i].gameObject, gameObject);
                }
                targetContain = allcandidates[i];
            }
        }

        if (targetContain == null)
        {
            Debug.LogError("error contain id " + containId + " all length :" + allcandidates.Length, gameObject);
        }
        else
        {
            // Snaps this node onto the container it found.
            transform.position = targetContain.transform.position;
        }
    }

    [ContextMenu("OpenContain")]
    public void OpenContain()
    {        
        ToggleContainState(true);
    }

    [ContextMenu("CloseContain")]
    public void CloseContain()
    {
        ToggleContainState(false);
    }

    public void ToggleContainState(bool openContainFlag)
    {
        // Without a container found by SearchContain, the toggle only logs an error.
        if (targetContain == null)
        {
            Debug.LogError("null contain, id:" + containId, gameObject);
            return;
        }
        targetContain.ToggleContainState(openContainFlag, openSideIds);
    }

    public override void MissionInit()
    {
        base.MissionInit();
        SearchContain();
    }

    public override void MissionStart()
    {
        // The container state is applied before base.MissionStart runs.
        ToggleContainState(targetStateFlag);
        base.MissionStart();
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
