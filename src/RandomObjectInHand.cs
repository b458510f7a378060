/*
 * Hides every hand object, then with a pesent% chance shows one at random. With pesent 50, the
 * draws 0–49 out of 0–99 pass.
 */
using UnityEngine;

public class RandomObjectInHand : MonoBehaviour
{
    public GameObject[] inHandObjects;
    public int pesent=50;
    void Start()
    {
        ChangeObject();
    }
    
    [ContextMenu("ChangeObject")]
    public void ChangeObject()
    {
        for (int i = 0; i < inHandObjects.Length; i++)
        {
            inHandObjects[i].SetActive(false);
        }
        if (Random.Range(0, 100) < pesent)
        {
            inHandObjects[Random.Range(0, inHandObjects.Length)].SetActive(true);
        }
    }
}
