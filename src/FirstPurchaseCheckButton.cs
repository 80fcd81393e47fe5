/*
 * Shows or hides its object from FirstPurchaseSingleton's button state, checked half a second
 * after Start; CheckAllButtonState rechecks every instance it finds.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using EnhancedUI;
using DG.Tweening;

public class FirstPurchaseCheckButton : MonoBehaviour {
	void Start(){
		DOVirtual.DelayedCall (0.5f, () => CheckButtonState (), true);
	}
    public bool CheckButtonState()
    {
        bool isSucccess = false;

        isSucccess = FirstPurchaseSingleton.instance.CheckButtonState();

        gameObject.SetActive(isSucccess);
        
        return isSucccess;
    }

	public static void CheckAllButtonState(){
		// By default FindObjectsOfType skips inactive objects, so hidden buttons are not rechecked
		// here.
		var objs = FindObjectsOfType<FirstPurchaseCheckButton> ();
		for (int i = 0; i < objs.Length; i++) {
			objs [i].CheckButtonState ();
		}
	}
}
