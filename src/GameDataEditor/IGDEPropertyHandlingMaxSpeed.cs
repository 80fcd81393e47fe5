/*
 * Declares one read-write float property named handlingMaxSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyHandlingMaxSpeed
	{
		float 
			handlingMaxSpeed
		{ get; set; }
	}
}
