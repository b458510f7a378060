/*
 * Spawns or reuses a vehicle at this node once the step is active, choosing the vehicle by
 * _carType. Case 0 loads a crane and case 1 a forklift from Resources using the current mode's car
 * key. Cases 2 to 4 clone the plane, small car and truck references. Update spawns once, and
 * positioning follows either at once or 0.1 s later. Unless onlySetPosition is set, the car is
 * then registered and made the current vehicle, and the step completes.
 */
using UnityEngine;

public class InstantiateCar : MissionNode
{
	public GameObject view;
	public VehicleMachineCtrl constructionCrane;
	public VehicleMachineCtrl forkLift;
	public VehicleMachineCtrl plane;
	public VehicleMachineCtrl smallCar;
	public VehicleMachineCtrl truck;
	private VehicleMachineCtrl thisCar;
	[Header("---------------------------------------------------------------------------",order =0)]
	[Range(0,4)]//限制输入范围
	[SerializeField]
	[Header("0=吊机，1=叉车，2=飞机，3=小汽车，4=卡车头",order=1)]
	public int _carType;
	public bool AutoInstantiate=true;
	/// <summary>
	/// Makes Update spawn at most once for this component.
	/// </summary>
	private bool doOnce=true;


	public bool onlySetPosition;//只是设置位置

	public override void MissionInit ()
	{
		base.MissionInit();
		this.view.SetActive(false);
	}

	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<int>(this._carType,"_carType");
		this.RegisterValue<bool>(this.AutoInstantiate,"AutoInstantiate");
		this.RegisterValue<bool>(this.onlySetPosition,"onlySetPosition");
	}

	/// <summary>
	/// Starting does no work itself; when AutoInstantiate is off, Update never spawns and nothing
	/// here completes the step.
	/// </summary>
	public override void MissionStart ()
	{
		base.MissionStart ();
	}

	void Update()
	{
		if(doOnce&&isActive&&AutoInstantiate)
		{
			doOnce=false;
			DoInstantiate();
			// With onlySetPosition the car is placed in the same frame; otherwise DOTween places
			// it 0.1 s later.
			if(onlySetPosition)
			{
				SetCarPosition();
			}
			else
			{
				DG.Tweening.DOVirtual.DelayedCall(0.1f,SetCarPosition);
			}

		}
	}

	void SetCarPosition()
	{
		thisCar.SetPosition(this.transform);
		if(!onlySetPosition)
		{
			// A newly spawned car is added to the vehicle list and switched to; a reused one is
			// only moved.
			UserVehicles.GetSington().vehicles.Add(this.thisCar);
			UserVehicles.GetSington().ChangeVehicle(thisCar.gameObject);
		}

		// Whenever the vehicle is a forklift, its lift values are initialised after placement, for
		// new and reused forklifts alike.
		if(_carType == 1)
		{
			ForkliftControl fc = this.thisCar.GetComponent<ForkliftControl>();
			fc.InitLiftItemVale();
		}
		this.MissionComplete();

	}

	public void DoInstantiate()
	{
		switch(this._carType)
		{
		case 0:
			GameObject tempOb = (GameObject)UnityEngine.Object.Instantiate( Resources.Load("Bus/ConstructionCrane/"+CarParkGameRule.single.modeData.nowCar.Key) ,transform.position,transform.rotation);
			thisCar = tempOb.GetComponent<VehicleMachineCtrl>();
			UserVehicles.GetSington().userCrane.Add(thisCar);
			break;
		case 1:
			string forkName = CarParkGameRule.single.modeData.nowCar.Key;
			// In forklift career mode, the key comes from the current level's entry; for example,
			// level 1 reads Car_list[0].
			if(ModeInfo.GetSington().nowModeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer)
			{
				forkName = ModeInfo.GetSington().GetNowModeData(false).Car_list[ModeInfo.GetSington().GetNowModeData(false).nowlevel-1].Key;
			}
			GameObject oldForklift = null;
			// An existing vehicle named Forklift is reused only when onlySetPosition is set.
			if (onlySetPosition) {
					oldForklift = UserVehicles.GetSington ().GetVehicleByName ("Forklift");
			}
			if (oldForklift!= null) {
				thisCar = oldForklift.GetComponent<VehicleMachineCtrl> ();
			}
			// When no forklift can be reused, onlySetPosition is cleared, so Update takes the
			// delayed path and SetCarPosition also registers and switches to the new forklift.
			if (oldForklift == null||!onlySetPosition) {
				onlySetPosition=false;
				GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate( Resources.Load("Bus/Forklift/"+forkName) ,transform.position,transform.rotation);
				thisCar = tempObj.GetComponent<VehicleMachineCtrl>();
				UserVehicles.GetSington().userCrane.Add(thisCar);
			}
			break;
		case 2:
			// Cases 2 to 4 are not added to userCrane.
			GameObject tempOb2 = (GameObject)UnityEngine.Object.Instantiate( plane.gameObject ,transform.position,transform.rotation);
			thisCar = tempOb2.GetComponent<VehicleMachineCtrl>();
			break;
		case 3:
			GameObject tempOb3 = (GameObject)UnityEngine.Object.Instantiate( smallCar.gameObject ,transform.position,transform.rotation);
			thisCar = tempOb3.GetComponent<VehicleMachineCtrl>();
			break;
		case 4:
			GameObject tempOb4 = (GameObject)UnityEngine.Object.Instantiate( truck.gameObject ,transform.position,transform.rotation);
			thisCar = tempOb4.GetComponent<VehicleMachineCtrl>();
			break;

		default:
			break;
		}

	}

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
