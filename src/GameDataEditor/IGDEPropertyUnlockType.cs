/*
 * Declares one read-write GDEUnlockTypeData property named unlockType for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyUnlockType
	{
		GDEUnlockTypeData 
			unlockType
		{ get; set; }
	}	
}
