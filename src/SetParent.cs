/*
 * On Start, moves the object out from under its root by parenting it to the root's parent.
 */
using UnityEngine;

public class SetParent : MonoBehaviour
{
    void Start()
    {
        Init();
    }

    void Init()
    {
        transform.parent = transform.root.parent;
    }
   
}
