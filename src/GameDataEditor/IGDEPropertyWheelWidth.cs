/*
 * Declares one read-write float property named wheelWidth for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyWheelWidth
	{
		float 
			wheelWidth
		{ get; set; }
	}
}
