/*
 * Declares one read-write bool property named dayTimeUnLock for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyDayTimeUnLock
	{
		bool 
			dayTimeUnLock
		{ get; set; }
	}
}
