/*
 * Declares one read-write float property named normalModeAddTime for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNormalModeAddTime
	{
		float 
			normalModeAddTime
		{ get; set; }
	}
}
