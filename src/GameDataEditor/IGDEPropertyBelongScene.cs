/*
 * Declares one read-write string property named belongScene for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBelongScene
	{
		string
			belongScene
		{ get; set; }
	}
}
