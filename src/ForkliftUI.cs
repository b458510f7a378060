using UnityEngine;

/// <summary>
/// Forklift panel: the truck panel plus one lift control for each lift item of the forklift.
/// </summary>
public class ForkliftUI : TruckUi
{
    public GameObject[] liftControls = new GameObject[0];

    public void SetControlCount(int count)
    {
        for (int i = 0; i < liftControls.Length; i++)
        {
            liftControls[i].SetActive(i < count);
        }
    }
}
