/*
 * Writes a fixed debug log line whenever any collider enters this object's trigger.
 */
using UnityEngine;

public class LogTriggerEnter : MonoBehaviour {


	void OnTriggerEnter(Collider other){
		Debug.Log ("hhhhhh");
	}

}
