using UnityEngine;

public class ModeSelectCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnBack(){
		// Goes back to the garage scene with a 2 second transition.
		ChangeScene.StartChange (SRScenes.Garage.name, 2.0f);

	}
}
