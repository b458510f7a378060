// Stand-in for Realistic Car Controller (RCCCreateAudioSource): makes a child GameObject holding a configured AudioSource.
using UnityEngine;

public class RCCCreateAudioSource : MonoBehaviour
{
    public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume,
        AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
    {
        GameObject audioObject = new GameObject(audioName);
        audioObject.transform.SetParent(go.transform, false);
        AudioSource source = audioObject.AddComponent<AudioSource>();
        source.minDistance = minDistance;
        source.maxDistance = maxDistance;
        source.volume = volume;
        source.clip = audioClip;
        source.loop = loop;
        source.spatialBlend = 1f;
        if (playNow) source.Play();
        if (destroyAfterFinished) Destroy(audioObject, audioClip != null ? audioClip.length : 0f);
        return source;
    }
}
