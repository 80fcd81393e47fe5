/*
 * Runs the end-of-game result screen: it builds one detail row per stat the current mode lists,
 * records scores and achievements, and reveals the result panels and buttons in timed steps. Start
 * builds the rows (except in casual mode) and then hides the menu. Show writes level progress,
 * sets TimeManager.scale to 0 and, one second later, calls ShowMenu. ShowMenu updates mission data
 * and, half a second after that, passes the run's stats to the mode's GameOverItem. EndShowDetails
 * then leads to ShowButtons, which may play the new-record tween before the buttons appear. The
 * inShowing and inShowingMenu flags keep each stage from running twice until Hide resets them.
 */
using DG.Tweening;
using milaTor.Widget;
using GameDataEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class OverMenu : PropertyAccessor
{
    /// <summary>
    /// Inspector entry that ties a detail type to its label, unit, ratio, value and numeric format;
    /// the format defaults to "D0".
    /// </summary>
    [Serializable]
    public class DetailConfigurateInfo
    {
        public GameOverItemDetail.DetailInfoType infoType;
        public string InfoNameStr;
        public string unitStr;
        public float ratio;
        public float value;
        public string valueFormat = "D0";

        /// <summary>
        /// Scans the list in order and returns the first entry whose infoType matches, or null when
        /// none does. A null list throws.
        /// </summary>
        public static DetailConfigurateInfo GetInfo(List<DetailConfigurateInfo> list, GameOverItemDetail.DetailInfoType targetType)
        {
            DetailConfigurateInfo info = null;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].infoType == targetType)
                {
                    info = list[i];
                    break;
                }
            }

            return info;
        }
    }

    public GameControlCenter gameControlCenter;
    private PlayingMenu gamePlaymenu;

    public float drivingTimeUsedLimit;
    public int drivingFullCoinAward;

    /// <summary>
    /// Starts at -1, which means the index has not been looked up yet.
    /// </summary>
    int _gameModeIndex = -1;

    public GameOverItemDetail taskResultDetail;
    public GameOverItemDetail totalScoreDetail;
    public GameOverItemDetail totalCoinDetail;
    public VerticalLayoutGroup detailGroup;
    public List<GameOverItemDetail> itemDetails = new List<GameOverItemDetail>();
    public GameOverItemDetail detailPrafab;
    public List<DetailConfigurateInfo> infoTypes = new List<DetailConfigurateInfo>();
    DetailConfigurateInfo _totalCountDownLeftTimesConfigurate;
    public float recordSpriteTweenTime = 0.2f;
    public float recordSpriteTweenScale = 1.5f;
    public float recordSpriteTweenLoopScaleTime = 0.5f;
    public bool removeOppositeInfoWhileSingleway;

    public bool inShowing = true;
    public bool inShowingMenu = true;
    public float showIngMenuDelayTime = 2.0f;
    public float engineDamageShowingDelayTime = 2.0f;
    public float delayInterval = 0.5f;

    public GameOverItem[] gameOverItemList;

    public ChallengeGameWin challengeWinMenu;

    public float notificationDuration;
    public float tweenTime;
    public bool winFlag;

    public List<GameObject> winFlags = new List<GameObject>();
    public List<GameObject> loseFlags = new List<GameObject>();
    public List<GameObject> resultFlags = new List<GameObject>();
    public float notificationTweenTime = 0.2f;

    /// <summary>
    /// Finds the GameOverItem whose object name contains the current game mode's enum name and
    /// caches its index. The loop does not break, so if several names match, the last one wins.
    /// Once found, the index is kept even if currentGameMode later changes.
    /// </summary>
    public int gameModeIndex
    {
        get
        {
            if (_gameModeIndex < 0)
            {
                for (int i = 0; i < gameOverItemList.Length; i++)
                {
                    if (gameOverItemList[i].name.Contains("" + gameControlCenter.currentGameMode))
                    {
                        _gameModeIndex = i;
                    }
                }

                // No match leaves the value at -1, so the next read scans again and logs again.
                if (_gameModeIndex < 0)
                {
                    Debug.LogError("Can Find Target gameOverItem " + Time.time, gameObject);
                }
            }

            return _gameModeIndex;
        }
    }

    /// <summary>
    /// Looks up the TotalCountDownLeftTimes entry in infoTypes once and caches it; a null result is
    /// not cached, so the lookup repeats on each read.
    /// </summary>
    public DetailConfigurateInfo TotalCountDownLeftTimesConfigurate
    {
        get
        {
            if (_totalCountDownLeftTimesConfigurate == null)
            {
                _totalCountDownLeftTimesConfigurate = DetailConfigurateInfo.GetInfo(infoTypes, GameOverItemDetail.DetailInfoType.TotalCountDownLeftTimes);
            }

            return _totalCountDownLeftTimesConfigurate;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Casual mode gets no detail rows and no coin or score totals set up.
        if (gameControlCenter.currentGameMode != GDEGameModeDataKeys.CasualMode)
        {
            CreateItemDetail();

            // Enabled so the new rows are laid out; ShowMenu turns it off again just before the
            // panel is shown.
            detailGroup.enabled = true;
            totalCoinDetail.InitType(totalCoinDetail.infoConfigurate);
            totalScoreDetail.InitType(totalScoreDetail.infoConfigurate);
        }

        // Setting inShowing to true first lets Hide pass its guard and run the hide tween, which
        // leaves both flags false so the first Show can run.
        inShowing = true;
        Hide();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Acts only while the menu is marked as showing. It clears both flags, so a later Show and
    /// ShowMenu run again.
    /// </summary>
    public void Hide()
    {
        if (inShowing)
        {
            inShowing = false;
            inShowingMenu = false;

            UITween.SetTweenHide("ResultMenu");
        }
        else
        {
        }
    }

    /// <summary>
    /// Does nothing if the menu is already showing; otherwise it prepares the screen and schedules
    /// ShowMenu.
    /// </summary>
    public void Show()
    {
        if (inShowing)
        {
        }
        else
        {
            // Best score and reward multiplier are written before the menu appears; a win also
            // unlocks the next level here (if there is one), whether or not the level was already finished.
            if (!gameControlCenter.levelData.IsNullOrEmpty())
            {
                // Keeps the better of the stored and new score: a stored 1200 and a result of 950
                // leave 1200.
                gameControlCenter.levelData.highestScore = Mathf.Max(gameControlCenter.levelData.highestScore, gameControlCenter.resultScore);
                gameControlCenter.levelData.multiReward = 1;

                if (winFlag && !Main.Sington().GetNextLevelData().IsNullOrEmpty())
                {
                    Main.Sington().GetNextLevelData().isunlock = true;
                }
            }
            gameControlCenter.ShowInterstitialAds();
            // Sets the game's time scale to zero while the result screen is up.
            TimeManager.scale = 0;
            // Kills tweens with the "InitHide" id without completing them, so they cannot act on
            // the menu after it is shown.
            DOTween.Kill("InitHide", false);
            inShowing = true;
            gameObject.SetActive(true);

            // Row positions are adjusted while the layout group is still enabled from Start.
            for (int i = 0; i < itemDetails.Count; i++)
            {
                itemDetails[i].AdjustAnchoredPositionY();
            }
            taskResultDetail.AdjustAnchoredPositionY();

            UITween.SetTweenHide("InfoDetail");

            // disable btn

            UITween.SetTweenHide("NewScoreRecord");
            ToggleButton(false, 0);

            // Every mode panel is hidden here; ShowMenu turns on only the current mode's panel.
            for (int i = 0; i < gameOverItemList.Length; i++)
            {
                gameOverItemList[i].gameObject.SetActive(false);
            }

            DOVirtual.DelayedCall(1f, () =>
            {
                ShowMenu();
            });
        }
    }

    void ShowMenu()
    {
        // Guards against a second run, for example when Show's delayed call fires after ShowMenu
        // has already run.
        if (inShowingMenu)
        {
        }
        else
        {
            inShowingMenu = true;

            gamePlaymenu = gameControlCenter.gamePlaymenu;
            gameControlCenter.ToggleSumbitButtons(false);

            GDEGameModeDataKeys nowGameMode = gameControlCenter.currentGameMode;

            SetWinFlag(nowGameMode, winFlag);

            if (nowGameMode == GDEGameModeDataKeys.NormalMode || nowGameMode == GDEGameModeDataKeys.TrackMode)
            {
                // The reward is read before isFinish is set below, so only the first win of an
                // unfinished level pays it. For example, a win with isFinish false and taskReward
                // 50 gives 50, and any replay gives 0.
                int taskReward = winFlag && !gameControlCenter.levelData.isFinish ? gameControlCenter.levelData.taskReward : 0;
                taskResultDetail.SetTargetValue(0, taskReward);

                // Level-completion achievements are counted only on that first win. After that,
                // isFinish stays true, so a replay adds nothing.
                if (winFlag)
                {
                    if (!gameControlCenter.levelData.isFinish)
                    {
                        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalFinishLevelCount, 1);
                        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.LifeAchievement, 1);

                        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.NormalMode)
                        {
                            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.NormalModeFinishLevelCount, 1);
                        }
                        else
                        {
                            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TrackModeFinishLevelCount, 1);
                        }
                    }

                    gameControlCenter.levelData.isFinish = true;
                }
            }

            // Disabling the vertical layout group stops it from positioning the rows, so they can
            // animate freely once the panel is shown.
            detailGroup.enabled = false;
            gameOverItemList[gameModeIndex].gameObject.SetActive(true);
            UITween.ShowTween("ResultMenu", true);

            // In order to save data how far we run
            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalDistance, gameControlCenter.playerCar.ZPosition / 1000f);

            // Total* keys go through AdjustAchievementValue and Highest* keys through
            // SetAchievementValue, each with this run's value.
            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalOvertakes, gameControlCenter.gamePlaymenu.totalCloseOvertakesCount);
            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalOppositeTime, gameControlCenter.gamePlaymenu.totalOpposingLaneTime);
            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalOppositeOvertake, gameControlCenter.gamePlaymenu.opposingLaneCloseOvertakesCount);
            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalTopSpeedTime, gameControlCenter.gamePlaymenu.totalHighSpeedTime);
            MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScores, gameControlCenter.resultScore);
            MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScores, gameControlCenter.resultScore);

            // Score Adjust
            if (gameControlCenter.currentRoadType == RoadType.Unidirection)
            {
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScoresInONEWAY, gameControlCenter.resultScore);
                MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScoresInONEWAY, gameControlCenter.resultScore);
            }
            else
            {
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScoresInTWOWAY, gameControlCenter.resultScore);
                MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScoresInTWOWAY, gameControlCenter.resultScore);
            }

            if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.NormalMode)
            {
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScoresInNormalMode, gameControlCenter.resultScore);
                MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScoresInNormalMode, gameControlCenter.resultScore);
            }
            else if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode)
            {
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalCountdownTimeLeft, gameControlCenter.gamePlaymenu.challengeCountTimeTotalLeft);

                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScoresInTrackMode, gameControlCenter.resultScore);
                MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScoresInTrackMode, gameControlCenter.resultScore);
            }
            else if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.EndLessMode)
            {
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScoresInEndLessMode, gameControlCenter.resultScore);
                MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScoresInEndLessMode, gameControlCenter.resultScore);

                if (gameControlCenter.currentRoadType == RoadType.Unidirection)
                {
                    // Distance is divided by 1000 here too: a resultDistance of 4200 gives 4.2.
                    MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.FarDistanceInEndLessOneWay, gameControlCenter.resultDistance / 1000f);
                    MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalDistanceInEndLessOneWay, gameControlCenter.resultDistance / 1000f);
                }
                else
                {
                    MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.FarDistanceInEndLessTwoWay, gameControlCenter.resultDistance / 1000f);
                    MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalDistanceInEndLessTwoWay, gameControlCenter.resultDistance / 1000f);
                }
            }
            else if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.ChallengeMode)
            {
                // Far/Max/Less keys pass this run's value to SetAchievementValue, and Total keys
                // pass it to AdjustAchievementValue.
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalDrivingDistance, gameControlCenter.resultDistance / 1000f);
                MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalScoresInCHALLENGEMode, gameControlCenter.resultScore);
                MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScoresInCHALLENGEMode, gameControlCenter.resultScore);

                if (gameControlCenter.currentRoadType == RoadType.Unidirection)
                {
                    MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.MaxOvertakeInChallengeOneWay, gameControlCenter.gamePlaymenu.totalCloseOvertakesCount);
                    MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.LessDrivingTimeInChallengeOneWay, gameControlCenter.gamePlaymenu.timeAttackTimeUsed);
                }
                else
                {
                    MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.MaxOvertakeInChallengeTwoWay, gameControlCenter.gamePlaymenu.totalCloseOvertakesCount);
                    MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.LessDrivingTimeInChallengeTwoWay, gameControlCenter.gamePlaymenu.timeAttackTimeUsed);
                }
            }

            // Called only after every achievement value for this run has been written.
            MissionSystem.SaveAndCheckNewAchivenemt();

            // The nine values are read when the delayed call fires, half a second from now, not
            // when it is scheduled.
            DOVirtual.DelayedCall(0.5f, () =>
            {
                gameOverItemList[gameModeIndex].Show(
                    gameControlCenter.resultDistance,
                    gamePlaymenu.totalCloseOvertakesCount,
                    gamePlaymenu.totalHighSpeedTime,
                    gamePlaymenu.totalOpposingLaneTime,
                    gamePlaymenu.totalFullHpTime,
                    gameControlCenter.npcFactory.currentChallengeNpcIndex,
                    gamePlaymenu.challengeCountTimeTotalLeft,
                    gamePlaymenu.timeAttackTimeUsed,
                    gamePlaymenu.drivingTimeLeft
                );
            });
        }
    }

    /// <summary>
    /// Clones one row for each item type of the current mode's panel, in list order. In single-way
    /// roads it can first remove "Opposite" types.
    /// </summary>
    void CreateItemDetail()
    {
        for (int i = 0; i < gameOverItemList[gameModeIndex].itemTypes.Count; i++)
        {
            // Matches on the enum name containing "Opposite". The type and its ad-reward flag are
            // removed from the panel's own lists, so the two lists must stay the same length and
            // index-aligned.
            if (removeOppositeInfoWhileSingleway &&
                gameControlCenter.currentRoadType == RoadType.Unidirection &&
                gameOverItemList[gameModeIndex].itemTypes[i].ToString().Contains("Opposite"))
            {
                gameOverItemList[gameModeIndex].itemTypes.RemoveAt(i);
                gameOverItemList[gameModeIndex].adRewardFlags.RemoveAt(i);
                // Stepping back re-checks the entry that shifted into this slot. For [A,
                // OppositeX, B], A is built at 0, OppositeX is removed, and B is then built at
                // index 1.
                i--;
            }
            else
            {
                GameOverItemDetail detail = Instantiate<GameOverItemDetail>(detailPrafab);
                detail.transform.SetParent(detailGroup.transform);
                // Rows take the positions 0, 1, 2 and so on among detailGroup's children, so they
                // come before children that were already there.
                detail.transform.SetSiblingIndex(i);
                // SetParent keeps the world scale by default, so the prefab's local scale is
                // copied back onto the clone.
                detail.transform.localScale = detailPrafab.transform.localScale;

                // If infoTypes has no entry for this type, InitType gets null.
                DetailConfigurateInfo configurateInfo = DetailConfigurateInfo.GetInfo(infoTypes, gameOverItemList[gameModeIndex].itemTypes[i]);
                itemDetails.Add(detail);
                detail.InitType(configurateInfo);
            }
        }

        if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.NormalMode || gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode)
        {
            taskResultDetail.gameObject.SetActive(true);
        }
        else
        {
            taskResultDetail.gameObject.SetActive(false);
        }


        // The template is hidden only after all clones are made, so each clone was taken from an
        // active prefab.
        detailPrafab.gameObject.SetActive(false);

        // Runs after the item lists have been trimmed, so the panel sees the final set of types.
        gameOverItemList[gameModeIndex].InitItemDetial();
    }

    /// <summary>
    /// In level mode, shows the win flags on a win and the lose flags on a loss; outside level
    /// mode, shows the result flags. It also drops the challenge-win menu unless this is a
    /// Track-mode win.
    /// </summary>
    public void SetWinFlag(GDEGameModeDataKeys gameMode, bool winFlag)
    {
        bool inLevelMode = gameControlCenter.InLevelMode;

        List<GameObject> winTargetObj = new List<GameObject>();
        List<GameObject> antiTargetObj = new List<GameObject>();
        UnlockTypePanel.AddList(ref winTargetObj, ref antiTargetObj, winFlags, inLevelMode && winFlag);
        UnlockTypePanel.AddList(ref winTargetObj, ref antiTargetObj, loseFlags, inLevelMode && !winFlag);
        UnlockTypePanel.AddList(ref winTargetObj, ref antiTargetObj, resultFlags, !inLevelMode);

        // The hidden set is turned off before the shown set is turned on, so an object in both
        // lists ends up active.
        UnlockTypePanel.ToggleOjectActive(antiTargetObj, false);
        UnlockTypePanel.ToggleOjectActive(winTargetObj, true);

        if (gameMode != GDEGameModeDataKeys.TrackMode || !winFlag)
        {
            if (challengeWinMenu != null)
            {
                challengeWinMenu.Hide();
            }

            // Once cleared, the field stays null, so a later Track-mode win has no menu here.
            challengeWinMenu = null;
        }
    }

    /// <summary>
    /// On a Normal or Track win, the buttons wait for the rating handler to call ShowButtons back.
    /// Every other case shows them at once.
    /// </summary>
    public void EndShowDetails()
    {
        if (winFlag)
        {
            if (gameControlCenter.currentGameMode == GDEGameModeDataKeys.NormalMode ||
                gameControlCenter.currentGameMode == GDEGameModeDataKeys.TrackMode)
            {
                // The key is the mode's enum name followed by the level number, for example
                // "NormalMode3".
                string nowLevelKey = gameControlCenter.currentGameMode + Main.Sington().nowModeLevel.ToString();
                WelbeVel.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel(nowLevelKey, ShowButtons);
            }
            else
            {
                ShowButtons();
            }
        }
        else
        {
            ShowButtons();
        }
    }

    void ShowButtons()
    {
        bool needTweenNewRecord = gameControlCenter.dataConfigure.DetectNewHighScore
        (
            gameControlCenter.currentGameMode,
            gameControlCenter.currentRoadType == RoadType.Unidirection,
            gameControlCenter.resultScore,
            gameControlCenter.resultDistance
        );

        // The new-record tween only plays outside level mode. When it does, the buttons are held
        // back by recordSpriteTweenTime (0.2 by default) and the record counter goes up.
        if (needTweenNewRecord && !gameControlCenter.InLevelMode)
        {
            TweenNewRecord();
            ToggleButton(true, recordSpriteTweenTime);
            gameControlCenter.dataConfigure.IncreaseNewReocrdCount();
        }
        else
        {
            ToggleButton(true, 0);
        }
    }

    public void TweenNewRecord()
    {
        UITween.ShowTween("NewScoreRecord", true);
        gameControlCenter.ToggleSumbitButtons(true);
    }

    /// <summary>
    /// Showing waits delayTime before tweening in the "ResultMenu_Button" group; hiding happens at
    /// once.
    /// </summary>
    public void ToggleButton(bool flag, float delayTime)
    {
        if (flag)
        {
            DOVirtual.DelayedCall(delayTime, () =>
            {
                UITween.ShowTween("ResultMenu_Button", true);
            });
        }
        else
        {
            UITween.SetTweenHide("ResultMenu_Button");
        }
    }
}
