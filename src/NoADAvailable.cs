/*
 * On click, shows an info window asking the player to check their internet connection.
 */
using UnityEngine;

public class NoADAvailable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnClick(){
		InfoWindowsCtrl.AddInfo (this.gameObject, "Please check you internet connection!");
	}
	
}
