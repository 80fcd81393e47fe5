/*
 * Declares one read-write float property named handlingAddSpeedOffset for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyHandlingAddSpeedOffset
	{
		float 
			handlingAddSpeedOffset
		{ get; set; }
	}
}
