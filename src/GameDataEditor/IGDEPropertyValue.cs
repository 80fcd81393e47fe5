/*
 * Declares one read-write float property named value for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyValue
	{
		float
			value
		{ get; set; }
	}
}
