/*
 * Turns a speed value into a 0-to-1 fraction between the two bounds of highSpeedRange, fills the
 * progress bars with that fraction, and shows, hides and fades the canvas groups to match.
 * FreshSpeed is the entry point and runs in a fixed order: store the speed, set the fraction,
 * toggle activity, then set alpha. The alpha step scales with Time.deltaTime, so the fade speed
 * depends on frame time. The static ToggleOjectActive helpers skip null lists and null entries.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Extensity.NumberExt;

public class HighSpeedImageEffect : MonoBehaviour {

	public float currentSpeed;
	[Range(0,1)]
	public float highSpeedPercent;
	[Range(0,1)]
	public float canvasGroupAlpha;

	public Vector2 highSpeedRange = new Vector2(200,300);
	public float groupAlphaMoveSpeed = 10;
	public Vector2 canvasGroupAlphaRange = new Vector2(0.5f,1f);
	public bool hideCanvasGroupInLowSpeed = true;
	public bool disactiveCanvasGroupInLowSpeed = true;

	public List<CanvasGroup> canvasGroups = new List<CanvasGroup>();
	public List<ProcessBar> scaleProcessBar = new List<ProcessBar>();

	void Start () {}

	public void FreshSpeed(float speed){
		this.currentSpeed = speed;
		// InverseLerp clamps, so with a range of 200 to 300 a speed of 250 gives 0.5. Below 200 it
		// gives 0, and above 300 it gives 1. This runs before the alpha step because that step
		// reads highSpeedPercent.
		FreshHighSpeedScale(Mathf.InverseLerp(this.highSpeedRange.x,this.highSpeedRange.y,this.currentSpeed));
		// Groups stay active only while the speed is at or above the lower bound.
		if(disactiveCanvasGroupInLowSpeed)
			ToggleOjectActive(canvasGroups,this.currentSpeed >= this.highSpeedRange.x);
		// The target alpha for a fraction of 0.5 in a range of 0.5 to 1 is 0.75. At a deltaTime of
		// 0.016, each call moves at most 0.16 toward it.
		if(hideCanvasGroupInLowSpeed && currentSpeed < this.highSpeedRange.x)FreshCanvasGroupAlpha(0f);
		else FreshCanvasGroupAlpha( Mathf.MoveTowards(this.canvasGroupAlpha,Mathf.Lerp(this.canvasGroupAlphaRange.x,this.canvasGroupAlphaRange.y,this.highSpeedPercent),this.groupAlphaMoveSpeed*Time.deltaTime));
	}

	public void FreshCanvasGroupAlpha(float alpha){
		canvasGroupAlpha = alpha;
		for(int i = 0 ; i < this.canvasGroups.Count ; i++){
			if(this.canvasGroups[i] != null)this.canvasGroups[i].alpha = alpha;
		}
	}

	public void FreshHighSpeedScale(float percent){
		this.highSpeedPercent = percent;
		ProcessBar.Fill(scaleProcessBar,percent);
	}

	#region Method
	public static void ToggleOjectActive<T>(List<T> list,bool flag)where T:Component{
		if(list == null)return;
		for(int i = 0 ; i < list.Count ; i++){
			ToggleOjectActive(list[i],flag);
		}
	}

	/// <summary>
	/// SetActive is called only when the state actually changes.
	/// </summary>
	public static void ToggleOjectActive<T>(T obj,bool flag)where T: Component{
		if(obj!= null)
			if(obj.gameObject.activeSelf != flag)
				obj.gameObject.SetActive(flag);
	}

	public static void ToggleOjectActive(List<GameObject> list,bool flag){
		if(list == null)return;
		for(int i = 0 ; i < list.Count ; i++){
			ToggleOjectActive(list[i],flag);
		}
	}

	public static void ToggleOjectActive(GameObject obj,bool flag){
		if(obj!= null)
			if(obj.activeSelf != flag)
				obj.SetActive(flag);
	}
	#endregion
}
