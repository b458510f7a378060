/*
 * When an object named exactly ParkCube enters this trigger, it calls
 * CarParkGameRule.ChangeToLookOther; when that object leaves, it calls ChangeToLookMain. The gizmo
 * draws the volume as a translucent red box in the editor.
 */
using UnityEngine;
public class OtherMissionTrigger : MonoBehaviour {

	void OnTriggerExit(Collider other){
        if(other.gameObject.name == "ParkCube" ){
            CarParkGameRule.single.ChangeToLookMain();
        }
    }

    void OnTriggerEnter(Collider other){
        if(other.gameObject.name == "ParkCube" ){
            CarParkGameRule.single.ChangeToLookOther();
        }
	}

	void OnDrawGizmos(){
        Gizmos.color = new Color(1, 0, 0, 0.5F);
        Gizmos.DrawCube(transform.position, transform.localScale);
    }
}
