/*
 * A collectible checkpoint ring. When useArrow is set, it adds itself to the mission's mainTarget
 * list on Start. The first touch by an object whose root is tagged "Player" spawns eatEffect,
 * messages upward, plays eatSound, unregisters itself and its minimap point, and destroys the
 * ring.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using DarkTonic.MasterAudio;

public class Ring : MonoBehaviour {
	public GameObject eatEffect;
	public GameObject playerObj;
	public CurvySplineSegment target;
	public bool useRotate = false;

	public string eatSound = "Checkpoint";

	public string EnterSendMassage = "EnterMessage";

	public bool useArrow = true;

	public bool doOnce = true;

	// Use this for initialization
	void Start () {
		if (useArrow) {
						CarParkGameRule.single.ingameMission.mainTarget.Add (transform);
				}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void GetTarget(CurvySpline road ,float tf){
		// Takes the first control point, in list order, whose TF is at least tf. If none is,
		// target is left unchanged.
		for (int i =0; i<road.ControlPoints.Count; i++) {
			if(road.ControlPoints[i].TF>=tf){

				target = road.ControlPoints[i];

				return;
			}
		}
	}

	public void OnTriggerEnter(Collider other){
		// doOnce blocks a second hit, such as another collider of the same player, before Destroy
		// takes effect at the end of the frame.
		if (other.transform.root.tag == "Player"&&doOnce) {
			doOnce = false;
			Instantiate(eatEffect,transform.position,transform.rotation);
			playerObj = other.transform.root.gameObject;
			SendEnterMessage();
			MasterAudio.PlaySound (eatSound);
			if(useArrow)
				CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);

			if (GetComponent<MiniMapPoint>() != null) {
				GetComponent<MiniMapPoint>().RemoveMapPoint();
			}

			Destroy(this.gameObject);
		}

	}

	public void SendEnterMessage(){
						// The player root is passed as the argument. RequireReceiver makes Unity
						// log an error if neither this object nor any parent handles the message.
						gameObject.SendMessageUpwards (EnterSendMassage, playerObj,SendMessageOptions.RequireReceiver);
				}
}
