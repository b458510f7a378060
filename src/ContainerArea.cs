/*
 * Manages a storage slot for cargo. At Start it can hide a placeholder and spawn goods in its
 * place, hand a parking target to the user car's disc two seconds later, and switch to crane mode
 * in the forklift challenge. SetFull records the arriving box, hides the view and notifies
 * ancestors and listeners. Reset empties the slot again only in crane mode.
 */
using UnityEngine;

public class ContainerArea : MonoBehaviour
{
    public GameObject container;
    public GameObject goodsPrefab;
    public bool autoAdd = true;
    public bool isEmpty = true;
    public bool sendMassage = true;
    DiscControl targetDisc;
    public bool isCraneMode;
    public CargoBox currentCargoBox;
    public GameObject view;
    public bool usePreAdjust; //为一些成功的 障碍框 进行存车预备
    public Transform adjustTrigger;
    void Start()
    {
        if (autoAdd)
        {
            ReplaceGoods();
        }

        if (usePreAdjust)
        {
            Invoke("DoPreAdjust", 2);
        }

        if (CarParkGameRule.single.modeType == GameDataEditor.GDEModeDataDataKeys.Mode_ForkliftChallenge)
        {
            isCraneMode = true;
        }
    }

    public void DoPreAdjust()
    {
        // Nothing changes when the user car has no DiscControl in its children.
        if (UserVehicles.GetSington().nowUserCar.GetComponentInChildren<DiscControl>() != null)
        {
            UserVehicles.GetSington().nowUserCar.GetComponentInChildren<DiscControl>().parkCenterTrigger.target = adjustTrigger;
        }
    }

    public void SetFull(CargoBox target)
    {
        isEmpty = false;
        currentCargoBox = target;
        if (view != null)
        {
            view.SetActive(false);
        }
        if (sendMassage)
        {
            // Calls ContainOK on this object and on each of its ancestors.
            gameObject.SendMessageUpwards("ContainOK");
        }

        if (isCraneMode)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "FreshAreaContainArea");
        }

    }

    public void Reset()
    {
        // Outside crane mode the slot stays full once it has been filled.
        if (isCraneMode)
        {
            isEmpty = true;
            currentCargoBox = null;
            if (view != null)
            {
                view.SetActive(true);
            }
        }
    }

    public void ReplaceGoods()
    {
        container.SetActive(false);
        // The goods take the placeholder's position and rotation and get no parent.
        Instantiate(goodsPrefab, container.transform.position, container.transform.rotation);
    }
}
