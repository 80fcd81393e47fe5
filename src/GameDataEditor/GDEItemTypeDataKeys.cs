/*
 * Lists seven item type keys; Vehicle is first at zero, and there is no None entry.
 */
using UnityEngine;

namespace GameDataEditor
{
	public enum GDEItemTypeDataKeys
	{
		Vehicle,
		Wheel,
		Board,
		Paint,
		Scene,
		CashPack,
		GameMode
		
	}
}
