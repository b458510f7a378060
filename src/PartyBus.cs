/*
 * Applies a car's saved paint and wheels to its materials or wheel models, and sets the
 * controller's steering and top speed from the car's level. Car data comes from Garage while one
 * exists; otherwise it is looked up by CarName and cached in _cardata. The component listens for
 * three notifications: one for the saved look, and one each for temporary paint and wheel
 * previews.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBus : MonoBehaviour {
	public RCCCarControllerV2 carControl;

	[Header("Body Info")]
	public GameObject nowConnetBody;
	public bool changeCarTexture = false;
	public Material body;
	[ReadOnly]
	Texture bodyTexture;

	[Header("Wheel Info")]
	public bool changeWheelModel = false;
	public Material wheel;
	[ReadOnly]
	Texture wheelTexture;
	public Transform[] wheelTransforms;

	public bool donotChange = false;

	public string CarName = "car1";

	[ReadOnlyAttribute, SerializeField]
	GDECarData _cardata;

	public GDECarData cardata
	{
		get
		{
			// While a Garage exists, its data is re-read on every access, so the getter always
			// reflects garage changes.
			if(Garage.garage != null)
			{
				_cardata = Garage.garage.GetCarData(CarName);
			}
			else if(_cardata.IsNullOrEmpty())
			{
				GDEDataExtensions.TryGetCustom(CarName, out _cardata);
			}
			return _cardata;
		}
	}


	void Awake () {
		if (carControl == null)
		{
			carControl = GetComponent<RCCCarControllerV2>();
		}
		FreashPartyBusSurface ();
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashPartyBusSurface");
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashPartyBusSurface_Temp_Color");
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashPartyBusSurface_Temp_Wheel");
	}

	public void FreashPartyBusSurface()
	{
		if (donotChange)
			return;

		FreshPaint (cardata.nowpaint);
		FreshWheel (cardata.nowwheel);

		if (carControl != null) 
		{
			// Stats grow linearly with level: handl 30, handlAdd 2 and nowLevel 3 give a steer
			// angle of 36.
			carControl.steerAngle = cardata.handl + cardata.nowLevel * cardata.handlAdd;
			carControl.maxspeed = cardata.speed + cardata.nowLevel * cardata.speedAdd;
		}
	}

	public void FreashPartyBusSurface_Temp_Color()
	{
		if (donotChange)
			return;

		FreshPaint (cardata.temppaint);
	}

	public void FreashPartyBusSurface_Temp_Wheel()
	{
		if (donotChange)
			return;

		FreshWheel (cardata.tempwheel);
	}

	void FreshPaint(GDEItemData paintData)
	{
		if(body != null)
		{
			// Without texture mode only _Color is set. In texture mode, the texture is loaded from
			// Resources/CarTex only when its name differs from the paint's resouce, which avoids
			// reloading the same texture.
			if (!changeCarTexture) 
			{
				body.SetColor ("_Color",  paintData.paintcolor);
			}
			else if (bodyTexture == null || bodyTexture.name != paintData.resouce) 
			{
				bodyTexture = (Texture)Resources.Load("CarTex/" + paintData.resouce);
				body.SetTexture ("_MainTex", bodyTexture);
			}
		}
	}

	void FreshWheel(GDEItemData wheelData)
	{
		if (!changeWheelModel)
		{
			if (wheel != null)
			{
				if (wheelTexture == null || wheelTexture.name != wheelData.resouce)
				{
					wheelTexture = (Texture)Resources.Load("CarTex/" + wheelData.resouce);
					wheel.SetTexture("_MainTex", wheelTexture);
				}
			}
		}
		else
		{
			string wheelModelName = wheelData.resouce;
			for (int i = 0; i < wheelTransforms.Length; ++i) 
			{
				Transform tran = wheelTransforms[i];

				GameObject go = Instantiate(Resources.Load<GameObject>("Wheel/" + wheelModelName) , tran.position , tran.rotation) as GameObject;
				go.transform.localScale = tran.localScale;
				go.transform.SetParent(tran.parent);
				// The array slot points to the new instance before the old wheel is destroyed, so
				// later swaps act on the current models.
				wheelTransforms[i] = go.transform;
				Destroy(tran.gameObject);
			}
		}
	}
}
