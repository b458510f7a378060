/*
 * Lazily creates one ModeInformation on a new GameObject that survives scene loads. GetSington
 * always returns that instance, which carries the NowMode string.
 */
using UnityEngine;

public class ModeInformation : MonoBehaviour {

	static ModeInformation sington;

	public string NowMode = "NowMode";

	public static ModeInformation GetSington(){
		if (sington == null) {

			GameObject singtonObject = new GameObject () {
					name = "ModeInformationSington"
			};
			DontDestroyOnLoad (singtonObject);

			sington = singtonObject.AddComponent<ModeInformation> ();
		}
		return sington;
	}

	void Start () {
	
	}
	

}
