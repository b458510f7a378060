/*
 * Lazily creates one persistent holder object for this component. It uses that holder to spawn the
 * RateUsCanvas prefab from Resources, but only when no RateUsManager is already present.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class RateUsSingleton : MonoBehaviour {

    private static RateUsSingleton sington;

    /// <summary>
    /// The holder is created on the first call and kept across scene loads; later calls return the
    /// same component.
    /// </summary>
    public static RateUsSingleton GetSington() {
        if (sington == null) {
            GameObject go = new GameObject();
            go.name = "RateUsSington";
            DontDestroyOnLoad(go);

            sington = go.AddComponent<RateUsSingleton>();
        }
        return sington;
    }

    public void ShowRateUs() {
        var rateUsManager = FindObjectOfType<RateUsManager>();

        if (rateUsManager == null) {
            // Safe to instantiate
            var gameObj = Instantiate(Resources.Load("RateUsCanvas")) as GameObject;
        }
    }

}
