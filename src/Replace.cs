/*
 * Replaces this object with a copy of replaceObj at the same position, rotation and parent as soon
 * as it wakes.
 */
using UnityEngine;

public class Replace : MonoBehaviour {
	public GameObject replaceObj;
	// Use this for initialization
	void Awake () 
	{
		Debug.Log ("xdcfds");
		GameObject go = (GameObject)Instantiate(replaceObj, transform.position, transform.rotation);
		// The parent is set after instantiation, so the world position and rotation given to
		// Instantiate are kept.
		go.transform.parent = transform.parent;
		Destroy(gameObject);
	}
}
