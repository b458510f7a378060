/*
 * Initialises and starts itself in Start, guarded by doOnce, so nothing else needs to call
 * MissionInit or MissionStart. It then completes 0.05 seconds later via Invoke.
 */
using UnityEngine;

public class NodeStart : MissionNode {
	public bool doOnce = true;

    void Start()
    {
        if (doOnce)
        {
            MissionInit();
            MissionStart();
            doOnce = false;
        }
    }

	public override void MissionInit () {
		base.MissionInit ();
	}

	public override void MissionStart () {
		base.MissionStart ();
        Invoke("MissionComplete", 0.05f);
	}

	public override void MissionComplete () {
		base.MissionComplete ();
	}
}
