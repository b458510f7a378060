using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One step of a level's mission. Start initialises it; MissionStart makes it active; a completed
/// step starts its nextNodes, or without any the step that follows it in the level's hierarchy.
/// </summary>
public class MissionNode : EasyPrefabExData
{
    public bool isActive;
    /// <summary>
    /// The step completes by itself on the frame after it starts.
    /// </summary>
    public bool isAutoComplete;
    public List<MissionNode> nextNodes = new List<MissionNode>();

    void Start()
    {
        MissionInit();
    }

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<bool>(isAutoComplete, "isAutoComplete");
    }

    public virtual void MissionInit()
    {
    }

    public virtual void MissionStart()
    {
        isActive = true;
        if (isAutoComplete)
        {
            Invoke("MissionComplete", 0f);
        }
    }

    /// <summary>
    /// Only an active step completes, so a second call starts no step twice.
    /// </summary>
    public virtual void MissionComplete()
    {
        if (!isActive)
        {
            return;
        }
        isActive = false;
        List<MissionNode> nodes = nextNodes.Count > 0 ? nextNodes : GetFollowingNode();
        for (int i = 0; i < nodes.Count; i++)
        {
            nodes[i].MissionStart();
        }
    }

    List<MissionNode> GetFollowingNode()
    {
        List<MissionNode> nodes = new List<MissionNode>();
        MissionNode[] allNodes = transform.root.GetComponentsInChildren<MissionNode>();
        int index = System.Array.IndexOf(allNodes, this);
        if (index >= 0 && index + 1 < allNodes.Length)
        {
            nodes.Add(allNodes[index + 1]);
        }
        return nodes;
    }
}
