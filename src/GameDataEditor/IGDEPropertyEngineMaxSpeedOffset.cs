/*
 * Declares one read-write float property named engineMaxSpeedOffset for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyEngineMaxSpeedOffset
	{
		float 
			engineMaxSpeedOffset
		{ get; set; }
	}
}
