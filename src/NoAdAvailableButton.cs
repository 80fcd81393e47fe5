using UnityEngine;

public class NoAdAvailableButton : MonoBehaviour
{
    [ContextMenu("showNoAdDialog")]
    public void showNoAdDialog()
    {
        // Shows the no-ad message through InfoWindowsCtrl on this object.
        InfoWindowsCtrl.AddInfo(gameObject, "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.", string.Empty, true, string.Empty, string.Empty);
    }
}
