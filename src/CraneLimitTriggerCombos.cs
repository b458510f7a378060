using UnityEngine;

/// <summary>
/// Trigger on the crane disc or on a cargo. While it touches something outside its own vehicle,
/// crane input toward the blocked directions is zeroed. Each block value is the sign of input it
/// stops (-1, 0 or 1): x and y of bodyRotationBlock for body and arm, of stretchBlock for stretch
/// and cord.
/// </summary>
public class CraneLimitTriggerCombos : MonoBehaviour
{
    public Vector2 bodyRotationBlock;
    public Vector2 stretchBlock;
    public int hitCount;

    void OnTriggerEnter(Collider other)
    {
        if (!other.isTrigger && other.transform.root != transform.root)
        {
            hitCount++;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (!other.isTrigger && other.transform.root != transform.root && hitCount > 0)
        {
            hitCount--;
        }
    }

    public void ResetTrigger()
    {
        hitCount = 0;
    }

    public void ClampBodyRotationInput(ref Vector2 input)
    {
        ClampInput(ref input, bodyRotationBlock);
    }

    public void ClampStretchInput(ref Vector2 input)
    {
        ClampInput(ref input, stretchBlock);
    }

    void ClampInput(ref Vector2 input, Vector2 block)
    {
        if (hitCount == 0)
        {
            return;
        }
        if (input.x * block.x > 0)
        {
            input.x = 0;
        }
        if (input.y * block.y > 0)
        {
            input.y = 0;
        }
    }
}
