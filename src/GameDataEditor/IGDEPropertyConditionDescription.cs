/*
 * Declares one read-write string property named conditionDescription for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyConditionDescription
	{
		string
			conditionDescription
		{ get; set; }
	}
}
