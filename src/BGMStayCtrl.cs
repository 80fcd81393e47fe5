/*
 * Waits delayTime seconds, then starts the MusicName playlist through MasterAudio if its playlist
 * controller is not playing or holds a different playlist.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;

public class BGMStayCtrl: MonoBehaviour {

	public string MusicName="Cover";
	public float delayTime = 0.1f;

	void Start ()
	{
		Invoke("PlayBGM", delayTime);
	}

	private void PlayBGM(){
		if(MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
		{
			MasterAudio.StartPlaylist(MusicName);
		}
		if(MasterAudio.OnlyPlaylistController.PlaylistName!=MusicName){
			MasterAudio.StartPlaylist(MusicName);
		}
    }
}
