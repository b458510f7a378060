/*
 * Mission node with no work of its own: MissionStart completes it at once.
 */
using UnityEngine;

public class NoUseNode : MissionNode {

	public override void MissionInit () {
		base.MissionInit ();
	}
    
	public override void MissionStart () {
		base.MissionStart ();
		MissionComplete();
	}

	public override void MissionComplete () {
		base.MissionComplete ();
	}
}
