/*
 * Declares one read-write Vector3 property named bodyRotate for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBodyRotate
	{
		Vector3 
			bodyRotate
		{ get; set; }
	}
}
