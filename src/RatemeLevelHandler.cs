using UnityEngine;

/// <summary>
/// Counts the levels the player has completed and asks for a rating every few of them.
/// </summary>
public class RatemeLevelHandler : MonoBehaviour
{
    const string CompletedPrefsHead = "RatemeCompleted_";
    const string CountPrefsKey = "RatemeCompletedCount";
    public int rateEveryLevels = 3;
    static RatemeLevelHandler _instance;

    public static RatemeLevelHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject();
                obj.name = "RatemeLevelHandler";
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<RatemeLevelHandler>();
            }
            return _instance;
        }
    }

    public static RatemeLevelHandler GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// Counts each level key once; returns whether this completion was a new one.
    /// </summary>
    public bool CompleteLevelWithoutDialog(string levelKey)
    {
        if (PlayerPrefs.GetInt(CompletedPrefsHead + levelKey, 0) == 1)
        {
            return false;
        }
        PlayerPrefs.SetInt(CompletedPrefsHead + levelKey, 1);
        PlayerPrefs.SetInt(CountPrefsKey, PlayerPrefs.GetInt(CountPrefsKey, 0) + 1);
        return true;
    }

    /// <summary>
    /// On every rateEveryLevels-th new level the rate-us prompt shows and the callback waits for it to
    /// close; otherwise the callback runs at once.
    /// </summary>
    public void CompleteLevel(string levelKey, System.Action callback)
    {
        bool newLevel = CompleteLevelWithoutDialog(levelKey);
        if (newLevel && RateUsManager.CanShow() && PlayerPrefs.GetInt(CountPrefsKey, 0) % rateEveryLevels == 0)
        {
            RateUsSingleton.GetSington().ShowRateUs();
            RateUsManager rateUsManager = FindObjectOfType<RateUsManager>();
            if (rateUsManager != null)
            {
                rateUsManager.closeCallback = callback;
                return;
            }
        }
        UnlockTypePanel.InvokeAction(callback);
    }
}
