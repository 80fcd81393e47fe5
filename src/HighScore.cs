/*
 * Shows one game mode's high-score table. Show stores the mode and derives its GDEGameModeDataKeys
 * value from the mode's Key. It then fetches the one-way or two-way score list from DataConfigure
 * and fills the HighScoreItem rows in itemList by position. Rows are gathered by GetItems and
 * given rank badges in Awake, as in the all-players board.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;

public class HighScore : WidgetConflictTopBar
{
	public GDEGameModeDataKeys targetGameModeType;
	public GDEGameModeData gameMode;
	public Text modeNameText;
	public Text laneInfoText;
	public string oneWayLaneInfo = " One - Way Four Lanes";
	public string twoWayLaneInfo = " Two - Way Four Lanes";
	public int newHighScoreIndex = -1;
	public List<GDEHighScoreData> scoreList = new List<GDEHighScoreData>();

	public Transform itemParent;
	
	public List<HighScoreItem> itemList = new List<HighScoreItem>();
	public List<Sprite> rankIds = new List<Sprite> ();

	protected override void Awake()
	{
		base.Awake();
		SetRankId();
	}
	[ContextMenu("GetItems")]
	public void GetItems()
	{
		if(itemParent != null)
		{
			itemList.Clear();
			itemList.AddRange(itemParent.GetComponentsInChildren<HighScoreItem>(
				!itemParent.gameObject.activeSelf));
		}
	}
	
	[ContextMenu("SetRankId")]
	public void SetRankId()
	{
		for(int i = 0; i < itemList.Count; i ++)
		{
			Sprite rankIdSprite = i < rankIds.Count ? rankIds[i] : null;
			itemList[i].InitRankId(rankIdSprite, i + 1);
		}
	}

	[ContextMenu("SortRandIdSprite")]
	public void SortRandIdSprite()
	{
		rankIds.Sort((Sprite a, Sprite b) =>
		{
			return a.name.NaturalCompare(b.name);
		});
	}

	public void Show(GDEGameModeData targetGameModeData, bool oneWayFlag, int newScoreIndex = -1)
	{
		gameMode = targetGameModeData;
		// ParseEumn turns the string Key into the enum that GetHighScoreList needs.
		targetGameModeType = DataConfigure.ParseEumn<GDEGameModeDataKeys>(
			gameMode.Key);
		if(modeNameText != null)
		{
			modeNameText.text = gameMode.showName;
		}
		if(laneInfoText != null)
		{
			// The lane label follows the oneWayFlag used to pick the score list.
			laneInfoText.text = oneWayFlag ? oneWayLaneInfo : twoWayLaneInfo;
		}
		scoreList = DataConfigure.Singleton().GetHighScoreList(targetGameModeType, oneWayFlag);
		// The default -1 matches no row, so nothing is highlighted unless a caller passes a new
		// score's position.
		newHighScoreIndex = newScoreIndex;
		FreshInfo();
	}

	[ContextMenu("FreshInfo")]
	void FreshInfo()
	{
		for(int i = 0; i < itemList.Count; i ++)
		{
			// Row i shows scoreList[i] and rows beyond the list get null and show placeholders;
			// only the row at newHighScoreIndex turns its select flag on.
			itemList[i].FillInfo(i < scoreList.Count ? scoreList[i] : null);
			itemList[i].ToggleSelectFlag(i == newHighScoreIndex);
		}
	}
}
