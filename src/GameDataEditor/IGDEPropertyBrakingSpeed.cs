/*
 * Declares one read-write float property named brakingSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBrakingSpeed
	{
		float 
			brakingSpeed
		{ get; set; }
	}
}
