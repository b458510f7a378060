/*
 * Runs the city scene check once when the garage object starts.
 */
using UnityEngine;

 
public class GarageMain : MonoBehaviour
{

	void Start ()
    {
        CityScene.CheckCityScene();
    }
	
	void Update ()
    {
	
	}
}
