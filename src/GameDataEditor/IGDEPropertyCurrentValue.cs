/*
 * Declares one read-write float property named currentValue for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyCurrentValue
	{
		float
			currentValue
		{ get; set; }
	}
}
