/*
 * Holds replacement views keyed by viewID, plus objects that should appear only in first-person or
 * only in third-person views. RacerCameraControl uses GetCameraData when the override is installed
 * and CheckCamera after every view switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class RacerCameraOverride : MonoBehaviour
{
	public List<RacerCameraData> targetCameraList = new List<RacerCameraData>();

	public List<GameObject> firstViewItems = new List<GameObject>();
	public List<GameObject> thirdViewItems = new List<GameObject>();

	public RacerCameraData GetCameraData(string viewId)
	{
		return RacerCameraData.GetCameraData(targetCameraList, viewId);
	}

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	public void CheckCamera(RacerCameraControl racerCamera)
	{
		ToggleView(racerCamera.currentCamera.firstView);
	}

	/// <summary>
	/// Always shows one group and hides the other, so both are never visible together.
	/// </summary>
	public void ToggleView(bool firstViewFlag)
	{
		UnlockTypePanel.ToggleOjectActive(firstViewItems, firstViewFlag);
		UnlockTypePanel.ToggleOjectActive(thirdViewItems, !firstViewFlag);
	}
}
