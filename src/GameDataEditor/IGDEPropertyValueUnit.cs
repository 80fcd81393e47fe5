/*
 * Declares one read-write string property named valueUnit for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyValueUnit
	{
		string
			valueUnit
		{ get; set; }
	}
}
