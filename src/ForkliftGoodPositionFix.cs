/*
 * Snaps forklift boxes onto the forklift. When a box not yet on the forklift enters this trigger,
 * the zone stops the parent vehicle, tweens the box to fixPosition over one second and marks it as
 * on the forklift; when a box leaves, the mark is cleared. After either event the zone ignores
 * boxes until a cooldown in Update ends, so a box crossing the edge is not handled repeatedly. It
 * also starts or stops the colour pulse of the matching delivery zone and runs box and tip hooks
 * in some forklift modes. A separate stop zone can cut the tween short through KillFixTween.
 */
using UnityEngine;

using DG.Tweening;

public class ForkliftGoodPositionFix : MonoBehaviour
{
    public Transform fixPosition;

    public Color AreaColor = Color.green;

    public bool canUse = true;
    public float waitTime = 1;
    public float times = 1;

    public bool forceStopVehicle = true;

    public ForkliftBox forkliftBox;

    private Rigidbody parentRigidbody;

    private GameObject target;

    public ForkliftMode forkliftMode;
    /// <summary>
    /// 如果没法了就等着 要不会频繁的出发倒计时
    /// 这个倒计时让出列的另一个判断生效
    /// </summary>
    public void Update()
    {
        if (!canUse)
        {
            // The first cooldown uses the times value set in the Inspector, and later ones reset
            // to waitTime, so with both at 1 each pause lasts one second.
            times -= Time.deltaTime;
            if (times <= 0)
            {
                canUse = true;
                times = waitTime;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ForkliftBox" && canUse)
        {
            Debug.Log(GetType().Name + " OnTriggerEnter  :" + other.gameObject.name + " --> Time " + Time.time, other.gameObject);
            if (!other.GetComponent<ForkliftBox>().isOnForklift)
            {
                forkliftBox = other.GetComponent<ForkliftBox>();
                SetStored(other.gameObject);
                canUse = false;
                if (forkliftMode == null)
                {
                    forkliftMode = FindObjectOfType<ForkliftMode>();
                }
                if (forkliftMode != null)
                {
                    // The delivery zone is chosen by the box's id, so that id must index
                    // forkliftBoxAreas.
                    forkliftMode.forkliftBoxAreas[forkliftBox.id].matColorAnim.StartMaterialAnimation();
                }

                if (CarParkGameRule.single.modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftLevel ||
               CarParkGameRule.single.modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftCareer)
                {
                    if (!other.GetComponent<ForkliftBox>().firstChangeMaterial)
                    {
                        other.GetComponent<ForkliftBox>().forkliftGetBox();
                    }
                }

                if (CarParkGameRule.single.modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftLevel &&
                    CarParkGameRule.single.modeData.nowlevel == 1
                    )
                {
                    if (CarParkGameRule.single.modeData.nowlevel == 1)
                    {
                         CarParkGameRule.single.showTip3();
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ForkliftBox" && canUse)
        {
            // Any box that leaves has its mark cleared, even one this zone did not store;
            // forkliftBox is only used to find the zone whose pulse to stop.
            SetUnStored(other.gameObject);
            canUse = false;
            if (forkliftMode == null)
            {
                forkliftMode = FindObjectOfType<ForkliftMode>();
            }
            if (forkliftMode != null && forkliftBox != null)
            {
                forkliftMode.forkliftBoxAreas[forkliftBox.id].matColorAnim.StopMaterialAnimation();
            }
            forkliftBox = null;
        }
    }

    public void KillFixTween()
    {
        if (target != null)
            target.transform.DOKill();
    }

    //放在车上
    public void SetStored(GameObject obj)
    {
        if (forceStopVehicle)
        {
            if (parentRigidbody == null)
            {
                // GetComponentInParent also checks this object itself, and the result is cached
                // for later boxes.
                parentRigidbody = transform.GetComponentInParent<Rigidbody>();
            }
            parentRigidbody.velocity = Vector3.zero;
            parentRigidbody.angularVelocity = Vector3.zero;
        }

        obj.transform.DOMove(fixPosition.position, 1);
        Vector3 targetBoxForward = this.transform.forward;
        targetBoxForward.y = 0;
        Vector3 targetPositionForward = obj.transform.forward;
        targetPositionForward.y = 0;

        // Headings are compared flat against this zone's forward. Past 90 degrees the box is
        // turned to fixPosition's yaw minus 180, so it keeps its end-for-end orientation rather
        // than spinning round.
        if (Vector3.Angle(targetBoxForward, targetPositionForward) > 90)
        {
            obj.transform.DORotate(new Vector3(fixPosition.eulerAngles.x, fixPosition.eulerAngles.y - 180, fixPosition.eulerAngles.z), 1);
        }
        else
        {
            obj.transform.DORotate(fixPosition.eulerAngles, 1);
        }

        Rigidbody r = obj.GetComponent<Rigidbody>();
        r.velocity = Vector3.zero;
        r.isKinematic = true;

        target = obj;
        // The box stays kinematic for 0.5 seconds of the one-second tween, then physics takes it
        // back.
        Invoke("SetisKinematicFalse", 0.5f);
        r.angularVelocity = Vector3.zero;

        obj.GetComponent<ForkliftBox>().isOnForklift = true;

    }
    public void SetisKinematicFalse()
    {
        if (target != null)
        {
            target.GetComponent<Rigidbody>().isKinematic = false;
            target = null;
        }
    }


    //移除
    public void SetUnStored(GameObject obj)
    {
        obj.GetComponent<ForkliftBox>().isOnForklift = false;
    }

    void OnDrawGizmos()
    {
        if (canUse)
        {
            Gizmos.color = AreaColor;
            Gizmos.DrawCube(transform.position, transform.localScale);
        }
    }

}
