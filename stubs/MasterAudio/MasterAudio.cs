// Stand-in for DarkTonic.MasterAudio (audio manager plugin): plays nothing, keeps the names of the sounds and the playlist asked for.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		/// <summary>
		/// Sound groups asked to play, in order, less those stopped since (nothing ends by itself).
		/// </summary>
		public static readonly List<string> PlayedSounds = new List<string>();

		static readonly PlaylistController playlist = new PlaylistController();

		public static void PlaySound(string sType)
		{
			PlayedSounds.Add(sType);
		}

		public static void StopAllOfSound(string sType)
		{
			PlayedSounds.RemoveAll(s => s == sType);
		}

		public static void StartPlaylist(string playlistName)
		{
			playlist.PlaylistName = playlistName;
			playlist.PlaylistState = PlaylistController.PlaylistStates.Playing;
		}

		public static void PausePlaylist()
		{
			if (playlist.PlaylistState == PlaylistController.PlaylistStates.Playing)
				playlist.PlaylistState = PlaylistController.PlaylistStates.Paused;
		}

		public static void UnpausePlaylist()
		{
			if (playlist.PlaylistState == PlaylistController.PlaylistStates.Paused)
				playlist.PlaylistState = PlaylistController.PlaylistStates.Playing;
		}

		public static void StopPlaylist()
		{
			playlist.PlaylistState = PlaylistController.PlaylistStates.Stopped;
		}

		/// <summary>
		/// The one playlist controller; it stays stopped until StartPlaylist.
		/// </summary>
		public static PlaylistController OnlyPlaylistController
		{
			get { return playlist; }
		}
	}

	public class PlaylistController
	{
		public enum PlaylistStates { NotInScene, Stopped, Playing, Paused, Crossfading }

		public PlaylistStates PlaylistState = PlaylistStates.Stopped;
		public string PlaylistName;
	}
}
