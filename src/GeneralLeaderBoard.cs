/*
 * Builds an all-players leaderboard. FreshInfos fills playerNameList from DataConfigure and gives
 * each player a PlayerHighScore holding their records for every mode in targetModes. It then sorts
 * the players by totalScore from highest to lowest and hands them to the rows in itemList by
 * position. Awake runs SetRankId on whatever itemList already holds, so the rows are collected
 * with GetItems beforehand. Each GeneralLeaderBoardItem writes one player's per-mode scores, name
 * and total, or placeholders when it has no data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;


public class GeneralLeaderBoard : WidgetConflictTopBar
{
	public List<GDEGameModeDataKeys> targetModes = new List<GDEGameModeDataKeys> ();
	public Transform itemParent;

	public List<GeneralLeaderBoardItem> itemList = new List<GeneralLeaderBoardItem> ();
	public List<Sprite> rankIds = new List<Sprite> ();
	public List<string> playerNameList = new List<string> ();
	public List<PlayerHighScore> playerHighScoreList = new List<PlayerHighScore> ();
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
			// Inactive children are included only when itemParent itself is inactive, so rows can
			// still be collected while the board is hidden.
			itemList.AddRange(itemParent.GetComponentsInChildren<GeneralLeaderBoardItem>(
				!itemParent.gameObject.activeSelf));
		}
	}
	
	[ContextMenu("SetRankId")]
	public void SetRankId()
	{
		for(int i = 0; i < itemList.Count; i ++)
		{
			// Rank i+1 gets rankIds[i] when there is one; with 3 sprites and 10 rows, ranks 1 to 3
			// get images and 4 to 10 fall back to text.
			Sprite rankIdSprite = i < rankIds.Count ? rankIds[i] : null;
			itemList[i].InitRankId(rankIdSprite, i + 1);
		}
	}

	[ContextMenu("SortRandIdSprite")]
	public void SortRandIdSprite()
	{
		// The sorted order decides which sprite SetRankId gives to each rank.
		rankIds.Sort((Sprite a, Sprite b) =>
		{
			return a.name.NaturalCompare(b.name);
		});
	}
	public void FreshInfos()
	{
		DataConfigure.Singleton().GetAllPlayerList(ref playerNameList);
		playerHighScoreList.Clear();
		for(int i = 0; i < playerNameList.Count; i ++)
		{
			string playerName = playerNameList[i];
			PlayerHighScore playerHighScore = new PlayerHighScore();
			playerHighScore.playerName = playerName;
			for(int j = 0; j < targetModes.Count; j ++)
			{
				// Each mode passes two records, one for each value of the last argument, and a row
				// shows record i in modeScoreText[i], so the text slots must follow this order.
				playerHighScore.AddModeHighScoreRecord(DataConfigure.Singleton().GetHighScore(
					targetModes[j], playerName, true));
				playerHighScore.AddModeHighScoreRecord(DataConfigure.Singleton().GetHighScore(
					targetModes[j], playerName, false));
			}
			playerHighScoreList.Add(playerHighScore);
		}
		playerHighScoreList.Sort((PlayerHighScore a, PlayerHighScore b) =>
		{
			return -(a.totalScore - b.totalScore);
		});
		// Rows past the number of players get null and show placeholders.
		for(int i = 0; i < itemList.Count; i ++)
		{
			itemList[i].FillInfo(i < playerHighScoreList.Count ? playerHighScoreList[i] : null);
		}
	}
}

public class GeneralLeaderBoardItem : MonoBehaviour
{
	public Image rankIdImage;
	public Text rankIdText;
	public string playerName;
	public Text nameText;
	public List<Text> modeScoreText;
	public int totalScore;
	public Text totalScoreText;
	[SerializeField]
	private PlayerHighScore playerData;
	public string emptyPlayerName = "-";
	public string emptyScoreString = "-";
	public void InitRankId(Sprite sprite, int rank)
	{
		if(rankIdImage != null && sprite != null)
		{
			rankIdImage.sprite = sprite;
			rankIdImage.SetNativeSize();
			UnlockTypePanel.ToggleOjectActive(rankIdImage, true);
			UnlockTypePanel.ToggleOjectActive(rankIdText, false);
		}
		else
		{
			if(rankIdText != null)
			{
				rankIdText.text = rank.ToString();
			}
			UnlockTypePanel.ToggleOjectActive(rankIdImage, false);
			UnlockTypePanel.ToggleOjectActive(rankIdText, true);
		}
	}

	public void FillInfo(PlayerHighScore _playerData)
	{
		playerData = _playerData;
		FreshInfo();
	}
	
	[ContextMenu("FreshInfo")]
	public void FreshInfo()
	{
		totalScore = playerData != null ? playerData.totalScore : 0;
		playerName = emptyPlayerName;
		for(int i = 0;i < modeScoreText.Count;i ++)
		{
			// The name is taken from the last mode whose score is above zero. If no mode is, the
			// row keeps emptyPlayerName and shows placeholders for name and total even when
			// totalScore is non-zero.
			if(playerData != null && !string.IsNullOrEmpty(playerData.playerName) &&
			    i < playerData.scoreList.Count && playerData.scoreList[i] != null && playerData.scoreList[i].score > 0)
			{
				playerName = playerData.scoreList[i].playerName;
				modeScoreText[i].text = playerData.scoreList[i].score.ToString();
			}
			else
			{
				modeScoreText[i].text = emptyScoreString;
			}
		}
		if(!playerName.Equals(emptyPlayerName))
		{
			nameText.text = playerName;
			totalScoreText.text = totalScore.ToString();
		}
		else
		{
			nameText.text = emptyPlayerName;
			totalScoreText.text = emptyScoreString;
		}
	}
}
