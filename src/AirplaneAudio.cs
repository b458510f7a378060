/*
 * Turns the flight state into sound: Start creates the engine and wind sources on this object, and
 * each Update sets their pitch and volume from the AirCraftController beside it, so that
 * controller must be on the same object.
 */
using UnityEngine;
using System;

/// <summary>
/// Engine and wind loops of the plane: the engine pitch follows the throttle, the wind pitch and
/// volume follow the forward speed up to windFullSpeed (km/h).
/// </summary>
public class AirplaneAudio : MonoBehaviour
{
    [Serializable]
    public class AdvancedSetttings
    {
        public float engineMinDistance = 50f;
        public float engineMaxDistance = 1000f;
        public float windMinDistance = 10f;
        public float windMaxDistance = 100f;
        public float engineMasterVolume = 0.5f;
        public float windMasterVolume = 0.5f;
    }

    public AudioClip engineSound;
    public AudioClip windSound;
    public float engineMinThrottlePitch = 0.4f;
    public float engineMaxThrottlePitch = 2f;
    public float windFullSpeed = 300f;
    public AdvancedSetttings m_AdvancedSetttings = new AdvancedSetttings();

    [HideInInspector]
    public AudioSource m_EngineSoundSource;
    [HideInInspector]
    public AudioSource m_WindSoundSource;

    AirCraftController airCraftController;

    void Start()
    {
        airCraftController = GetComponent<AirCraftController>();
        m_EngineSoundSource = RCCCreateAudioSource.NewAudioSource(gameObject, "engineSound", m_AdvancedSetttings.engineMinDistance, m_AdvancedSetttings.engineMaxDistance, 0, engineSound, true, true, false);
        m_WindSoundSource = RCCCreateAudioSource.NewAudioSource(gameObject, "windSound", m_AdvancedSetttings.windMinDistance, m_AdvancedSetttings.windMaxDistance, 0, windSound, true, true, false);
    }

    void Update()
    {
        // Speed is scaled to 0..1 against windFullSpeed; at 150 km/h with the default 300 the
        // factor is 0.5, giving wind pitch 1.0 and volume 0.25, and above 300 km/h it stays at 1.
        float windFactor = Mathf.Clamp01(airCraftController.ForwardSpeed / windFullSpeed);
        // The controller keeps Throttle in 0..1, so the pitch runs from 0.4 to 2 by default; half
        // throttle gives 1.2.
        m_EngineSoundSource.pitch = Mathf.Lerp(engineMinThrottlePitch, engineMaxThrottlePitch, airCraftController.Throttle);
        m_EngineSoundSource.volume = m_AdvancedSetttings.engineMasterVolume;
        m_WindSoundSource.pitch = 0.5f + windFactor;
        m_WindSoundSource.volume = windFactor * m_AdvancedSetttings.windMasterVolume;
    }
}
