// Stand-in for Master Audio (DarkTonic.MasterAudio): no sound device; keeps what plays, the playlist and the mixer volume.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    /// <summary>
    /// Sounds are only recorded by name and never heard. A name stays in PlayingSounds until
    /// StopEverything, because nothing here ends on its own the way a real clip does when it
    /// finishes.
    /// </summary>
    public class MasterAudio
    {
        public static readonly HashSet<string> PlayingSounds = new HashSet<string>();
        public static readonly List<string> PlayedSounds = new List<string>();
        public static readonly PlaylistController OnlyPlaylistController = new PlaylistController();

        static void Play(string sType)
        {
            PlayingSounds.Add(sType);
            PlayedSounds.Add(sType);
        }

        /// <summary>
        /// Volume, pitch, delay, variation and chaining arguments are ignored; only the sound name
        /// is kept.
        /// </summary>
        public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f,
            string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false) => Play(sType);

        public static void PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null,
            float delaySoundTime = 0f, string variationName = null) => Play(sType);

        public static void PlaySound3DAndForget(string sType, Transform sourceTrans, bool attachToSource = false) => Play(sType);

        public static void StopEverything()
        {
            PlayingSounds.Clear();
            StopAllPlaylists();
        }

        public static void StartPlaylist(string playlistName)
        {
            OnlyPlaylistController.PlaylistName = playlistName;
            OnlyPlaylistController.CurrentClipName = null;
            OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
        }

        public static void TriggerPlaylistClip(string clipName)
        {
            OnlyPlaylistController.CurrentClipName = clipName;
            OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
        }

        public static void StopPlaylist() => OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Stopped;

        public static void StopAllPlaylists() => StopPlaylist();

        public static void PauseAllPlaylists()
        {
            if (OnlyPlaylistController.PlaylistState == PlaylistController.PlaylistStates.Playing)
                OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Paused;
        }

        public static void ResumeAllPlaylists()
        {
            if (OnlyPlaylistController.PlaylistState == PlaylistController.PlaylistStates.Paused)
                OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
        }
    }

    public class PlaylistController
    {
        public enum PlaylistStates { NotInScene, Stopped, Playing, Paused, Crossfading }

        public PlaylistStates PlaylistState { get; internal set; } = PlaylistStates.Stopped;
        public string PlaylistName { get; internal set; }
        public string CurrentClipName { get; internal set; }
    }

    public static class PersistentAudioSettings
    {
        const string MixerVolumeKey = "MA_mixerVolume";

        public static float? MixerVolume
        {
            get { return PlayerPrefs.HasKey(MixerVolumeKey) ? PlayerPrefs.GetFloat(MixerVolumeKey) : (float?)null; }
            set
            {
                if (value.HasValue) PlayerPrefs.SetFloat(MixerVolumeKey, value.Value);
                else PlayerPrefs.DeleteKey(MixerVolumeKey);
            }
        }
    }
}
