/*
 * Moves one property of a transform toward a show value or a hide value. The property can be the
 * anchored position, world or local position, world or local Euler angles, or local scale.
 * inShowing picks the target, and each Update steps toward it at targetSpeed per second of
 * unscaled time; Toggle changes inShowing and can jump straight to the target. nowValue reads and
 * writes the chosen property, and the static Toggle helpers apply one state to many items,
 * skipping nulls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToggleItem : MonoBehaviour {

	private RectTransform _tweenItemRectRoot;

	public RectTransform tweenItemRectRoot {
		get {
			// The cast gives null when the root is not a RectTransform, so AnchoredPosition3D
			// needs a RectTransform root; while the result is null, the cast is retried on every
			// access.
			if (_tweenItemRectRoot == null && tweenItemRoot != null) {
				_tweenItemRectRoot = tweenItemRoot as RectTransform;
			}
			return _tweenItemRectRoot;
		}
	}

	/// <summary>
	/// Target transform Position/Rotation/LocalPosition/LocalRotation/LocalScale
	/// </summary>
	public Transform tweenItemRoot;
	public enum ItemType {
		AnchoredPosition3D,
		Position,
		EulerAngle,
		LocalPosition,
		LocalEulerAngle,
		LocalScale,
	}
	public ItemType itemType;
	/// <summary>
	/// Target value in show state
	/// </summary>
	public Vector3 showValue;
	/// <summary>
	/// Target value in hide state
	/// </summary>
	public Vector3 hideValue;
	/// <summary>
	/// Move to target state/second
	/// </summary>
	public float showSpeed = 500;
	/// <summary>
	///  Move to target state/second, without definition, use the same value with showSpeed
	/// </summary>
	public float hideSpeed;

	/// <summary>
	/// Is in showing.
	/// </summary>
	public bool inShowing;

	public Vector3 targetValue
	{
		get{
			return inShowing ? showValue : hideValue;
		}
	}
	public float targetSpeed
	{
		get{
			// A hideSpeed of 0 or less falls back to showSpeed; for example, hideSpeed 0 with
			// showSpeed 500 hides at 500 per second.
			return inShowing || hideSpeed <= 0 ? showSpeed : hideSpeed;
		}
	}

	/// <summary>
	/// Holds the last value read or written; for Euler types in play mode it is also the value that
	/// stepping continues from.
	/// </summary>
	private Vector3 _cacheValue;
	public Vector3 nowValue {
		get {
			if (tweenItemRoot == null) {
				 _cacheValue = Vector3.zero;
				return _cacheValue;
			}

			if (itemType == ItemType.AnchoredPosition3D) {
				_cacheValue = tweenItemRectRoot.anchoredPosition3D;
			} else
			if (itemType == ItemType.Position) {
				_cacheValue = tweenItemRoot.position;
			} else
			if (itemType == ItemType.EulerAngle) {
				// In play mode the angles are read from the transform only while the cache is
				// zero. After that, stepping continues from the last value written, not from the
				// 0..360 angles the transform reports, so rotation changes made elsewhere are not
				// picked up.
				if(!Application.isPlaying || _cacheValue == Vector3.zero){

				_cacheValue = tweenItemRoot.rotation.eulerAngles;
				}
			} else
			if (itemType == ItemType.LocalPosition) {
				_cacheValue = tweenItemRoot.localPosition;
			} else
			if (itemType == ItemType.LocalEulerAngle) {
				if(!Application.isPlaying || _cacheValue == Vector3.zero){
				
				_cacheValue = tweenItemRoot.localRotation.eulerAngles;
				}
			} else
			if (itemType == ItemType.LocalScale) {
				_cacheValue = tweenItemRoot.localScale;
			} else {
				_cacheValue = Vector3.zero;
				Debug.Log ("Unknow Type");
			}
			return _cacheValue;
		}
        set {
            // With no root, nothing changes, including the cache.
            if (tweenItemRoot == null) {
                return;
            }
            _cacheValue = value;
			if (itemType == ItemType.AnchoredPosition3D) {
				tweenItemRectRoot.anchoredPosition3D = value;
			} else
			if (itemType == ItemType.Position) {
				tweenItemRoot.position = value;
			} else
			if (itemType == ItemType.EulerAngle) {
				tweenItemRoot.rotation = Quaternion.Euler(value);
			} else
			if (itemType == ItemType.LocalPosition) {
				tweenItemRoot.localPosition = value;
			} else
			if (itemType == ItemType.LocalEulerAngle) {
				tweenItemRoot.localRotation = Quaternion.Euler(value);
			} else
			if (itemType == ItemType.LocalScale) {
				tweenItemRoot.localScale = value;
			} else {
				Debug.Log ("Unknow Type",gameObject);
			}
		}
    }



	public void Reset(){
		// Unity calls Reset when the component is added or reset in the editor; the result is null
		// on objects without a RectTransform.
		tweenItemRoot = GetComponent<RectTransform> ();
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		FreshItem (false);
	}

	public void ToggleInverse(){
		ToggleInverse (false);
	}

	public void ToggleInverse(bool withoutTween){
		Toggle (!inShowing,withoutTween);
	}

	public void Toggle(bool flag,bool withoutTween = false){
		inShowing = flag;
		FreshItem (withoutTween);
	}

	public void FreshItem(bool withoutTween = false){
		if (!withoutTween) {
			// MoveTowards never overshoots; for example, at speed 500 a 0.02 s frame moves at most
			// 10 units.
			nowValue = Vector3.MoveTowards (nowValue, targetValue, targetSpeed * Time.unscaledDeltaTime);
		} else {
			nowValue = targetValue;
		}
	}

	public void GetShowValue(){
		// Captures the property's current value as the show target, so a pose set by hand can be
		// stored.
		showValue = nowValue;
	}
	public void SetToShowValue(){
		Toggle (true, true);
	}

	public void GetHideValue(){
		hideValue = nowValue;
	}
	public void SetToHideValue(){
		Toggle (false, true);
	}

	public static void Toggle(List<ToggleItem> list,bool flag,bool withoutTween = false){
		// A null or empty list does nothing; otherwise the list is copied to an array and each
		// item is toggled.
		if (list == null || list.Count == 0) {
			return;
		}
		Toggle (list.ToArray (), flag,withoutTween);
	}

	public static void Toggle(ToggleItem[] list,bool flag,bool withoutTween = false){
		for (int i = 0; i < list.Length; i++) {
			ToggleItemState (list[i],flag,withoutTween);
		}
	}

	public static void ToggleItemState(ToggleItem item,bool flag,bool withoutTween = false){
		if(item != null){
			item.Toggle (flag,withoutTween);
		}
	}
}
