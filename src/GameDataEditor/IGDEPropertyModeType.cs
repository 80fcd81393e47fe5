/*
 * Declares one read-write string property named modeType for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyModeType
	{
		string
			modeType
		{ get; set; }
	}
}
