/*
 * Builds and lays out the level map for the current game mode. InitLevels filters every level's
 * data by the mode key, fills or rebuilds LevelIcon objects through maker and joins neighbouring
 * icons with stretched line items. It then sizes the scroll content to the mode's map image and
 * centres the selected icon. currentSelectLevel is the shared selection: FillInfo sets it from
 * Main's nowModeLevel, OnLeveIconClick changes it, and FreshLevelTask shows that level's task
 * panel and double-reward offer. Position lists are filled in the editor through context-menu
 * entries and applied by SetLevelPosition, which redraws the lines afterwards.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using ExtensityMethodLibrary;

public class LevelSelect : MonoBehaviour {

	public List<GameDataEditor.GDELevelData> nowLevelDatas = new List<GameDataEditor.GDELevelData>();
	public LevelListMaker maker;
	/// <summary>
	/// Null when no scrollRect is assigned, so methods that use it check it first.
	/// </summary>
	public RectTransform scrollContent{
		get{
			return scrollRect != null ? scrollRect.content : null;
		}
	}
	public SelectType1 pageSelect;
	public RectTransform centerTargetPivot;
	public ScrollRect scrollRect;
	/// <summary>
	/// Written by SetMapItems and read by ClampAutoDragClampPosition, only while
	/// expandScrollContent is false.
	/// </summary>
	public Vector2 minLocalPosition;
	public Vector2 maxLocalPosition;
	public float autoDragDuration;
	public List<LevelIcon> levelIcons = new List<LevelIcon>();
	public LevelIcon currentSelectLevel;
	public bool NextActionAvailable{
		get{
			return currentSelectLevel!= null && !currentSelectLevel.islock;
		}
	}

	public Image normalLevelMap;
	public RectTransform normalLevelPositionParent;
	public List<RectTransform> normalLevelPositionList = new List<RectTransform>();

	public Image trackLevelMap;
	public RectTransform trackLevelPositionParent;
	public List<RectTransform> trackLevelPositionList = new List<RectTransform>();

	public bool expandScrollContent = true;

	public List<GameDataEditor.GDELevelData> allLevelDatas = new List<GameDataEditor.GDELevelData>();

	public GameObject linePrefab;
	public Transform lineParent;
	public float unit = 10;

	public List<Transform> lineItems = new List<Transform>();
	public bool alwayDragToCenterInShow = true;

	public ToggleItem levelTaskInfoToggleItem;
	public Text levelTaskInfo;
	
	public Text levelTaskReward;
	public GameObject levelTaskMultiRewardFlag;
	public UnlockTypePanel levelTaskMultiRewardUnlock;
	// Use this for initialization
	void Start () {
	}

	public void InitLevels()
	{
		Debug.Log("Init Levels " + Time.time);

		// Level data is loaded once and reused on later calls.
		if(allLevelDatas.Count == 0){
			allLevelDatas = GDEDataExtensions.GetDataList<GameDataEditor.GDELevelData>();
		}

		LevelIcon oldSelect = currentSelectLevel;
		string key = Main.Sington().GetUserData().nowMode.Key;
		nowLevelDatas.Clear();

		for(int i = 0 ; i < allLevelDatas.Count ; i++){
			// This is a substring match, so every level key containing the mode key is kept.
			if(allLevelDatas[i].Key.Contains(key)){
				nowLevelDatas.Add(allLevelDatas[i]);
			}
		}
		
		// The prefix is the mode key plus "level", the same form Main.GetLevelDataKey builds, so
		// FillInfo can strip it to get the level number.
		FillInfo(nowLevelDatas,key+"level");
		SetLevelLineItems();

		if(pageSelect != null){
			// Integer division: 20 levels at 10 per page gives maxPage 2.
			pageSelect.maxPage = nowLevelDatas.Count/maker.GetPageCountPer();
			pageSelect.SetAndClampNowPageIndex(maker.GetLevelPage(Main.Sington().nowModeLevel));
		}

		FreshLevelTask(currentSelectLevel);
		SetMapItems();
		SetLevelPosition();

		// Jumps without a tween when the selection changed, and tweens otherwise. If no icon
		// matches nowModeLevel, currentSelectLevel can be null here and nothing is centred.
		if(currentSelectLevel != null && (alwayDragToCenterInShow || oldSelect != currentSelectLevel)){
			AutoDragToCenterView(currentSelectLevel.transform,oldSelect != currentSelectLevel);	
		}

	}

	public void FillInfo(List<GameDataEditor.GDELevelData> levelDatas,string levelKey){
		// Icons are destroyed and rebuilt only when the count changes; with the same count the
		// existing icons are reused and re-initialised below.
		if(levelIcons.Count != levelDatas.Count){
			for(int i = 0 ; i < levelIcons.Count ; i++){
				if(levelIcons[i] != null){
					Destroy(levelIcons[i].gameObject);
				}
			}
			levelIcons.Clear();
			List<GameObject> icons = maker.MakeList(levelDatas.Count);
			for(int i = 0; i < icons.Count ;i++){
				levelIcons.Add(icons[i].GetComponent<LevelIcon>());
			}
		}

		int nowLevel = Main.Sington().nowModeLevel;
		for(int i = 0 ; i < levelIcons.Count ; i++){
			GameDataEditor.GDELevelData data = levelDatas[i];
			LevelIcon icon = levelIcons[i].GetComponent<LevelIcon>();
			
			// With levelKey "Xlevel", the key "Xlevel12" leaves "12" and gives level 12; a
			// non-numeric remainder makes int.Parse throw.
			icon.level= int.Parse(data.Key.Replace(levelKey,string.Empty));
			icon.InitData(data);
			// withoutTween is true, so the starting highlight appears at once rather than
			// animating.
			icon.ToggleSelect(icon.level == nowLevel,true);
			if(icon.level == nowLevel){
				currentSelectLevel = icon;
			}
		}	
	}
	
	public void OnLeveIconClick(LevelIcon icon){
		// Clicking the icon that is already selected skips the selection change but still
		// recentres and refreshes the task panel.
		if(currentSelectLevel!= icon){
			if(currentSelectLevel != null){
				currentSelectLevel.ToggleSelect(false);
			}
			currentSelectLevel = icon;
			currentSelectLevel.ToggleSelect(true);
			// A locked icon can be selected and highlighted, but Main's current level only moves
			// to unlocked ones.
			if(!currentSelectLevel.islock){
				Main.Sington().nowModeLevel = currentSelectLevel.level;
			}
		}
		AutoDragToCenterView(currentSelectLevel.transform);
		FreshLevelTask(currentSelectLevel);
	}


	public void AutoDragToCenterView(Transform target,bool withoutTween = false){
		if(centerTargetPivot != null && scrollContent != null){
			// Stops any move still running on the content, so the jump or the new tween does not
			// compete with it.
			scrollContent.DOKill();
			if(withoutTween){
				// The content moves by the negated local position of the target: an icon at (300,
				// -120) puts the content at (-300, 120) before clamping.
				scrollContent.localPosition = ClampAutoDragClampPosition((-target.localPosition));
			}else{
				scrollContent.transform.DOLocalMove(ClampAutoDragClampPosition((-target.localPosition)),autoDragDuration);
			}
		}		
	}

	public Vector3 ClampAutoDragClampPosition(Vector3 contentLocalPosition){
		// Expanded content skips the clamp and may move to any position.
		if(!expandScrollContent){
			contentLocalPosition.x = Mathf.Clamp(contentLocalPosition.x,minLocalPosition.x,maxLocalPosition.x);
			contentLocalPosition.y = Mathf.Clamp(contentLocalPosition.y,minLocalPosition.y,maxLocalPosition.y);		
		}
		return contentLocalPosition;
	}


	public void OnPlayLevel(){
		if(currentSelectLevel){
			currentSelectLevel.OnClick();
		}
	}

	[ContextMenu("GetNormalLevvelPosition")]
	public void GetNormalLevvelPosition(){
		GetPositionList(normalLevelPositionParent,ref normalLevelPositionList);
	}

	[ContextMenu("GetTrackLevvelPosition")]
	public void GetTrackLevvelPosition(){
		GetPositionList(trackLevelPositionParent,ref trackLevelPositionList);
	}

	public void ShowNewGamesPanel(){
		NotificationCenter.DefaultCenter.PostNotification(this,"ShowNewGamesPanel");
	}

	public void SetLevelPosition(){
		// The position list is chosen by game mode, the same test SetMapItems uses to pick the map
		// image.
		List<RectTransform> positionList = DataConfigure.Singleton().currentGameMode == GameDataEditor.GDEGameModeDataKeys.NormalMode ? normalLevelPositionList : trackLevelPositionList;
		
		if(positionList.Count == 0){
			return;
		}
		
		// Surplus icons are clamped onto the last position: 12 icons with 10 positions place icons
		// 10 and 11 on position 9.
		if(levelIcons.Count > positionList.Count){
			Debug.LogError("Level Position Need more");
		}
		
		for(int i = 0; i < levelIcons.Count;i++){
			levelIcons[i].transform.position = positionList[Mathf.Clamp(i,0,positionList.Count-1)].position; 
		}

		SetLevelLineItems();
	}

	[ContextMenu("SetLevelLineItems")]
	public void SetLevelLineItems(){
		ExtensityMethod.ClearNullItem(ref lineItems);

		for(int i = 0 ; i < levelIcons.Count ; i++){	
			if(i != levelIcons.Count){
				Transform lineItem = null;
				// Line items are created from linePrefab only when the pool is shorter than the
				// icon list, and existing ones are reused.
				if(i >= lineItems.Count){
					// Instantiate copies the active state, so the template is switched on first to
					// give active clones and switched off at the end so it stays hidden.
					if(!linePrefab.activeSelf){
						linePrefab.gameObject.SetActive(true);
					}
					lineItem = GameObject.Instantiate(linePrefab).transform;
					lineItem.SetParent(lineParent.transform);
					lineItem.localScale = linePrefab.transform.localScale;
					lineItem.localPosition = linePrefab.transform.localPosition;
					lineItem.gameObject.name = linePrefab.name + "_" + i.ToString();
					lineItems.Add(lineItem);
				}
				lineItem = lineItems[i];
				if(!lineItem.gameObject.activeSelf){
					lineItem.gameObject.SetActive(true);
				}
				// Line i runs from icon i to icon i+1; for the last icon the clamp gives the same
				// icon at both ends, so its length scale is 0.
				SetLine(lineItem,lineParent,levelIcons[Mathf.Clamp(i,0,levelIcons.Count-1)].transform.position,levelIcons[Mathf.Clamp(i+1,0,levelIcons.Count-1)].transform.position,unit);
			}
		}
		// Lines left over from a longer list are hidden, not destroyed, and can be reused later.
		for(int i = levelIcons.Count ; i < lineItems.Count ;i++){
			lineItems[i].gameObject.SetActive(false);
		}

		if(linePrefab.activeSelf){
			linePrefab.gameObject.SetActive(false);
		}
	}
	
	public void SetMapItems(){
		if(scrollRect == null || scrollContent == null){
			return;
		}

		bool isNoramlMap = DataConfigure.Singleton().currentGameMode == GameDataEditor.GDEGameModeDataKeys.NormalMode;
		
		Image currentMapItem = isNoramlMap ? normalLevelMap : trackLevelMap;
		
		UnlockTypePanel.ToggleOjectActive(normalLevelMap,currentMapItem == normalLevelMap);
		UnlockTypePanel.ToggleOjectActive(trackLevelMap,currentMapItem == trackLevelMap);
		
		RectTransform rectSelf = scrollRect.GetComponent<RectTransform>();
		
		Vector2 size = Vector2.zero;
		
		// Map size times its scale, plus the viewport size when expanded: a 2000-wide map at scale
		// 1 in an 800-wide viewport gives 2800.
		size.x = currentMapItem.rectTransform.rect.size.x * currentMapItem.rectTransform.localScale.x + (expandScrollContent ? rectSelf.rect.size.x : 0);
		size.y = currentMapItem.rectTransform.rect.size.y * currentMapItem.rectTransform.localScale.y + (expandScrollContent ? rectSelf.rect.size.y : 0);
		
		scrollContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,size.x);
		scrollContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,size.y);
		
		// Half the overflow past the viewport in each direction: with content 2000 and viewport
		// 800 the range is -600 to 600.
		minLocalPosition = new Vector2(-(size.x - rectSelf.rect.size.x)/2,-(size.y - rectSelf.rect.size.y)/2);
		maxLocalPosition = new Vector2((size.x - rectSelf.rect.size.x)/2,(size.y - rectSelf.rect.size.y)/2);
	}

	/// <summary>
	/// Children are read in hierarchy order, so the child order sets which icon goes where; a null
	/// parent leaves the list as it was.
	/// </summary>
	public void GetPositionList(RectTransform parent,ref List<RectTransform> positionList){
		if(parent != null){
			positionList.Clear();
			for(int i = 0 ; i < parent.childCount ; i++){
				positionList.Add(parent.GetChild(i).GetComponent<RectTransform>());
			}
		}
	}
	
	public void SetLine(Transform lineItem,Transform parent,Vector3 sourcePosition,Vector3 targetPosition,float unit){
		lineItem.position = sourcePosition;
		// Turning the up axis toward the target lays the line's vertical extent along the segment.
		lineItem.up = (targetPosition - sourcePosition).normalized;
		// The distance is measured in the parent's local space and divided by unit: a gap of 50
		// with unit 10 gives a y-scale of 5.
		float itemHight = (parent.InverseTransformVector(sourcePosition) - parent.InverseTransformVector(targetPosition)).magnitude/unit;
		lineItem.localScale = new Vector3(lineItem.localScale.x,itemHight,lineItem.localScale.z);
	}

	public void FreshLevelTask(LevelIcon level){
		// Without a selection the task panel is hidden and nothing else is filled.
		if(level == null){
			levelTaskInfoToggleItem.Toggle(false,true);
			return;
		}
		
		// The task panel opens only for levels that are not finished.
		levelTaskInfoToggleItem.Toggle(!level.data.isFinish);
		levelTaskInfo.text = level.data.taskInfo;		
		levelTaskReward.text =  level.data.taskReward.ToString();
		// multiReward 1 hides the flag and offers the unlock on unlocked levels; after one
		// doubling it is 2, so the flag shows and the offer is withdrawn.
		UnlockTypePanel.ToggleOjectActive(levelTaskMultiRewardFlag,!(level.data.multiReward == 1));
		levelTaskMultiRewardUnlock.SetAvailable(level.data.isunlock && level.data.multiReward == 1);
		// The callback is replaced on each refresh, so it always refers to the level shown now.
		levelTaskMultiRewardUnlock.SetUnlockSuccessCallback(()=>{SetDoubleReward(level);});
	}
	
	public void SetDoubleReward(LevelIcon level){
		level.data.multiReward *= 2;
		FreshLevelTask(level);
		// forceReload makes Main fetch its cached level data again, so it is not compared only by
		// key.
		Main.Sington().GetNowLevelData(true);
	}
}
