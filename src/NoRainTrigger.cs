/*
 * Stops the rain while an object named ParkCube is inside this trigger and restarts it when that
 * object leaves.
 */
using UnityEngine;

public class NoRainTrigger : MonoBehaviour
{
    public SceneChanger sceneChanger;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            sceneChanger.StopRain();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            sceneChanger.StartRain();
        }
    }
}
