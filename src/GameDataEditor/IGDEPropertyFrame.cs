/*
 * Declares one read-write float property named frame for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyFrame
	{
		float
			frame
		{ get; set; }
	}
}
