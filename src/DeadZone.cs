/*
 * A trigger volume that reports the car's death to the game rule whenever an object named ParkCube
 * enters or leaves it. It is drawn in the scene view as a cube in the chosen color.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{
    public Color color;

    void OnDrawGizmos()
    {
        Gizmos.color = color;
        Gizmos.DrawCube(transform.position, transform.localScale);
    }

    /// <summary>
    /// Both exit and enter call CarDead, so one pass through the volume can report it twice.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.CarDead();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.CarDead();
        }
    }
}
