/*
 * Declares one read-write bool property named useFlag for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyUseFlag
	{
		bool 
			useFlag
		{ get; set; }
	}
}
