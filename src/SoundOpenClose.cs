/*
 * Switches all AudioSources under this object on or off, driven by named notifications and, one
 * second after Start, by whether the persistent mixer volume is zero. Close re-collects the
 * sources first; Open reuses the last collected list and skips null entries.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class SoundOpenClose : MonoBehaviour {
	public List<AudioSource> audioSource;
	public List<float> audioSourceValue;
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, "CloseAudioSource");
		NotificationCenter.DefaultCenter.AddObserver(this, "OpenAudioSource");
		SearchAudioSources();
		if(PersistentAudioSettings.MixerVolume == 0)
			Invoke("CloseAudioSource",1f);
		else
			Invoke("OpenAudioSource",1f);
	}

	public void SearchAudioSources () {
		// GetComponentsInChildren without includeInactive skips sources on inactive objects, so
		// those are neither collected nor toggled here.
		AudioSource[] _as = GetComponentsInChildren<AudioSource>();
		audioSource.Clear();
		audioSource.AddRange(_as);
	}
		
	[ContextMenu("CloseAudioSource")]
	public void CloseAudioSource(){
		SearchAudioSources();
		for (int i = 0; i < audioSource.Count; ++i) {
			audioSource [i].enabled = false;	
		}
	}
	[ContextMenu("OpenAudioSource")]
	public void OpenAudioSource(){
		for (int i = 0; i < audioSource.Count; ++i) {
			if(audioSource[i]!=null)
			audioSource [i].enabled = true;	
		}
	}
}
