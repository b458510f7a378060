using UnityEngine;

public class triggrttrrtrt : MonoBehaviour {


	/// <summary>
	/// Logs each trigger entry.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Debug.Log ("hhhhhh");
	}

}
