/*
 * Declares one read-write bool property named nightTimeUnLock for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNightTimeUnLock
	{
		bool 
			nightTimeUnLock
		{ get; set; }
	}
}
