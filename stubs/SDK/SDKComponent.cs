// Stand-in for the ads and billing SDK (SDKComponent): the base whose callbacks the SDK calls when an ad completes or a bill is paid.
using UnityEngine;

public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }

    public virtual void OnRewardAdCompleted() { }
}
