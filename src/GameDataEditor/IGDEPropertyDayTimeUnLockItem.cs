/*
 * Declares one read-write GDEUnLockItemData property named dayTimeUnLockItem for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyDayTimeUnLockItem
	{
		GDEUnLockItemData 
			dayTimeUnLockItem
		{ get; set; }
	}
}
