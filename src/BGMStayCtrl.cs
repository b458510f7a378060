/*
 * Starts the MasterAudio playlist named MusicName 0.1 s after the scene starts, unless that
 * playlist is already the one playing.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// 场景开始时播放指定的背景音乐播放列表
/// 如果当前播放列表未在播放或不是指定的列表，则重新开始播放
/// </summary>
public class BGMStayCtrl : MonoBehaviour
{
    public	string	MusicName   = "Cover";

	void Start()
    {
        // Invoke looks PlayBGM up by its name, so renaming that method stops the music from
        // starting.
        Invoke("PlayBGM", 0.1f);
	}
	
	void PlayBGM()
	{
  		if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
        {
            MasterAudio.StartPlaylist(MusicName);//"Cover"
        }

        if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
        {
            MasterAudio.StartPlaylist(MusicName);//"Cover"
        }
	}
    
}
