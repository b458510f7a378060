/*
 * Trailer set-up and lights. Start restores a local pose saved with SaveData and makes the body
 * kinematic with its centre of mass at center. Half a second later the trailer detaches to the
 * root's parent. The light setters toggle optional lamp objects.
 */
using UnityEngine;

public class Trailer : MonoBehaviour
{
    public Transform center;
    public Vector3 pos;
    public Vector3 angle;
    public GameObject leftBackLight; //左尾灯
    public GameObject rightBackLight;//右尾灯
    public GameObject backRunLight;//倒车灯
    public GameObject breakLight;//刹车灯

    void Start()
    {
        // Uses center's localPosition, which matches the body-local point only when center is a
        // direct child.
        GetComponent<Rigidbody>().centerOfMass = center.localPosition;
        GetComponent<Rigidbody>().isKinematic = true;
        transform.localPosition = pos;
        transform.localEulerAngles = angle;

        // Init runs by name 0.5 s later; until then the trailer stays under its current parent in
        // the restored local pose.
        Invoke("Init", 0.5f);
    }

    void Init()
    {
        // Passing true keeps the world position and rotation, so the trailer stays where it was
        // when it is detached.
        transform.SetParent(transform.root.parent,true);
    }

    #region 灯光

    //左灯  
    public void SetLeftBackLight(bool active)
    {
        if (leftBackLight != null)
        {
            leftBackLight.SetActive(active);
        }
    }

    //右尾灯
    public void SetRightBackLight(bool active)
    {
        if (rightBackLight != null)
        {
            rightBackLight.SetActive(active);
        }
    }

    //倒车灯
    public void SetBackRunLight(bool active)
    {
        if (backRunLight != null)
        {
            backRunLight.SetActive(active);
        }
    }

    //刹车灯
    public void SetBreakLight(bool active)
    {
        if (breakLight != null)
        {
            breakLight.SetActive(active);
        }
    }

    [ContextMenu("SearchLightObject")]
    void SearchLightObject()
    {
        // Searches only this object and its active children; if several share a name, the last one
        // found wins.
        Transform[] transformList = transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < transformList.Length; i++)
        {
            if (transformList[i].gameObject.name == "LeftLight")
            {
                leftBackLight = transformList[i].gameObject;
            }
            if (transformList[i].gameObject.name == "RightLight")
            {
                rightBackLight = transformList[i].gameObject;
            }
            if (transformList[i].gameObject.name == "BackLight")
            {
                backRunLight = transformList[i].gameObject;
            }
            if (transformList[i].gameObject.name == "BreakLight")
            {
                breakLight = transformList[i].gameObject;
            }
        }
    }
    #endregion

    #region 改变位置
    public void Connect()
    {

    }
    [ContextMenu("SaveData")]
    void SaveData()
    {
        // Capture the current pose in the editor so that Start restores it.
        pos = transform.localPosition;
        angle = transform.localEulerAngles;
    }
    #endregion
}
