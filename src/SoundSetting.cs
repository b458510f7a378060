using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// Settings panel: turns the game's sound off and on (kept as the mixer volume).
/// </summary>
public class SoundSetting : MonoBehaviour
{
    public GameObject soundOnObj;
    public GameObject soundOffObj;

    public static bool SoundOn
    {
        get { return PersistentAudioSettings.MixerVolume != 0; }
    }

    /// <summary>
    /// True while the game is paused, when looping effects such as alarms keep quiet.
    /// </summary>
    public static bool TimeFreeze
    {
        get { return TimeManager.scale == 0; }
    }

    public static void PlaySound(string soundName)
    {
        if (SoundOn)
        {
            MasterAudio.PlaySound(soundName);
        }
    }

    void Start()
    {
        FreshState();
    }

    /// <summary>
    /// SoundOpenClose objects follow through the "OpenAudioSource" and "CloseAudioSource" notifications.
    /// </summary>
    public void SetSound(bool on)
    {
        PersistentAudioSettings.MixerVolume = on ? 1f : 0f;
        NotificationCenter.DefaultCenter.PostNotification(this, on ? "OpenAudioSource" : "CloseAudioSource");
        FreshState();
    }

    public void ToggleSound()
    {
        SetSound(!SoundOn);
    }

    void FreshState()
    {
        UnlockTypePanel.ToggleOjectActive(soundOnObj, SoundOn);
        UnlockTypePanel.ToggleOjectActive(soundOffObj, !SoundOn);
    }

    public void OnBack()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "OnPanelBack");
    }
}
