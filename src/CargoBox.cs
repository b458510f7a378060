/*
 * Marks an object the crane can load, holds its size and toggles an optional teaching animation.
 * Start subscribes to "StartAnim" and registers cargo boxes and small cars with the user vehicles
 * list. StartAnim shows the animation, SetNotAlone hides it once the object is loaded, and Reset
 * returns the object to the unloaded state.
 */
using UnityEngine;

public class CargoBox : MonoBehaviour
{

    /// <summary>
    /// True while unloaded; SetNotAlone clears it and Reset sets it again.
    /// </summary>
    public bool isAlone = true;
    public Vector3 positionOffset = Vector3.zero;
    public Vector3 cargoSize = Vector3.zero;
    public string name = "Cargo";
    public CraneLimitTriggerCombos triggerCombos;
    public bool isSmallCar;
    public bool isCargoBox;
    public GameObject teachAnimObj;

    public void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "StartAnim");
        if (teachAnimObj != null)
        {
            teachAnimObj.SetActive(false);
        }

        if (isCargoBox || isSmallCar)
        {
            UserVehicles.GetSington().cargoBoxs.Add(this);
        }
    }
    /// <summary>
    /// Both properties read cargoSize: for (2, 1.5, 4), length is 4 and height is 1.5.
    /// </summary>
    public float length
    {
        get
        {
            return cargoSize.z;
        }
    }

    public float height
    {
        get
        {
            return cargoSize.y;
        }
    }

    public void StartAnim()
    {
        if (teachAnimObj != null)
        {
            teachAnimObj.SetActive(true);
        }
    }

    [ContextMenu("SetBeLoaded")]
    public void SetNotAlone()
    {
        isAlone = false;

        if (teachAnimObj != null)
        {
            teachAnimObj.SetActive(false);
        }
    }


    [ContextMenu("Reset")]
    public void Reset()
    {
        // In edit mode the context menu entry does nothing.
        if (!Application.isPlaying)
        {
            return;
        }
        // The object moves to its root's parent and keeps its world pose.
        transform.SetParent(transform.root.parent, true);
        // The Rigidbody is removed two seconds later, not at once.
        Invoke("DestroyRigi", 2);
        isAlone = true;
        triggerCombos.ResetTrigger();
    }

    public void DestroyRigi()
    {
        if (transform.GetComponent<Rigidbody>() != null)
        {
            Destroy(transform.GetComponent<Rigidbody>());
        }
    }
}
