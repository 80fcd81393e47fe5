/*
 * Declares one read-write int property named number for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNumber
	{
		int
			number
		{ get; set; }
	}
}
