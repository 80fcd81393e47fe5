/*
 * Declares one read-write bool property named isAccumulative for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyIsAccumulative
	{
		bool
			isAccumulative
		{ get; set; }
	}
}
