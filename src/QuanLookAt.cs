using UnityEngine;

/// <summary>
/// Guide ring on a forklift: each frame it finds the nearest forklift box of the level and turns
/// flat toward it. While a vehicle carries one, the game's guide arrow stays off.
/// </summary>
public class QuanLookAt : MonoBehaviour
{
    public ForkliftBox nearstestForkliftItem;

    void Update()
    {
        if (CarParkGameRule.single == null)
        {
            return;
        }
        nearstestForkliftItem = CarParkGameRule.GetNearestItem<ForkliftBox>(transform, ref CarParkGameRule.single.forkliftBoxItems);
        if (nearstestForkliftItem != null)
        {
            Vector3 lookPosition = nearstestForkliftItem.transform.position;
            lookPosition.y = transform.position.y;
            transform.LookAt(lookPosition);
        }
    }
}
