using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts seconds down and shows them; disabling the component pauses the count.
/// </summary>
public class SecondClock : MonoBehaviour
{
    public Text secondText;
    public Image fillImage;
    public bool inCounting;
    public float duration;
    public float leftTime;
    bool scaledTime;

    /// <summary>
    /// With scaledTime false the clock also runs while the game is paused.
    /// </summary>
    public void StartClocks(float duration, bool scaledTime)
    {
        this.duration = duration;
        this.scaledTime = scaledTime;
        leftTime = duration;
        inCounting = true;
        FreshShow();
    }

    public void StopClocks()
    {
        inCounting = false;
    }

    void Update()
    {
        if (!inCounting)
        {
            return;
        }
        leftTime -= scaledTime ? Time.deltaTime : Time.unscaledDeltaTime;
        if (leftTime <= 0)
        {
            leftTime = 0;
            inCounting = false;
        }
        FreshShow();
    }

    void FreshShow()
    {
        if (secondText != null)
        {
            secondText.text = Mathf.CeilToInt(leftTime).ToString();
        }
        if (fillImage != null && duration > 0)
        {
            fillImage.fillAmount = leftTime / duration;
        }
    }
}
