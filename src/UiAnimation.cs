using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a sprite sequence on an Image, on unscaled time.
/// </summary>
public class UiAnimation : MonoBehaviour
{
    public Image image;
    public Sprite[] frames;
    public float frameTime = 0.1f;

    /// <summary>
    /// Shows each frame once, ends on the first frame and then calls onFinish.
    /// </summary>
    public void PlayOnce(Action onFinish)
    {
        StartCoroutine(Play(onFinish));
    }

    IEnumerator Play(Action onFinish)
    {
        for (int i = 0; i < frames.Length; i++)
        {
            image.sprite = frames[i];
            float timer = 0f;
            while (timer < frameTime)
            {
                timer += Time.unscaledDeltaTime;
                yield return null;
            }
        }
        if (frames.Length > 0)
        {
            image.sprite = frames[0];
        }
        if (onFinish != null)
        {
            onFinish();
        }
    }
}
