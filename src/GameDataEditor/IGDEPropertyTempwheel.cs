/*
 * Declares one read-write GDEItemData property named tempwheel for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTempwheel
	{
		GDEItemData 
			tempwheel
		{ get; set; }
	}
}
