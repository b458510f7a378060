/*
 * When an object named exactly ParkCube enters the trigger, sends the message named in the field
 * up this object's parent chain, passing the entering object.
 */
using UnityEngine;

public class TriggerSendMasage : MonoBehaviour {
	
	
	public string SendMessageUpwards="TriggerEnter";
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name=="ParkCube"){
			gameObject.SendMessageUpwards(SendMessageUpwards,other.gameObject,SendMessageOptions.DontRequireReceiver);
		}
	}
	
}
