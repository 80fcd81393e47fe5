/*
 * Describes one camera view: an ID, flags for parented (untweened) and first-person use, the
 * Camera whose transform is the target pose, and a forward distance. Static helpers look a view up
 * by ID in a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class RacerCameraData : MonoBehaviour
{
	public string viewID;
	public bool withoutMoveTween;
	public bool firstView;
	public Camera targetCamera;
	public Transform targetCameraTransform
	{
		get{ 
			return targetCamera.transform;
		}
	}

	public float forwardDistance = 90f;

	/// <summary>
	/// Editor context-menu helper that takes viewID from the object's name and the Camera on the
	/// same object, so IDs match scene names.
	/// </summary>
	[ContextMenu("SetNameAndCameraComponent")]
	public void SetNameAndCameraComponent()
	{
		viewID = gameObject.name;
		targetCamera = GetComponent<Camera>();
	}

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	public static RacerCameraData GetCameraData(List<RacerCameraData> list, string viewId)
	{
		int cameraDataIndex = GetCameraDataIndex(list, viewId);
		return cameraDataIndex == -1 ? null : list[cameraDataIndex];
	}

	/// <summary>
	/// Linear exact-string search. The first match wins, so duplicate IDs resolve to the earliest
	/// entry, and -1 means not found.
	/// </summary>
	public static int GetCameraDataIndex(List<RacerCameraData> list, string viewId)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].viewID == viewId)
				return i;
		}
		return -1;
	}
}
