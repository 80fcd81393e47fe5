/*
 * Declares one read-write string property named mark for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyMark
	{
		string
			mark
		{ get; set; }
	}
}
