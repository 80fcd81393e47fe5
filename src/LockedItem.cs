/*
 * Gives UnlockTypePanel a separate component type that adds no members.
 */
using UnityEngine;
using UnityEngine.UI;
public class LockedItem : UnlockTypePanel {
	
}
