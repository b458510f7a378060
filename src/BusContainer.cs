using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the bus's passengers between the stops of a level and the loader of people prefabs.
/// </summary>
public class BusContainer : MonoBehaviour
{
    public GameObject peoplePrefabLoader;
    public List<DancePeople> inbusPersons = new List<DancePeople>();

    static BusContainer sington;

    /// <summary>
    /// The container of the scene, or a new empty one when the scene has none.
    /// </summary>
    public static BusContainer GetSington()
    {
        if (sington == null)
        {
            GameObject go = new GameObject();
            go.name = "BusContainer";
            sington = go.AddComponent<BusContainer>();
        }
        return sington;
    }

    void Awake()
    {
        sington = this;
    }

    /// <summary>
    /// Takes a random passenger off the list; the list must not be empty.
    /// </summary>
    public DancePeople GetRandomInBusPerson()
    {
        DancePeople person = inbusPersons[Random.Range(0, inbusPersons.Count)];
        inbusPersons.Remove(person);
        return person;
    }
}
