/*
 * Cycles a tip image through tipsSprite every changetime seconds, fading each new sprite in from
 * transparent over half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ChangeTips : MonoBehaviour {

    public string[] strs;
    public int nowIndex;
    public Image tipsImage;
    public Sprite[] tipsSprite;
    public float changetime = 2;

	void Start () {
        nowIndex = Random.Range(0, strs.Length);
        Change();
        
    }

    void Change()
    {
        nowIndex++;
        if (nowIndex >= tipsSprite.Length)
        {
            nowIndex = 0;
        }
        tipsImage.sprite = tipsSprite[nowIndex];
        // Change reschedules itself on every call, so the cycle keeps repeating.
        Invoke("Change", changetime);
        tipsImage.color = new Color(tipsImage.color.r, tipsImage.color.g, tipsImage.color.b, 0);
        tipsImage.DOFade(1,0.5f);
    }
   
}
