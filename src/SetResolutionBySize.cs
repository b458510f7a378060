/*
 * At start, sets a fullscreen resolution chosen from the screen's diagonal in inches and its
 * current width.
 */
using UnityEngine;

public class SetResolutionBySize : MonoBehaviour {
	// Use this for initialization
	void Start () {
		float screenSize = Mathf.Sqrt (Screen.width*Screen.width + Screen.height*Screen.height); // monitor size in pixels
		// If dpi is 0, this float division gives infinity, and the over-5 branch runs.
		screenSize /= Screen.dpi; // monitor size in inches            
		// For example, 1920x1080 at 400 dpi gives a diagonal of about 2203 px, or 5.5 inches;
		// since the width is at least 1280, the resolution becomes 1280x768.
		if(screenSize > 5){
			if(Screen.width >= 1280)
			{
				Screen.SetResolution(1280, 768, true);
			}
			else
			{
				Screen.SetResolution(800, 480, true);
			}
		}else{
			if(Screen.width >= 800)
			{
				Screen.SetResolution(800, 480, true);
			}
			else
			{
				Screen.SetResolution(480, 320, true);
			}
		}
	}
	void Init(){
		Application.LoadLevel ("1");	
	}
	void Update(){

	}
}
