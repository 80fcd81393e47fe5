/*
 * Declares one read-write bool property named isSpecialTargetValue for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsSpecialTargetValue
	{
		bool
			isSpecialTargetValue
		{ get; set; }
	}
}
