/*
 * Steps a LensFlare through a list of flares when arrow or Menu keys are pressed.
 */
using UnityEngine;

public class LensFlaresPreviewControl : MonoBehaviour {
	public LensFlare lights;
	public Flare[] lightFlares;
	
	public int currentIndex;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Menu)) {
			SetFlare (1);
		}
		if ( Input.GetKeyDown(KeyCode.LeftArrow)) {
			SetFlare (-1);
		}
	}
	
	public void SetFlare(int action){
		// Adding Length keeps the result non-negative when stepping back: with 3 flares, index 0
		// plus -1 gives 2.
		currentIndex = (currentIndex + action + lightFlares.Length) % lightFlares.Length;
		lights.flare = lightFlares[currentIndex];
	}
}
