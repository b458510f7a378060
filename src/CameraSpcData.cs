/*
 * Holds an inspector-set array of strings and has no behaviour of its own.
 */
using UnityEngine;

public class CameraSpcData : MonoBehaviour
{
    public string[] list;
    void Awake()
    {
       
    }
}
