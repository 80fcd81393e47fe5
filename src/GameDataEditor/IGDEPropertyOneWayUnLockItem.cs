/*
 * Declares one read-write GDEUnLockItemData property named oneWayUnLockItem for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyOneWayUnLockItem
	{
		GDEUnLockItemData 
			oneWayUnLockItem
		{ get; set; }
	}
}
