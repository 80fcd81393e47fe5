/*
 * Declares one read-write float property named handlingAddSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyHandlingAddSpeed
	{
		float 
			handlingAddSpeed
		{ get; set; }
	}
}
