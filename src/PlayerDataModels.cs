/*
 * Holds serializable high-score records. Per game mode, it keeps separate one-way and two-way
 * lists that are searched by player name. Per player, it keeps a list of entries whose scores add
 * up to a running total.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;


//创建游戏模式所存储的最高级别记录类
[System.Serializable]
public class ModeHighScoreRecords {


	public GDEGameModeDataKeys gameMode;
	public List<GDEHighScoreData> oneWayHighScoreList=new List<GDEHighScoreData>();
	public List<GDEHighScoreData> twoWayHighScoreList=new List<GDEHighScoreData>();

	public GDEHighScoreData GetHighScore(string playerName, bool oneWayFlag) {
	
		List<GDEHighScoreData> highScorelist=oneWayFlag? oneWayHighScoreList:twoWayHighScoreList;

		for(int i=0;i<highScorelist.Count;i++) {
		
			if(highScorelist[i].playerName==playerName)
				return highScorelist[i];
		}

		return null;
	}

}

//创建玩家高分结构类
[System.Serializable]
public class PlayerHighScore {

	public string playerName;

	[SerializeField]
	private int _totalScore;
	public int totalScore{
		get {return _totalScore;}
		private set {_totalScore=value;}
	}
	
	public List<GDEHighScoreData> scoreList=new List<GDEHighScoreData>();
	
	/// <summary>
	/// Every entry is appended, even one IsNullOrEmpty reports, but only a non-empty one adds its
	/// score, e.g. adding 120 then 80 returns 200.
	/// </summary>
	public int AddModeHighScoreRecord(GDEHighScoreData highScore) {
		
		scoreList.Add(highScore);

		if(!highScore.IsNullOrEmpty())
			totalScore+=highScore.IsNullOrEmpty()==true?0:highScore.score;

		return totalScore;
	}

}
