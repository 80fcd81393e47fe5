/*
 * Keeps a UI element facing the same way as its nearest Canvas, found lazily on itself or a
 * parent. It turns the element 180 degrees about its local Y axis whenever its forward is more
 * than 90 degrees off the canvas forward, or off the reversed forward when inverseDirection is
 * set.
 */
using UnityEngine;

public class UIElementFaceChecker : MonoBehaviour {

    Canvas _rootCanvas;
    public Canvas rootCanvas{
        get{
            CheckRootCanvas ();
            return _rootCanvas;
        }
    }
    
    void CheckRootCanvas(){
        if (_rootCanvas == null) {
            _rootCanvas = gameObject.GetComponentInParent<Canvas> ();
        }
    }
    public bool inverseDirection;

    public void Reset(){
        CheckRootCanvas ();
    }

    public void Start()
    {
        CheckRootCanvas ();
    }

    public void Update(){
        if (rootCanvas != null) {
            if (Vector3.Angle (transform.forward, (inverseDirection ? -1 : 1) * rootCanvas.transform.forward) > 90f) {
                transform.Rotate (0, 180, 0, Space.Self);
            }
        }
    }
}
