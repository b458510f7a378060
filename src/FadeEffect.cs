using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A black screen image that fades in, sends a message at full black, and fades out again.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    private static FadeEffect instance;
    public Image image;

    void Awake()
    {
        instance = this;
        if (image == null)
        {
            image = gameObject.AddComponent<Image>();
            image.color = new Color(0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Fades to black over fadeTime, sends message to target, keeps black for keepTime, then fades
    /// back over fadeTime.
    /// </summary>
    public static void DoFade(float fadeTime, GameObject target, string message, float keepTime)
    {
        if (instance == null)
        {
            new GameObject("FadeEffect").AddComponent<FadeEffect>();
        }
        Image image = instance.image;
        image.DOKill();
        image.DOFade(1f, fadeTime).SetUpdate(true).OnComplete(() =>
        {
            if (target != null)
            {
                target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            }
            DOVirtual.DelayedCall(keepTime, () => image.DOFade(0f, fadeTime).SetUpdate(true));
        });
    }
}
