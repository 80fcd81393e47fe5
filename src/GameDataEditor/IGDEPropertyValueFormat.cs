/*
 * Declares one read-write string property named valueFormat for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyValueFormat
	{
		string
			valueFormat
		{ get; set; }
	}
}
