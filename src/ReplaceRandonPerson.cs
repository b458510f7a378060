/*
 * Calls RandomPerson once on Start and holds a PeoplePositions reference.
 */
using UnityEngine;

public class ReplaceRandonPerson : MonoBehaviour
{
    public PeoplePositions peoplePositions;
    void Start()
    {
        RandomPerson();
    }


    public void RandomPerson()
    {

    }
}
