/*
 * Declares one read-write GDEItemData property named tempEngine for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTempEngine
	{
		GDEItemData 
			tempEngine
		{ get; set; }
	}
}
