/*
 * Truck mode that tracks distance driven and toggles which park areas are visible, depending on
 * whether the player's PartyBus has a body attached. MissionStart caches the controller and
 * PartyBus from the current car and collects every GetBodyNode and UnlockBodyNode in the scene.
 * Each Update while active adds that frame's distance and calls CheckCarState.
 */
using UnityEngine;
public class TruckMode : MissionNode {
    public float runDistance = 0;
    RCCCarControllerV2 rCCCarControllerV2;
    public GetBodyNode[] getBodyNodes;
    public UnlockBodyNode[] unlockBodyNode;
    /// <summary>
    /// These two flags make CheckCarState act only when the attachment changes, not every frame.
    /// Both start true, so the first call applies whichever state holds.
    /// </summary>
    public bool changeToFull = true;
    public bool changeToNull = true;
    PartyBus partyBus;

    // Use this for initialization
    public override void MissionInit()
    {
        base.MissionInit();
    }

    public override void MissionStart () {
		base.MissionStart ();
        rCCCarControllerV2 = UserVehicles.GetSington().nowUserCar.GetComponent<RCCCarControllerV2>();
        partyBus = UserVehicles.GetSington().nowUserCar.GetComponent<PartyBus>();
        SearchCarBody();
	}

    public void SearchCarBody(){
        getBodyNodes = GameObject.FindObjectsOfType<GetBodyNode>();
        unlockBodyNode = GameObject.FindObjectsOfType<UnlockBodyNode>();
    }
    public void HideAllGetBodyNodes(bool hide = true){
        for (int i = 0; i < getBodyNodes.Length; i++)
        {
            // Only nodes that are currently active have their area toggled.
            if(getBodyNodes[i].isActive){
                getBodyNodes[i].parkAre.gameObject.SetActive(!hide);
            }
        }
    }

    public void HideAllUnlockBodyNode(bool hide = true){
        for (int i = 0; i < unlockBodyNode.Length; i++)
        {
            if(unlockBodyNode[i].isActive){
                unlockBodyNode[i].parckAre.gameObject.SetActive(!hide);
            }
        }
    }

    public void CheckCarState(){
        // Without a body, pick-up areas of active GetBodyNodes are shown and unlock areas hidden;
        // with a body, the reverse.
        if(partyBus.nowConnetBody == null && changeToFull){
            changeToFull = false;
            changeToNull = true;
            HideAllGetBodyNodes(false);
            HideAllUnlockBodyNode(true);
            Debug.Log("--------HideAllUnlockBodyNode");
        }
        if(partyBus.nowConnetBody != null && changeToNull){
            changeToNull = false;
            changeToFull = true;
            HideAllGetBodyNodes(true);
            HideAllUnlockBodyNode(false);
        }
    }

    public void Update(){
        if(isActive){
            // Multiplying by 0.277 (about 1/3.6) and dividing by 1000 treats speed as km/h and
            // yields kilometres for this frame. For example, 100 × 0.02 s × 0.277 / 1000 ≈
            // 0.00055.
            float runDis = rCCCarControllerV2.speed * Time.deltaTime * 0.277f/1000;
            runDistance += runDis;
            AchievementManager.GetSington().truckModeRunDistance += runDis;
            CheckCarState();
        }
    }


	public override void MissionComplete () {
		base.MissionComplete ();
	}
}
