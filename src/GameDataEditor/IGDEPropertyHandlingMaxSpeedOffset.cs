/*
 * Declares one read-write float property named handlingMaxSpeedOffset for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyHandlingMaxSpeedOffset
	{
		float 
			handlingMaxSpeedOffset
		{ get; set; }
	}
}
