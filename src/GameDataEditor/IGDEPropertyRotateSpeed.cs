/*
 * Declares one read-write float property named rotateSpeed for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyRotateSpeed
	{
		float 
			rotateSpeed
		{ get; set; }
	}
}
