using UnityEngine;

public class TLJHear : MonoBehaviour {
private float nowangel;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Eases toward ±10 degrees of horizontal input at no more than 50 degrees per second.
	    nowangel=Mathf.MoveTowards(nowangel,UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") * 10,50*Time.deltaTime);
	    transform.localEulerAngles=new Vector3(-90,nowangel,0);
	}
}
