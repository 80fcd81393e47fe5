// Stand-in for UnityEngine particles (ParticleSystem): plain state, nothing is emitted.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float startLifetime = 5f;
		public float startSpeed = 5f;
		public float emissionRate = 10f;
		bool playing;

		public bool isPlaying { get { return playing; } }

		/// <summary>withChildren also plays (or stops) the particle systems below this one.</summary>
		public void Play(bool withChildren = true) { Each(withChildren, true); }
		public void Stop(bool withChildren = true) { Each(withChildren, false); }

		void Each(bool withChildren, bool play)
		{
			if (!withChildren) { playing = play; return; }
			foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true)) ps.playing = play;
		}
	}
}
