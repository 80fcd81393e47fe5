using UnityEngine;
using System.Collections.Generic;

public class AudioSourceControl : MonoBehaviour {
	
	
	public AudioSource audioSource;
	public List<Segment> segments =new List<Segment>();
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	[System.Serializable]
	public class Segment {
	
		public float segmentStart;
		public Vector2 segmentLoop;
		public float segmentEnd;
	
	}
}
