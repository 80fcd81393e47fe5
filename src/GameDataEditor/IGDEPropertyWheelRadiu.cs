/*
 * Declares one read-write float property named wheelRadiu for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyWheelRadiu
	{
		float 
			wheelRadiu
		{ get; set; }
	}
}
