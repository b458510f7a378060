/*
 * Shows the animoney object with its tween for half a second and passes the negated count to
 * SpendCash.
 */
using UnityEngine;
using DG.Tweening;
using milaTor.Widget;

public class WatchADGainCoin : MonoBehaviour {

    public GameObject animoney;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GainCount(int count)
    {
        animoney.SetActive(true);
        UITween.ShowTween("animoney");

        Main.Sington().SpendCash(-count);
        
        // hideAnimoney both hides the tween and deactivates the object.
        Invoke("hideAnimoney", 0.5f);
    }

    public void hideAnimoney()
    {
        UITween.HideTween("animoney");
        animoney.SetActive(false);
    }
}
