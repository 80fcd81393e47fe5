/*
 * Declares one read-write GDEUnLockItemData property named twoWayUnLockItem for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTwoWayUnLockItem
	{
		GDEUnLockItemData 
			twoWayUnLockItem
		{ get; set; }
	}
}
