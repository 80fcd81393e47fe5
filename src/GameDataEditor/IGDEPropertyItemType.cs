/*
 * Declares one read-write GDEItemTypeData property named itemType for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyItemType
	{
		GDEItemTypeData 
			itemType
		{ get; set; }
	}
}
