/*
 * Declares one read-write float property named maxSteer for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMaxSteer
	{
		float 
			maxSteer
		{ get; set; }
	}
}
