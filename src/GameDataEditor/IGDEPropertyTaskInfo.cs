/*
 * Declares one read-write string property named taskInfo for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyTaskInfo
	{
		string 
			taskInfo
		{ get; set; }
	}
}
