/*
 * Manages a cargo box in forklift play. Start can pick a random material and a random visible
 * good, moves the rigidbody's center of mass to specialCom, and subscribes to the forkliftGetBox
 * notification. Update stands the box upright once it has stayed tipped past minErrorAngle for
 * minErrorDuration seconds while off the forklift. forkliftGetBox gives the current good new
 * normal materials.
 */
using UnityEngine;

public class ForkliftBox : MonoBehaviour {
    public Transform specialCom;
    Rigidbody _rigid;
    public Material[] colorfulMaterial;
    public int id;
    public int goodId;
    public MeshRenderer meshRenderer;
    public bool isOnForklift;
    public bool useRandomGoods;
    public GameObject[] goods;
    public GameObject boxAddTimeGroundTrigger;
    public Material preBoxMaterial;
    public Material preItemsMaterial;
    public Material normalBoxMaterial;
    public Material normalItemsMaterial;
    public bool firstChangeMaterial;
    public bool useRendomID = true;
    GameObject nowGood;
    
    public bool isonBox;

    [Header ("Error Angle Reset Info")]
    public float minErrorAngle = 80;
    public float minErrorDuration = 2;
    public float nowErrorDuration;

    public Rigidbody Rigid
    {
        get
        {
            if (_rigid == null)
            {
                _rigid = GetComponent<Rigidbody>();
            }

            return _rigid;
        }
    }

    // Use this for initialization
    void Start () {
        if (useRendomID)
        {
            RandomColor();
        }
        if (useRandomGoods)
        {
            RandomGoods();
        }
        SetCenterOfMass();
        NotificationCenter.DefaultCenter.AddObserver(this, "forkliftGetBox"); 
    }
    [ContextMenu("SetCenterOfMass")]
    void SetCenterOfMass()
    {
        if (specialCom != null && Rigid != null)
        {
            // InverseTransformPoint puts specialCom's world position into the box's local space,
            // which is the space centerOfMass expects.
            Rigid.centerOfMass = transform.InverseTransformPoint(specialCom.transform.position);
        }
    }
    void Update()
    {
        // The timer grows only while the box is off the forklift and tipped; any other frame
        // zeroes it, so the tilt must last without a break.
        if (!isOnForklift && InErrorEulerAngles())
        {
            nowErrorDuration += Time.deltaTime;
        }
        else
        {
            nowErrorDuration = 0;
        }

        // With the default of 2, a box left on its side for two seconds is reset; the next upright
        // frame then zeroes the timer.
        if(nowErrorDuration >= minErrorDuration)
        {
            resetItem();
        }

    }

	[ContextMenu ("RandomGoods")]
    public void RandomGoods()
    {
        for (int i = 0; i < goods.Length; i++)
        {
            goods[i].SetActive(false);
        }
        // The integer Random.Range excludes its upper bound, so id runs from 0 to goods.Length -
        // 1.
        int id = UnityEngine.Random.Range(0, goods.Length);
        goodId = id;
        nowGood = goods[id];
        goods[id].SetActive(true);
    }

	[ContextMenu ("RandomColor")]
    public void RandomColor()
    {
        id = UnityEngine.Random.Range(0, colorfulMaterial.Length);
        meshRenderer.material = colorfulMaterial[id];
    }
    public bool InErrorEulerAngles()
    {
        bool inErroAngle = false;
        // The angle is 0 when upright, 90 when on a side and 180 when upside down.
        if (Vector3.Angle(transform.up, Vector3.up) > minErrorAngle)
        {
            inErroAngle = true;
        }
        return inErroAngle;
    }

	[ContextMenu("复位")]
    public void resetItem()
    {
        // Keeps only the yaw and zeroes pitch and roll, so the box stands upright on its current
        // heading.
        transform.eulerAngles = Vector3.up * transform.eulerAngles.y;
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.layer == LayerMask.NameToLayer("Ground") && UserVehicles.GetSington().nowUserCar != null)
        {
            // On touching the Ground layer, the box turns to face the player's current car.
            transform.forward = UserVehicles.GetSington().nowUserCar.transform.position - transform.position;
        }
    }

    void OnTriggerExit(Collider collider)
    {
    }

    public void forkliftGetBox()
    {
        // If RandomGoods never ran, the first active good becomes the current one.
        if(nowGood == null)
        {
            for (int i = 0; i < goods.Length; i++)
            {
                if(goods[i].activeSelf)
                {
                    nowGood = goods[i];
                    break;
                }
            }
        }
        GoodsClasses goodinfo = nowGood !=  null ? nowGood.GetComponent<GoodsClasses>() : null ;
        if (goodinfo != null)
        {
            Material useMaterial;
            if (goodinfo.item == GoodsClasses.ItemType.box)
            {
                // One new Material is made on each call and shared by all of the good's objs.
                useMaterial = new Material(normalBoxMaterial);
            }
            else
            {
                useMaterial = new Material(normalItemsMaterial);
            }

            for (int i = 0; i < goodinfo.objs.Length; i++)
            {
                goodinfo.objs[i].GetComponent<MeshRenderer>().material = useMaterial;
            }
        }
        if (nowGood != null)
        {
			Renderer[] renders = nowGood.GetComponentsInChildren<Renderer> ();
			for (int i = 0; i < renders.Length; i++)
			{
				ForkliftBoxMaterialList.ChangeState (renders [i], false);
			}
        }
        firstChangeMaterial = true;
    }
}
