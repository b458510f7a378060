/*
 * A mission step whose park area is shown and whose transform is a main target only while the step
 * runs. Parking hides the area, frees the body that the player's PartyBus has connected, and
 * starts the next steps.
 */
using UnityEngine;

/// <summary>
/// Mission step that waits for the truck to park in the area, then leaves the connected body there.
/// </summary>
public class UnlockBodyNode : MissionNode
{
    public ParkArea parckAre;

    public override void MissionInit()
    {
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }

    public override void MissionStart()
    {
        base.MissionStart();
        parckAre.gameObject.SetActive(true);
        CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
    }

    void Update()
    {
        // The base MissionComplete clears isActive, so a parked truck completes the step once.
        if (isActive && parckAre.succeed)
        {
            MissionComplete();
        }
    }

    public override void MissionComplete()
    {
        parckAre.gameObject.SetActive(false);
        CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
        PartyBus partyBus = UserVehicles.GetSington().nowUserCar.GetComponent<PartyBus>();
        if (partyBus.nowConnetBody != null)
        {
            partyBus.nowConnetBody.GetComponent<VehicleMachineCtrl>().SetFreesed(null, false);
            // Keeping the world position leaves the body where it stands, no longer moving with
            // the bus.
            partyBus.nowConnetBody.transform.SetParent(partyBus.transform.parent, true);
            partyBus.nowConnetBody = null;
        }
        base.MissionComplete();
    }
}
