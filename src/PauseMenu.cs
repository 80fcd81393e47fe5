/*
 * Shows and hides the pause panel with a tween. The root object is turned off one second after
 * hiding, and a new Show cancels that pending deactivation. inShowing starts true, so the first
 * Hide goes through.
 */
using UnityEngine;
using DG.Tweening;
using milaTor.Widget;

public class PauseMenu : MonoBehaviour
{
    public GameControlCenter gameControlCenter;

    public GameObject rootObject;

    public bool inShowing = true;

    // Use this for initialization
    void Start()
    {

    }

    public void Hide()
    {
        if (inShowing)
        {
            inShowing = false;
            // The delay lets the hide tween run before the root is deactivated. The
            // "DiablePauseMenu" id is what Show uses to cancel it.
            DOVirtual.DelayedCall(1, () =>
            {
                rootObject.SetActive(false);
            }).SetId("DiablePauseMenu");
            UITween.HideTween("PauseMenu", true);
        }
        else
        {

        }
    }

    public void Show()
    {
        if (inShowing)
        {
        }
        else
        {
            inShowing = true;
            // Without this kill, a Show within a second of Hide would have its root switched off
            // by the pending call.
            DOTween.Kill("DiablePauseMenu", false);
            rootObject.SetActive(true);

            UITween.ShowTween("PauseMenu", true);
        }
    }
}
