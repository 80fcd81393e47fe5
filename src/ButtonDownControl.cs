/*
 * Eases the object's local rotation toward btnDownRotation while buttonDownFlag is set, and back
 * toward btnNormalRotation when it is cleared. Each frame the Euler-angle vector moves by at most
 * the matching speed times the frame time.
 */
using UnityEngine;

public class ButtonDownControl : PropertyAccessor {
    public bool buttonDownFlag;
    public float downRotationSpeed = 8;
    public float UpRotationSpeed = 8;
    public Vector3 btnDownRotation;
    public Vector3 btnNormalRotation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Fresh();

	}

    void Fresh()
    {
        if (buttonDownFlag)
        {
            // The current angles are read back from the rotation in the 0..360 form, so the step
            // is measured from that form.
            transform.localRotation = Quaternion.Euler(Vector3.MoveTowards(MyTransform.localRotation.eulerAngles, btnDownRotation, downRotationSpeed * Time.deltaTime));
        }
        else 
        {
            transform.localRotation = Quaternion.Euler(Vector3.MoveTowards(MyTransform.localRotation.eulerAngles, btnNormalRotation, UpRotationSpeed * Time.deltaTime));
        }
    }
}
