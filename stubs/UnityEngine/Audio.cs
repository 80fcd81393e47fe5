// Stand-in for UnityEngine audio (AudioSource, AudioClip): plain state, no sound.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		bool playing, paused;

		/// <summary>True from Play until Stop or Pause (clips have no length here, so they never end by themselves).</summary>
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; paused = false; }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused |= playing; playing = false; }
		/// <summary>Plays again only what Pause stopped.</summary>
		public void UnPause() { if (paused) { playing = true; paused = false; } }
	}
}
