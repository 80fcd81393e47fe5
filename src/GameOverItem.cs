/*
 * Plays the end-of-run results panel using rows owned by OverMenu. InitItemDetial must run first:
 * it finds the row for each statistic type and shows each row's ad-reward marker according to the
 * matching flag. Show then turns each statistic into a floored coin award and sets the row
 * targets. It adds the task, total-coin and score rows, starts staggered count-up tweens and calls
 * EndShow once the last tween should have ended. The coins are credited when Show runs, not when
 * the animation ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using milaTor.Widget;

public class GameOverItem : MonoBehaviour {
    public OverMenu gameOvermenu;
    /// <summary>
    /// These read through to gameOvermenu on every access, so the lists and rows are the menu's
    /// own.
    /// </summary>
    List<GameOverItemDetail> itemDetailList { get { return gameOvermenu.itemDetails; } }
    public float delayInterval { get { return gameOvermenu.delayInterval; } }
    public GameOverItemDetail taskResultDetail { get { return gameOvermenu.taskResultDetail; } }
    public GameOverItemDetail totalScoreDetail { get { return gameOvermenu.totalScoreDetail; } }
    public GameOverItemDetail totalCoinDetail { get { return gameOvermenu.totalCoinDetail; } }

    private GameOverItemDetail distanceDetail;
    private GameOverItemDetail closeOverTakesDetail;
    private GameOverItemDetail keepHighSpeedDetail;
    private GameOverItemDetail oppositeDirectionDetail;
    private GameOverItemDetail fullHpDetail;
    private GameOverItemDetail rivalsDefeatedDetail;
    private GameOverItemDetail totalCountDownTimeLeftDetail;
    private GameOverItemDetail drivingTimeUsedDetail;
    private GameOverItemDetail drivingTimeLeftDetail;

    public List<GameOverItemDetail.DetailInfoType> itemTypes = new List<GameOverItemDetail.DetailInfoType>();

    public List<bool> adRewardFlags = new List<bool>();

    void Start () 
	{	
	}

    public void InitItemDetial()
    {
        // GetDetail leaves a field null when no row has that type, and Show then skips that
        // statistic.
        GameOverItemDetail.GetDetail(ref distanceDetail, itemDetailList, GameOverItemDetail.DetailInfoType.Distance);
        GameOverItemDetail.GetDetail(ref closeOverTakesDetail, itemDetailList, GameOverItemDetail.DetailInfoType.TotalOverTakes);
        GameOverItemDetail.GetDetail(ref keepHighSpeedDetail, itemDetailList, GameOverItemDetail.DetailInfoType.TopSpeedTimes);
        GameOverItemDetail.GetDetail(ref oppositeDirectionDetail, itemDetailList, GameOverItemDetail.DetailInfoType.OppositeDirectionTimes);
        GameOverItemDetail.GetDetail(ref fullHpDetail, itemDetailList, GameOverItemDetail.DetailInfoType.FullHpTimes);
        GameOverItemDetail.GetDetail(ref rivalsDefeatedDetail, itemDetailList, GameOverItemDetail.DetailInfoType.RivalsDefeatedCount);
        GameOverItemDetail.GetDetail(ref totalCountDownTimeLeftDetail, itemDetailList, GameOverItemDetail.DetailInfoType.TotalCountDownLeftTimes);
        GameOverItemDetail.GetDetail(ref drivingTimeUsedDetail, itemDetailList, GameOverItemDetail.DetailInfoType.UsedTimes);
        GameOverItemDetail.GetDetail(ref drivingTimeLeftDetail, itemDetailList, GameOverItemDetail.DetailInfoType.DrivingTimeLeft);

        for (int i = 0; i < itemDetailList.Count; i++)
        {
            // Flags are matched to rows by position; rows past the end of adRewardFlags get no
            // marker.
            bool hasAdReward = adRewardFlags.Count <= i ? false : adRewardFlags[i];
            UnlockTypePanel.ToggleOjectActive(itemDetailList[i].additionAdReward, hasAdReward);
        }
    }

    public void Show(
        float newDistanceValue,
        int newCloseOverTakesValue,
        float newKeepHighSpeedTimes,
        float newOppositeDirectionTimes,
        float fullHpTimes,
        float rivalsDefeatedCount,
        float totalCountDownTimeLeftTime,
        float drivingTimeUsedTime,
        float drivingTimeLeft
    )
	{
        // Seconds before the first row starts; the challenge-win tween below adds its own length
        // to this.
        float totalExectuedTime = 0.5f;

        int rowCoins = 0;
        int totalCoinCount = 0;

        // every detail item
        if (distanceDetail != null)
        {
            // Distance is shown in thousands and paid per thousand, e.g. 2550 with ratio 3 gives
            // 7.65, floored to 7 coins.
            rowCoins = Mathf.FloorToInt(newDistanceValue / 1000.0f * distanceDetail.itemRatio);
            totalCoinCount += rowCoins;
            distanceDetail.SetTargetValue(newDistanceValue / 1000.0f, rowCoins);
        }

        if (closeOverTakesDetail != null)
        {
            rowCoins = Mathf.FloorToInt(newCloseOverTakesValue * closeOverTakesDetail.itemRatio);
            totalCoinCount += rowCoins;
            closeOverTakesDetail.SetTargetValue(newCloseOverTakesValue, rowCoins);
        }

        if (keepHighSpeedDetail != null)
        {
            // The ratio comes from the player car's engine top speed, and the setter writes it
            // into the row's configuration, replacing the configured ratio.
            keepHighSpeedDetail.itemRatio = ConstDataConfigure.TopSpeedCoinAwardRatio(gameOvermenu.gameControlCenter.playerCar.performance.engineMaxSpeed);
            rowCoins = Mathf.FloorToInt(newKeepHighSpeedTimes * keepHighSpeedDetail.itemRatio);
            totalCoinCount += rowCoins;
            keepHighSpeedDetail.SetTargetValue(newKeepHighSpeedTimes, rowCoins);
        }

        if (oppositeDirectionDetail != null)
        {
            rowCoins = Mathf.FloorToInt(newOppositeDirectionTimes * oppositeDirectionDetail.itemRatio);
            totalCoinCount += rowCoins;
            oppositeDirectionDetail.SetTargetValue(newOppositeDirectionTimes, rowCoins);
        }

        if (fullHpDetail != null)
        {
            rowCoins = Mathf.FloorToInt(fullHpTimes * fullHpDetail.itemRatio);
            totalCoinCount += rowCoins;
            fullHpDetail.SetTargetValue(fullHpTimes, rowCoins);
        }

        if (rivalsDefeatedDetail != null)
        {
            rowCoins = Mathf.FloorToInt(rivalsDefeatedCount * rivalsDefeatedDetail.itemRatio);
            totalCoinCount += rowCoins;
            rivalsDefeatedDetail.SetTargetValue(rivalsDefeatedCount, rowCoins);
        }

        if (totalCountDownTimeLeftDetail != null)
        {
            rowCoins = Mathf.FloorToInt(totalCountDownTimeLeftTime * totalCountDownTimeLeftDetail.itemRatio);
            totalCoinCount += rowCoins;
            totalCountDownTimeLeftDetail.SetTargetValue(totalCountDownTimeLeftTime, rowCoins);
        }

        if (drivingTimeUsedDetail != null)
        {
            // The full award applies within the time limit, minus ratio per unit over it, floored
            // at zero: award 100, limit 60 and ratio 2 give 80 for 70 used and 0 for 120.
            rowCoins = gameOvermenu.drivingFullCoinAward;
            if (drivingTimeUsedTime > gameOvermenu.drivingTimeUsedLimit)
            {
                rowCoins = Mathf.FloorToInt(gameOvermenu.drivingFullCoinAward - (drivingTimeUsedTime - gameOvermenu.drivingTimeUsedLimit) * drivingTimeUsedDetail.itemRatio);
                if(rowCoins < 0)
                {
                    rowCoins = 0;
                }
            }
            totalCoinCount += rowCoins;
            drivingTimeUsedDetail.SetTargetValue(drivingTimeUsedTime, rowCoins);
        }

        if (drivingTimeLeftDetail != null)
        {
            rowCoins = Mathf.FloorToInt(drivingTimeLeft * drivingTimeLeftDetail.itemRatio);
            totalCoinCount += rowCoins;
            drivingTimeLeftDetail.SetTargetValue(drivingTimeLeft, rowCoins);
        }

        if(gameOvermenu.challengeWinMenu != null)
        {
            // Played first, and every row's start is pushed back by its length.
            gameOvermenu.challengeWinMenu.ShowTween();
            totalExectuedTime += gameOvermenu.challengeWinMenu.GetTotalTweenTime();
        }

        // A copy, so the extra rows below are appended without growing the menu's list.
        List<GameOverItemDetail> detailItemList = new List<GameOverItemDetail>();
        for (int i = 0; i < itemDetailList.Count; i++)
        {
            detailItemList.Add(itemDetailList[i]);
        }

		// task reward is another result, no need to changed
		if(taskResultDetail.gameObject.activeSelf)
		{
            detailItemList.Add(taskResultDetail);
			// Only an active task row is shown; its coins count multiTaskReward times into the
			// total, while the row keeps its own coin count.
			totalCoinCount += taskResultDetail.targetCoinCount * gameOvermenu.gameControlCenter.multiTaskReward;
		}
		
		detailItemList.Add(totalCoinDetail);
        detailItemList.Add(totalScoreDetail);

        // The total-coin row shows a value of 0 with the summed coins, and the score row shows
        // resultScore with no coins.
        totalCoinDetail.SetTargetValue(0, totalCoinCount);
        totalScoreDetail.SetTargetValue(gameOvermenu.gameControlCenter.resultScore, 0);

        gameObject.SetActive(true);

        for (int i = 0; i < detailItemList.Count; i++)
        {
            // Row i starts i * delayInterval after the offset, e.g. interval 0.2 and offset 0.5
            // give 0.5, 0.7 and 0.9 seconds.
            detailItemList[i].BeginTween(i * delayInterval + totalExectuedTime);
        }
        // The last row's start plus its tween time, e.g. 5 rows, interval 0.2, offset 0.5 and a
        // 1.5 s tween give 2.8 s; true makes the call ignore time scale.
        float totalShowTime = (detailItemList.Count - 1) * delayInterval + detailItemList[detailItemList.Count - 1].GetTweenTime() + totalExectuedTime;
        DOVirtual.DelayedCall(totalShowTime, EndShow, true);

        Main.EarnMoney(totalCoinCount, false);
    }

    public void EndShow()
    {
        // Hands control back to the menu once the scheduled animation time has passed.
        gameOvermenu.EndShowDetails();
    }
}
