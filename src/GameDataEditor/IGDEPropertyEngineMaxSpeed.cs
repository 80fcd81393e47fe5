/*
 * Declares one read-write float property named engineMaxSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyEngineMaxSpeed
	{
		float 
			engineMaxSpeed
		{ get; set; }
	}
}
