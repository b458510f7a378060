/*
 * Shows on-screen debug buttons that switch between three snow effects. All start hidden, and
 * Close turns them all off.
 */
using UnityEngine;

public class Snow : MonoBehaviour {

	public GameObject Blizzard;
	public GameObject FastSnow;
	public GameObject FluffySnow;

	// Use this for initialization
	void Start () {
		Blizzard.SetActiveRecursively (false);
		FastSnow.SetActiveRecursively (false);
		FluffySnow.SetActiveRecursively (false);
	}
	
	void OnGUI () {
		// Each button turns its own effect on and the other two off, so at most one snow effect is
		// active at once.
		if(GUILayout.Button("Blizzard")){
			Blizzard.SetActiveRecursively (true);
			FastSnow.SetActiveRecursively (false);
			FluffySnow.SetActiveRecursively (false);
		}

		if(GUILayout.Button("FastSnow")){
			FastSnow.SetActiveRecursively (true);
			Blizzard.SetActiveRecursively (false);
			FluffySnow.SetActiveRecursively (false);
		}

		if(GUILayout.Button("FluffySnow")){
			FluffySnow.SetActiveRecursively (true);
			Blizzard.SetActiveRecursively (false);
			FastSnow.SetActiveRecursively (false);
		}

		if(GUILayout.Button("Close")){
			Blizzard.SetActiveRecursively (false);
			FastSnow.SetActiveRecursively (false);
			FluffySnow.SetActiveRecursively (false);
		}
	}
}
