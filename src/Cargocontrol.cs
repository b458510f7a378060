/*
 * Holds a cargo's type, size and trigger combos. length and height read the z and y of cargoSize.
 */
using UnityEngine;


public class Cargocontrol : MonoBehaviour
{

    public CraneLimitTriggerCombos triggerCombos;
    public int cargoType;
    [SerializeField]
    public Vector3 cargoSize = Vector3.zero;
    public float length
    {
        get
        {
            return cargoSize.z;
        }
    }

    public float height
    {
        get
        {
            return cargoSize.y;
        }
    }

}
