/*
 * Declares one read-write GDEItemData property named nowEngine for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowEngine
	{
		GDEItemData 
			nowEngine
		{ get; set; }
	}
}
