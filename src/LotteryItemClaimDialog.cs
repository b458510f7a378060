/*
 * Shows a dialog with an optional icon and text and keeps one pending callback until OnClaim.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog showing an item got; its claim button closes it and runs the callback.
/// </summary>
public class LotteryItemClaimDialog : MonoBehaviour
{
    public ImageSpriteSizeSetter iconImage;
    public Text infoText;
    System.Action claimCallback;

    /// <summary>
    /// Without a dialog the callback runs at once.
    /// </summary>
    public static void ShowClaimDialog(LotteryItemClaimDialog dialog, Sprite icon, string info, System.Action callback)
    {
        if (dialog == null)
        {
            UnlockTypePanel.InvokeAction(callback);
            return;
        }
        dialog.ShowDialog(icon, info, callback);
    }

    public void ShowDialog(Sprite icon, string info, System.Action callback)
    {
        // Replaces any earlier unclaimed callback, which is then dropped without running.
        claimCallback = callback;
        if (iconImage != null)
        {
            // The icon is hidden when none is given, as with ShowInfo.
            UnlockTypePanel.ToggleOjectActive(iconImage, icon != null);
            if (icon != null)
            {
                iconImage.SetSprite(icon);
            }
        }
        if (infoText != null)
        {
            infoText.text = info;
        }
        gameObject.SetActive(true);
    }

    public void ShowInfo(string info, System.Action callback)
    {
        ShowDialog(null, info, callback);
    }

    public void OnClaim()
    {
        gameObject.SetActive(false);
        // The callback is cleared before it runs, so a second OnClaim does not run it again, and a
        // callback that opens a new dialog keeps its new callback.
        System.Action callback = claimCallback;
        claimCallback = null;
        UnlockTypePanel.InvokeAction(callback);
    }
}
