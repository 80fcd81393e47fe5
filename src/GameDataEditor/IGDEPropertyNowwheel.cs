/*
 * Declares one read-write GDEItemData property named nowwheel for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowwheel
	{
		GDEItemData 
			nowwheel
		{ get; set; }
	}
}
