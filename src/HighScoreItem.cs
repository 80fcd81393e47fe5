/*
 * Draws one row of a high-score table: the rank as a sprite or a number, plus a player's name,
 * score and distance, or placeholder strings when the row has no entry. ToggleSelectFlag plays or
 * hides the UITween components that GetUITweens gathered from uitweenObjectList.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine.UI;
using milaTor.Widget;
using System;

public class HighScoreItem : MonoBehaviour
{
	public Image rankIdImage;
	public Text rankIdText;
	public Text nameText;
	public Text scoreText;
	public Text distanceText;
	[SerializeField]
	private GDEHighScoreData scoreData;
	public string distanceValueFormat = "f2";
	public string distanceValueTrail = "KM";
	public string emptyPlayerName = "-";
	public string emptyScoreString = "-";
	public string emptyDistanceString = "-";
	public List<GameObject> uitweenObjectList = new List<GameObject>();
	public List<UITween> selectedFlagUItween = new List<UITween>();
	[ContextMenu ("GetUITweens")]
	public void GetUITweens()
	{
		for(int i = 0; i < uitweenObjectList.Count; i ++)
		{
			if(uitweenObjectList[i] == null)
			{
				continue;
			}
			// Null entries are skipped and a tween already in the list is not added again, so
			// running the menu command twice adds nothing new.
			UITween[] tweens = uitweenObjectList[i].GetComponents<UITween>();
			for(int j = 0; j < tweens.Length; j ++)
			{
				if(!selectedFlagUItween.Contains(tweens[j]))
				{
					selectedFlagUItween.Add(tweens[j]);
				}
			}
		}
	}

	public void InitRankId(Sprite sprite, int rank)
	{
		if(rankIdImage != null && sprite != null)
		{
			rankIdImage.sprite = sprite;
			// SetNativeSize resizes the image to the sprite's own pixel size, and the number text
			// is hidden while the image shows.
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
	public void FillInfo(GDEHighScoreData _scoreData)
	{
		scoreData = _scoreData;
		FreshInfo();
	}
	
	[ContextMenu("FreshInfo")]
	public void FreshInfo()
	{
		// A row counts as empty when it has no data or no player name; a named entry with score 0
		// is still shown.
		if(scoreData != null && !string.IsNullOrEmpty(scoreData.playerName))
		{
			nameText.text = scoreData.playerName;
			scoreText.text = scoreData.score.ToString ();
			if(distanceText != null)
			{
				// The product is printed with distanceValueFormat and then the trail, so a product
				// of 3.5 becomes "3.50KM".
				distanceText.text = (scoreData.distance * ConstDataConfigure.Meter2KiloMeter).ToString (distanceValueFormat) + distanceValueTrail;
			}
		}
		else
		{
			nameText.text = emptyPlayerName;
			scoreText.text = emptyScoreString;
			if(distanceText != null)
			{
				distanceText.text = emptyDistanceString;
			}
		}
	}

	public void ToggleSelectFlag(bool selected)
	{
		if(selected)
		{
			// Selecting calls SetShow and then Show on each tween; deselecting only calls SetHide.
			for(int i = 0; i < selectedFlagUItween.Count; i ++)
			{
				selectedFlagUItween[i].SetShow();
				selectedFlagUItween[i].Show();
			}
		}
		else
		{
			for(int i = 0; i < selectedFlagUItween.Count; i ++)
			{
				selectedFlagUItween[i].SetHide();
			}
		}
	}
}
