/*
 * Shows a level as a row of lights: SetLevel(n) turns on the first n objects of lightLevels and
 * turns off the rest.
 */
using UnityEngine;

using UnityEngine.UI;


public class SpeedAndHandleLevel : MonoBehaviour {
	public GameObject[] lightLevels;


	// Use this for initialization
	void Start () {
	
	}
	
	public void SetLevel(int level)
	{
		for(int i=0;i<lightLevels.Length;i++)
		{
			// An n of 0 or less turns every light off.
			if(i<level)
			{
				lightLevels[i].SetActive(true);
			}
			else
			{
				lightLevels[i].SetActive(false);
			}
		}
	}
	
}
