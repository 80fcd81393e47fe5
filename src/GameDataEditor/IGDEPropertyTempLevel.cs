/*
 * Declares one read-write int property named tempLevel for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTempLevel
	{
		int 
			tempLevel
		{ get; set; }
	}
}
