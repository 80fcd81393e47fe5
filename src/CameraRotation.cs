/*
 * Orbits this object with mouse drags and zooms it by scaling with the scroll wheel. Each GUI
 * event rebuilds the rotation from the stored yaw X and pitch Y.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {
    public float X ;						//摄像机角度，左右，可直接设置其实角度
    public float Y ;						//摄像机角度，上下，可直接设置其实角度
    public float Speed = 0.2f;			//摄像机的旋转速度
    public float MaxY = 60f;				//摄像机上下旋转角度范围的最大值
    public float MinY = -10f;			//摄像机上下旋转角度范围的最小值
    // Use this for initialization
    void Start () {
        transform.rotation = Quaternion.Euler(0,X,0) * Quaternion.Euler(Y,0,0);
    }
	
	void Update () {
		
	}
    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDrag)
        {
            // Adding 360 before the modulo keeps yaw within 0 to 360 after small negative drags:
            // X=1, delta.x=-10, Speed 0.2 gives (1-2+360)%360 = 359.
            X = (X + Speed * Event.current.delta.x + 360) % 360;
            Y = Mathf.Clamp(Y + Speed * Event.current.delta.y, MinY, MaxY);
        }
        if (Event.current.type == EventType.ScrollWheel)
        {
            transform.localScale = transform.localScale* Mathf.Pow(0.99f, -Event.current.delta.y);
        }
        transform.rotation = Quaternion.Euler(0, X, 0) * Quaternion.Euler(Y, 0, 0);
    }
}
