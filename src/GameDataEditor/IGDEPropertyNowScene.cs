/*
 * Declares one read-write GDESceneData property named nowScene for implementers.
 */
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEPropertyNowScene
	{
		GDESceneData 
			nowScene
		{ get; set; }
	}
}
