using UnityEngine;

/// <summary>
/// Shows the items won in the items tip of the scene.
/// </summary>
public class LotteryReward : MonoBehaviour
{
    static LotteryReward instance;
    public ItemsTipW itemsTipW;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The callback runs when the tip's item animation ends, or at once when the scene has no tip.
    /// </summary>
    public static void ShowItemsTipW(Sprite icon, System.Action callback)
    {
        if (instance == null || instance.itemsTipW == null)
        {
            UnlockTypePanel.InvokeAction(callback);
            return;
        }
        instance.itemsTipW.ShowItems(icon, callback);
    }
}
