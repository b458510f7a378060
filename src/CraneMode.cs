/*
 * Loads a crane-mode map through the parent uteMapLoader and places it under this node. The node
 * then reveals the map's ContainerAreas one at a time, lowest first. nowIndex is saved into and
 * restored from extra data so that the same map index is loaded. ContainOK calls raise a counter,
 * and FreshAreaContainArea notifications reveal the next area. Update finishes the step once the
 * count reaches the number of areas, and not before a ten-second countdown has run out.
 */
using System.Collections.Generic;
using UnityEngine;

public class CraneMode : MissionNode
{
	public Transform loadPosition;
	public GameObject nowMap;

	public int containerAreasNumber;
	/// <summary>
	/// Starts at 100 so the completion test cannot pass before SearchContainerAreas sets the real
	/// count.
	/// </summary>
	private int areaNumber=100;
	public List<ContainerArea> containerAreas;

	private bool startCheck;
	/// <summary>
	/// Seconds left before completion may be checked; Update counts this down from the first frame,
	/// whether or not the node is active.
	/// </summary>
	private float delayTime=10.0f;

	public int nowIndex;
	public override void MissionInit ()
	{
		base.MissionInit ();
		this.loadPosition.GetComponent<SpriteRenderer>().enabled = false;
	}

	public override void GetExData ()
	{
		base.GetExData ();
		nowIndex = base.gameObject.GetComponentInParent<uteMapLoader>().currentMapIndex;
		this.RegisterValue<int>(this.nowIndex,"nowIndex");
	}

	public override void SetExData (List<EasyPrefabsStringData> list)
	{
		base.SetExData (list);
		// Pushes the restored index back into the loader so a later LoadMap uses it.
		base.gameObject.GetComponentInParent<uteMapLoader>().currentMapIndex = nowIndex;
	}

	public override void MissionStart ()
	{
		base.MissionStart ();
		base.gameObject.GetComponentInParent<uteMapLoader>().currentMapIndex = nowIndex;
		// Load and then SetPosition each wait 0.5 s, so the map is placed about one second after
		// start.
		Invoke("Load",0.5f);
		NotificationCenter.DefaultCenter.AddObserver(this, "FreshAreaContainArea");
	}

	[ContextMenu("Load")]
	public void Load()
	{
		base.gameObject.GetComponentInParent<uteMapLoader>().LoadMap();
		Invoke("SetPosition",0.5f);
	}

	public void SetPosition()
	{
		nowMap = base.gameObject.GetComponentInParent<uteMapLoader>().nowMAP ;
		nowMap.transform.parent = transform;
		nowMap.transform.localPosition = Vector3.zero;
		nowMap.transform.localEulerAngles = Vector3.zero;
		SearchContainerAreas();
    }

	public void SearchContainerAreas()
	{
		ContainerArea[] areas = transform.GetComponentsInChildren<ContainerArea>();
		// AddRange appends, so any areas already in the list remain and are included in
		// areaNumber.
		this.containerAreas.AddRange(areas);
		this.startCheck = true;
		this.areaNumber = containerAreas.Count;
		for(int i=0;i<containerAreas.Count;i++)
		{
			containerAreas[i].gameObject.SetActive(false);
		}
		this.FreshAreaContainArea();
	}

	public void FreshAreaContainArea()
	{
		ContainerArea tempArea = this.GetOneContainArea();
		if(tempArea != null)
		{
			tempArea.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Returns null when the list is empty. A single area is returned but left in the list.
	/// Otherwise the result moves to any area at least 0.5 lower than the current pick, and that
	/// pick is removed. For example, with heights 2.0, 1.8 and 1.0, the 1.8 area does not qualify
	/// (0.2 lower), so the 1.0 area is chosen and removed.
	/// </summary>
	public ContainerArea GetOneContainArea()
	{
		if(containerAreas.Count == 0)
		{
			return null;
		}
		if(containerAreas.Count == 1)
		{
			return containerAreas[0];
		}
		ContainerArea result = containerAreas[0];
		for(int i=0;i<containerAreas.Count;i++)
		{
			if(result.transform.position.y - containerAreas[i].transform.position.y >=0.5f)
			{
				result= containerAreas[i];
			}
		}
		containerAreas.Remove(result);
		return result;
	}

	public void Update()
	{
		if(delayTime >0 )
		{
			delayTime-=Time.deltaTime;
		}

		if(isActive&&delayTime<=0&&containerAreasNumber >= areaNumber&&startCheck)
		{
			this.MissionComplete();
		}
	}

	public void ContainOK()
	{
		this.containerAreasNumber ++;
		Debug.Log("ContainOK");
	}

	public override void MissionComplete ()
	{

		base.MissionComplete ();
	}
}
