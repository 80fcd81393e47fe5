/*
 * Declares one read-write GDEUnLockItemData property named unLockItem for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyUnLockItem
	{
		GDEUnLockItemData 
			unLockItem
		{ get; set; }
	}
}
