/*
 * Declares one read-write GDEItemData property named nowpaint for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowpaint
	{
		GDEItemData 
			nowpaint
		{ get; set; }
	}
}
