/*
 * Button hooks that show the rate-us prompt and clear its never-show flag.
 */
using UnityEngine;

public class RateUsExample : MonoBehaviour {

    public void Show() {
        RateUsSingleton.GetSington().ShowRateUs();
    }
    /// <summary>
    /// Because this is a MonoBehaviour Reset, Unity also calls it in the editor when the component
    /// is added or reset.
    /// </summary>
    public void Reset() {
        PlayerPrefs.SetInt(RateUsManager.NeverShow, 0);
    }
}
