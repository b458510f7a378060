/*
 * Counts colliders named "good" inside this trigger, adding on enter and subtracting on exit, and
 * posts "GoodChange" after each change.
 */
using UnityEngine;

public class GoodTriger : MonoBehaviour {
	public int  totleGoods;
	public Transform [] goods;
	// Use this for initialization
	void  Start() {
		// Detaches every goods transform from this hierarchy.
		for(int i = 0;i<goods.Length;i++)
		{	goods[i].parent = transform.root.parent;}
	}
	
	void  OnTriggerExit(Collider other) {

		if (other.gameObject.name == "good") {
			totleGoods -- ;
			NotificationCenter.DefaultCenter.PostNotification (this, "GoodChange");
		}

	}
	void  OnTriggerEnter(Collider other) {
       
         if(other.gameObject.name == "good")
		{
			totleGoods++;
			NotificationCenter.DefaultCenter.PostNotification (this, "GoodChange");
		}
	}
}
