/*
 * Declares one read-write float property named Time for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTime
	{
		float 
			Time
		{ get; set; }
	}
}
