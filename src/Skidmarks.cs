using UnityEngine;

/// <summary>
/// Scene-wide keeper of tyre marks, skid smoke and the skid sound. Marks are kept as a ring of
/// sections; each links to the one before it in its strip, so consecutive sections form a strip
/// markWidth wide.
/// </summary>
public class Skidmarks : MonoBehaviour
{
	public struct MarkSection
	{
		public Vector3 position;
		public Vector3 normal;
		public float intensity;
		public float width;
		/// <summary>Section before this one in the strip, or -1 at a strip's start.</summary>
		public int lastIndex;
	}

	private static Skidmarks _singleton;

	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	/// <summary>Lift above the ground, so a mark does not sink into the road.</summary>
	public float groundOffset = 0.02f;
	public MarkSection[] skidmarks;
	public int numMarks;
	public ParticleSystem skidSmoke;
	public AudioSource skidSound;

	/// <summary>
	/// The scene's Skidmarks, or null if the scene has none.
	/// </summary>
	public static Skidmarks Singleton ()
	{
		if (_singleton == null) {
			_singleton = FindObjectOfType<Skidmarks> ();
		}
		return _singleton;
	}

	void Awake ()
	{
		_singleton = this;
	}

	/// <summary>
	/// Adds a section at pos and returns its index; pass that index back as lastIndex to go on with
	/// the same strip, -1 to start a new one. Intensity is clamped to 0..1; at 0 nothing is added
	/// and -1 is returned. When the ring is full the oldest section is overwritten.
	/// </summary>
	public int AddSkidMark (Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		if (intensity <= 0) {
			return -1;
		}
		if (skidmarks == null || skidmarks.Length != maxMarks) {
			skidmarks = new MarkSection[maxMarks];
			numMarks = 0;
		}
		int index = numMarks % maxMarks;
		MarkSection section = new MarkSection ();
		section.position = pos + normal * groundOffset;
		section.normal = normal;
		section.intensity = Mathf.Min (intensity, 1);
		section.width = markWidth;
		section.lastIndex = lastIndex;
		skidmarks [index] = section;
		numMarks++;
		return index;
	}

	/// <summary>
	/// Moves the smoke to pos and keeps it playing; the wheel's velocity is not used.
	/// </summary>
	public void EmitSkidSmoke (Vector3 pos, Vector3 velocity)
	{
		if (skidSmoke != null) {
			skidSmoke.transform.position = pos;
			if (!skidSmoke.isPlaying) {
				skidSmoke.Play ();
			}
		}
	}

	public void PlaySkidSound ()
	{
		if (skidSound != null && !skidSound.isPlaying) {
			skidSound.Play ();
		}
	}

	/// <summary>
	/// Also stops the smoke started by EmitSkidSmoke.
	/// </summary>
	public void StopSkidSound ()
	{
		if (skidSound != null && skidSound.isPlaying) {
			skidSound.Stop ();
		}
		if (skidSmoke != null && skidSmoke.isPlaying) {
			skidSmoke.Stop ();
		}
	}
}
