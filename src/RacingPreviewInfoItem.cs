/*
 * Displays the icon and name for one id looked up in iconInfoList, hiding the item while the
 * requested id changes and swapping the content only once the item has nearly reached its hidden
 * value. FreshId records the target id and runs Fresh, which expects to be called repeatedly so
 * that the swap happens when the ToggleItem's animation gets there. The static overloads pass one
 * id to many items and skip null ones.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RacingPreviewInfoItem : MonoBehaviour {

	[System.Serializable]
	public class InfoIconInfo{
		public string id;
		public string showName;
		public Sprite sprite;

		public InfoIconInfo(){

		}

		public InfoIconInfo(string id, string showName, Sprite sprite){
			this.id = id;
			this.showName = showName;
			this.sprite = sprite;
		}
	}
	public Image icon;
	public Text nameText;
	public bool upperCaseText;
	public ToggleItem toggleItem;
	public bool inShowing{
		get{
			return toggleItem.inShowing;
		}
	}
	/// <summary>
	/// nowId is the id whose content is on screen and targetId is the one last requested; an empty
	/// id means nothing is shown.
	/// </summary>
	public string nowId = string.Empty;
	public string targetId = string.Empty;
	public List<InfoIconInfo> iconInfoList = new List<InfoIconInfo>();

	public void FreshId(string id){
		targetId = id;
		Fresh();
	}

	private void Fresh(){
		if (string.IsNullOrEmpty (nowId)) {
			toggleItem.Toggle (false, false);
		} else {
			toggleItem.Toggle (nowId == targetId, false);
			// Retries filling in the content while the icon still has no sprite.
			if (icon != null && icon.sprite == null) {
				UpdateInfo ();
			}
		}
		// Example: with targetSpeed 5, nowId changes once the toggle value is within 0.5 of its
		// hidden value. An empty targetId never replaces nowId, so the item just stays hidden.
		if(!string.IsNullOrEmpty(targetId) && nowId!=targetId){
			if(Vector3.Distance(toggleItem.nowValue, toggleItem.hideValue)<toggleItem.targetSpeed*0.1f){
				nowId = targetId;
				UpdateInfo ();
			}
		}
	}

	private void UpdateInfo(){
		if (string.IsNullOrEmpty (nowId)) {
			return;
		}
		InfoIconInfo info = GetIconInfo (nowId);
		if (info != null) {
			if(icon)
			{
				icon.sprite = info.sprite;
				icon.SetNativeSize ();
			}
			if (nameText != null) {
				nameText.text = info.showName;
				if(upperCaseText){
					nameText.text = nameText.text.ToUpper();
				}
			}
		}
	}

	/// <summary>
	/// Returns the first entry whose id matches, or null.
	/// </summary>
	public InfoIconInfo GetIconInfo(string id){
		InfoIconInfo target = null;
		for (int i = 0; i < iconInfoList.Count; i++) {
			if(iconInfoList[i].id == id){
				target = iconInfoList[i];
				break;
			}
		}
		return target;
	}

	public void CheckAndAddIconInfs(string id, string showName, Sprite sprite){
		// AddIconInfo itself does not check ids, and with duplicates GetIconInfo only ever finds
		// the earliest one.
		if(GetIconInfo(id) == null){
			AddIconInfo(id, showName, sprite);
		}
	}

	public void AddIconInfo(string id, string showName, Sprite sprite){
		iconInfoList.Add (new InfoIconInfo (id, showName, sprite));
	}

	public static void FreshId(List<RacingPreviewInfoItem> list, string id){
		if (list == null || list.Count == 0) {
			return;
		}
		FreshId (list.ToArray (), id);
	}
	public static void FreshId(RacingPreviewInfoItem[] list, string id){
		for (int i = 0; i < list.Length; i++) {
			if(list[i]!=null)
				list[i].FreshId(id);
		}
	}
	public static void FreshId(RacingPreviewInfoItem item, string id){
		if(item!=null)
			item.FreshId (id);
	}

}
