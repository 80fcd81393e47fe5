/*
 * Mirrors a Loading object's progress on bars and a percentage label, starting at zero and then
 * polling targetLoading every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class LoadingProcessInfo : MonoBehaviour
{
	public Loading targetLoading;
	public Text processText;
	public float processPercent;
	public List<ProcessBar> barList = new List<ProcessBar>();
	public void Start()
	{
		Fill(0);
	}
	public void Update()
	{
		Fill(targetLoading.processPercent);
	}

	public bool debugInfo = false;
	public void Fill(float value)
	{
		processPercent = value;
		FreshValue();
		if(debugInfo)
		{
			Debug.LogError("Process :" + processPercent + " -> Time " + Time.time);
		}
	}
	
	[ContextMenu("FreshValue")]
	void FreshValue()
	{
		processPercent = Mathf.Clamp01(processPercent);
		ProcessBar.Fill(barList, processPercent);
		if(processText != null)
		{
			// The value is clamped to 0..1 and truncated, so 0.999 shows as "99%".
			processText.text = ((int)(processPercent * 100)).ToString() + "%";
		}
	}
}
