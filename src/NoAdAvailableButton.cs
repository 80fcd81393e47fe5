/*
 * Adds an info window with the notAdCheckinternet message, also runnable from the context menu.
 */
using UnityEngine;

public class NoAdAvailableButton : MonoBehaviour
{
    [ContextMenu("showNoAdDialog")]
    public void showNoAdDialog()
    {
        InfoWindowsCtrl.AddInfo(gameObject, InfoWindowsCtrl.notAdCheckinternet, string.Empty, true, string.Empty, string.Empty);
    }
}
