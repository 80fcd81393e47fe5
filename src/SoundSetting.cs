using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

/// <summary>
/// Sound and music of the game, with the user's settings kept in PlayerPrefs (sound on/off and
/// volume, music on/off). Named sounds and music playlists go through MasterAudio (not played while
/// their setting is off); sounds that the caller drives itself are AudioSources made here (sound
/// volume); scene AudioSources join through AdditionSoundAudio so that they are muted with the
/// sound setting.
/// </summary>
public static class SoundSetting
{
	class AdditionAudio
	{
		public AudioSource source;
		public bool pauseWithMusic;
	}

	static List<AdditionAudio> additionAudios = new List<AdditionAudio>();
	static List<AudioSource> pausedAudios = new List<AudioSource>();
	static List<AudioSource> ownAudios = new List<AudioSource>();
	static GameObject audioRoot;

	public static bool SoundOn
	{
		get { return PlayerPrefs.GetInt(TrafficRacerPlayerPrefsKeys.soundOn, 1) == 1; }
	}

	public static float SoundValue
	{
		get { return PlayerPrefs.GetFloat(TrafficRacerPlayerPrefsKeys.soundValue, 1f); }
	}

	public static bool MusicOn
	{
		get { return PlayerPrefs.GetInt(TrafficRacerPlayerPrefsKeys.musicOn, 1) == 1; }
	}

	/// <summary>
	/// Hands the settings to the AudioSources known here.
	/// </summary>
	static void ApplySetting()
	{
		additionAudios.RemoveAll(a => a.source == null);
		for (int i = 0; i < additionAudios.Count; i++)
		{
			additionAudios[i].source.mute = !SoundOn;
		}
		ownAudios.RemoveAll(a => a == null);
		for (int i = 0; i < ownAudios.Count; i++)
		{
			ownAudios[i].mute = !SoundOn;
			ownAudios[i].volume = SoundValue;
		}
	}

	public static void PlaySound(string soundName)
	{
		if (!string.IsNullOrEmpty(soundName) && SoundOn)
		{
			MasterAudio.PlaySound(soundName);
		}
	}

	/// <summary>
	/// Plays the sound on an AudioSource of its own and returns it (the caller may loop, stop and
	/// replay it); null for no name. The source lives until the scene changes.
	/// </summary>
	public static AudioSource PlaySoundWithReturn(string soundName, float pitch)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			return null;
		}
		if (audioRoot == null)
		{
			audioRoot = new GameObject("SoundSetting");
		}
		GameObject holder = new GameObject(soundName);
		holder.transform.SetParent(audioRoot.transform);
		AudioSource source = holder.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>(soundName);
		source.pitch = pitch;
		ownAudios.Add(source);
		ApplySetting();
		source.Play();
		return source;
	}

	public static void StopSound(string soundName)
	{
		MasterAudio.StopAllOfSound(soundName);
		ownAudios.RemoveAll(a => a == null);
		for (int i = 0; i < ownAudios.Count; i++)
		{
			if (ownAudios[i].gameObject.name == soundName)
			{
				ownAudios[i].Stop();
			}
		}
	}

	/// <summary>
	/// Starts the playlist id after delay seconds (of unscaled time when ignoreTimeScale).
	/// </summary>
	public static void PlayMusic(string id, float delay, bool ignoreTimeScale)
	{
		if (delay <= 0)
		{
			StartMusic(id);
		}
		else
		{
			DOVirtual.DelayedCall(delay, () => StartMusic(id), ignoreTimeScale);
		}
	}

	static void StartMusic(string id)
	{
		if (MusicOn)
		{
			MasterAudio.StartPlaylist(id);
		}
	}

	/// <summary>
	/// Pauses the music and the scene sounds that pause with the game (AdditionSoundAudio with
	/// isLooping true).
	/// </summary>
	public static void PauseMusic()
	{
		MasterAudio.PausePlaylist();
		additionAudios.RemoveAll(a => a.source == null);
		for (int i = 0; i < additionAudios.Count; i++)
		{
			AudioSource source = additionAudios[i].source;
			if (additionAudios[i].pauseWithMusic && source.isPlaying)
			{
				source.Pause();
				pausedAudios.Add(source);
			}
		}
	}

	public static void ResumeMusic()
	{
		MasterAudio.UnpausePlaylist();
		for (int i = 0; i < pausedAudios.Count; i++)
		{
			if (pausedAudios[i] != null)
			{
				pausedAudios[i].UnPause();
			}
		}
		pausedAudios.Clear();
	}

	public static void StopMusic()
	{
		MasterAudio.StopPlaylist();
	}

	/// <summary>
	/// A scene AudioSource joins the sound setting (muted while sound is off). isLooping: the source
	/// pauses and resumes with the music (game pause); false for sounds that run during the pause.
	/// </summary>
	public static void AdditionSoundAudio(AudioSource src, bool isLooping)
	{
		if (src == null)
		{
			return;
		}
		src.mute = !SoundOn;
		for (int i = 0; i < additionAudios.Count; i++)
		{
			if (additionAudios[i].source == src)
			{
				additionAudios[i].pauseWithMusic = isLooping;
				return;
			}
		}
		AdditionAudio addition = new AdditionAudio();
		addition.source = src;
		addition.pauseWithMusic = isLooping;
		additionAudios.Add(addition);
	}
}
