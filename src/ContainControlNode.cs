/*
 * A container whose side objects are shown or hidden as a group, found by ContainToggleNode
 * through containId.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContainControlNode : EasyPrefabExData {
	
    [Header("Contain Infos")]
    public int containId;
    public List<GameObject> sideItems = new List<GameObject>();

    public override void GetExData()
    {
        base.GetExData();
        RegisterValue<int>(containId, "containId");
    }

    [ContextMenu("CloseContain")]
    public void CloseContain()
    {
        ToggleContainState(false, null);
    }

    public void ToggleContainState(bool openContainFlag, List<int> openSideIds)
    {
        for (int i = 0; i < sideItems.Count; i++)
        {
            // Closing makes every side active and never reads openSideIds, which is why
            // CloseContain can pass null. Opening hides only the sides whose index is in the list.
            // For example, with three sides and openSideIds {1}, sides 0 and 2 stay active and
            // side 1 is hidden.
            bool shouldOpen = !openContainFlag || !openSideIds.Contains(i);
            // SetActive is called only when the state actually changes.
            if (sideItems[i].activeSelf != shouldOpen)
            {
                sideItems[i].SetActive(shouldOpen);
            }
        }
    }
	
}
