/*
 * Declares one read-write GDEUnLockItemData property named nightTimeUnLockItem for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNightTimeUnLockItem
	{
		GDEUnLockItemData 
			nightTimeUnLockItem
		{ get; set; }
	}
}
