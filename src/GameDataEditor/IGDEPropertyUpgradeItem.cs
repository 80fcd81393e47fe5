/*
 * Declares one read-write GDEUnLockItemData property named upgradeItem for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyUpgradeItem
	{
		GDEUnLockItemData 
			upgradeItem
		{ get; set; }
	}
}
