/*
 * Runs a cargo-placement step around a ContainerArea. The area is hidden at init, reparented onto
 * the nearest plate or double-truck body half a second later, and shown with its view when the
 * step starts. With forceParkOK, the CargoBox nearest the area is put straight into it. Otherwise
 * the box selected in UserVehicles starts its animation for the player to load. Update ends the
 * step as soon as the area is no longer empty.
 */
using UnityEngine;

public class CargoBoxMissionNode : MissionNode
{
	[Header("---------------------------------------------------------------------------------------------------------------------------",order =0)]
	public ContainerArea containerArea;
	public GameObject view;
	public GameObject ContainArea;
	public GameObject CargoArea;
	[Header("---------------------------------------------------------------------------------------------------------------------------",order =0)]
	public bool forceParkOK =false;//是否强制停好
	public bool isOnPlateBody=true;
	public bool isOnDoubleTruckBody;



	/// <summary>
	/// The three flags are registered under their field names so they are saved with the node's
	/// extra data.
	/// </summary>
	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<bool>(this.isOnPlateBody,"isOnPlateBody");
		this.RegisterValue<bool>(this.isOnDoubleTruckBody,"isOnDoubleTruckBody");
		this.RegisterValue<bool>(this.forceParkOK,"forceParkOK");
	}



	public override void MissionInit ()
	{
		base.MissionInit ();
		// SetParent runs 0.5 s later, after the lines below have found containerArea and hidden
		// it.
		Invoke("SetParent",0.5f);
		view.SetActive(false);
		// Falls back to the child named ContainArea when no area was assigned in the inspector.
		if(containerArea == null)
		{
			ContainArea =  transform.FindChild("ContainArea").gameObject;
			containerArea = ContainArea.GetComponent<ContainerArea>();
		}
		containerArea.gameObject.SetActive(false);
	}
	public void SetParent()
	{
		if(isOnPlateBody)
		{
			containerArea.transform.parent = UserVehicles.GetSington().GetNearestPlateBody(containerArea.transform).transform;
			// Keeps only the local height, centring the area on the body; for example, a local (2,
			// 1.5, -3) becomes (0, 1.5, 0).
			containerArea.transform.localPosition = Vector3.up* containerArea.transform.localPosition.y;
		}
		// If both flags are set, this parent is applied last and wins.
		if(isOnDoubleTruckBody)
		{
			containerArea.transform.parent = UserVehicles.GetSington().GetNearestDoubleTruckBody(containerArea.transform).transform;
			CargoArea.SetActive(false);
		}
	}
	public override void MissionStart ()
	{
		base.MissionStart ();
		containerArea.gameObject.SetActive(true);
		view.SetActive(true);
		if (forceParkOK) {
			CargoBox[] cbs = GameObject.FindObjectsOfType<CargoBox>();
			if(cbs.Length>0)
			{
				CargoBox disCb = cbs[0];
				// This is a linear nearest search; because the test is a strict greater-than, an
				// equally distant box never replaces the earlier one.
				for(int i=1 ;i<cbs.Length;i++)
				{
					float o1 = (disCb.transform.position - containerArea.transform.position).magnitude;
					float o2 = (cbs[i].transform.position - containerArea.transform.position).magnitude;
					if(o1>o2)
					{
						disCb= cbs[i];
					}
				}
				this.containerArea.SetFull(disCb);
				// The chosen box is snapped to the container's origin with no rotation, and the
				// area marker is hidden since no player placement is needed.
				disCb.transform.parent = this.containerArea.container.transform;
				disCb.transform.transform.localPosition = Vector3.zero;
				disCb.transform.transform.localRotation = Quaternion.identity;
			}
			this.ContainArea.SetActive(false);
		} else {
			CargoBox cb = UserVehicles.GetSington().nowCargoBox;
			cb.StartAnim();
		}
	}

	public void Update()
	{
		// Any content in the area ends the step, whether it was placed by the player or by the
		// forced placement at start.
		if(isActive&&!containerArea.isEmpty)
		{
			this.MissionComplete();
		}
	}

	public override void MissionComplete ()
	{
		this.view.SetActive(false);
		this.CargoArea.SetActive(false);
		this.ContainArea.SetActive(false);
		base.MissionComplete ();
	}
}
