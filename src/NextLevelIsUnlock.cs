/*
 * Hides this object when the level after the current one in the current mode is already unlocked,
 * or when the user's level is 20.
 */
using UnityEngine;

public class NextLevelIsUnlock : MonoBehaviour {

	void Start () {
		CheckShow ();
	}

	public void CheckShow(){
				// The key is the mode name plus "_Level" plus the next index. For example, mode
				// "City" at nowlevel 3 looks up "City_Level4".
				if (Main.Sington ().GetNowModeLevelData (Main.Sington ().GetNowModeData ().modeName + "_Level" + ((Main.Sington ().GetNowModeData ().nowlevel + 1).ToString ())).isunlock) {
						this.gameObject.SetActive (false);
				}
		if (Main.Sington().GetUserData().nowlevel == 20) {//满级
			this.gameObject.SetActive(false);
		}
	}
}
