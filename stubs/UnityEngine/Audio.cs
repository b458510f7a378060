// Stand-in for the Unity engine (audio): sources keep their play state; no sound device.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
        public AudioClip() { }
        public AudioClip(string name, float length = 0f) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend, minDistance = 1f, maxDistance = 500f, time;
        public bool loop, mute, playOnAwake = true;
        bool playing, paused;
        float startedAt;

        public bool isPlaying
        {
            get
            {
                if (playing && !paused && !loop && clip != null && clip.length > 0f && Time.unscaledTime - startedAt >= clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f))
                    playing = false;
                return playing && !paused;
            }
        }
        public void Play()
        {
            if (clip == null) return;
            playing = true; paused = false; startedAt = Time.unscaledTime;
        }
        public void Stop() { playing = paused = false; }
        public void Pause() { paused = playing; }
        public void UnPause() { paused = false; }
        /// <summary>
        /// Empty body, so nothing is played or tracked here; Unity plays the clip once on this
        /// source, scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
