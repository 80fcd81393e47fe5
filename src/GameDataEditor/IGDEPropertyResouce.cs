/*
 * Declares one read-write string property named resouce for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyResouce
	{
		string
			resouce
		{ get; set; }
	}
}
