/*
 * Declares one read-write string property named info for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyInfo
	{
		string
			info
		{ get; set; }
	}
}
