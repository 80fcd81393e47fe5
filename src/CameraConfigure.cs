using UnityEngine;

public class CameraConfigure : MonoBehaviour {
	
	// Use this for initialization
	void Start () {


		// Forces a 5:3 (about 1.667) ratio whatever the screen shape; Unity keeps this value until
		// the camera's aspect is reset.
		GetComponent<Camera>().aspect = 5f/3f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
