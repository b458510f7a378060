using UnityEngine;

/// <summary>
/// The rate-us prompt (Resources "RateUsCanvas"). Rating or "never" keeps it from showing again.
/// </summary>
public class RateUsManager : MonoBehaviour
{
    public const string NeverShow = "RateUsNeverShow";
    public string rateUrl;
    /// <summary>
    /// Runs when the prompt closes.
    /// </summary>
    public System.Action closeCallback;

    public static bool CanShow()
    {
        return PlayerPrefs.GetInt(NeverShow, 0) == 0;
    }

    void Start()
    {
        if (!CanShow())
        {
            Close();
        }
    }

    public void OnRate()
    {
        PlayerPrefs.SetInt(NeverShow, 1);
        Application.OpenURL(rateUrl);
        Close();
    }

    public void OnLater()
    {
        Close();
    }

    public void OnNever()
    {
        PlayerPrefs.SetInt(NeverShow, 1);
        Close();
    }

    void Close()
    {
        Destroy(gameObject);
        System.Action callback = closeCallback;
        closeCallback = null;
        UnlockTypePanel.InvokeAction(callback);
    }
}
