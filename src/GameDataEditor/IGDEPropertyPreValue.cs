/*
 * Declares one read-write float property named preValue for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyPreValue
	{
		float
			preValue
		{ get; set; }
	}
}
