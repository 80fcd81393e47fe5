/*
 * Declares one read-write string property named belongGameMode for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyBelongGameMode
	{
		string
			belongGameMode
		{ get; set; }
	}
}
