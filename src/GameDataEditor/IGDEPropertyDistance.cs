/*
 * Declares one read-write float property named distance for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyDistance
	{
		float 
			distance
		{ get; set; }
	}
}
