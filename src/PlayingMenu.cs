/*
 * Runs the in-race HUD and player input for one run. Init must run after the control center has
 * its player car, level data, config and game mode; it resets the run's statistics, shows only the
 * info bars the mode uses, builds checkpoint markers and applies day or night items. Each frame,
 * Update steps the start lights during Ready, passes axis input to the car, rebuilds the score
 * from distance, top-speed time, opposing-lane time, overtakes and challenger awards, and calls
 * GameControlCenter.GameOver when a mode's time, distance or challenger limit is reached. Bar
 * redraws are throttled through the shared freshInfo flag. Overtake and challenger-defeat events
 * arrive through ShowOvertakeScore and DefeateChallenger, which add to the score and chain UI
 * tweens with DOTween delayed calls.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ExtensityMethodLibrary;
using GameDataEditor;
using CnControls;
using milaTor.Localization;
using milaTor.Widget;
using HighlightingSystem;
using DG.Tweening;
using UnityEngine.Events;

public class PlayingMenu : MonoBehaviour
{
    public int nowLevel;
    public GameControlCenter gameControlCenter;
    public DataConfigure dataConfigure;
    /// <summary>
    /// When true and the scene is at night, SetRacerLampState turns a request for lamp state 0 into
    /// state 1.
    /// </summary>
    public bool forceLightOnInNight;

    /// <summary>
    /// Start replaces both lists with the game data lists, so any entries set in the inspector are
    /// discarded.
    /// </summary>
    public List<GDEGameModeData> gameModes = new List<GDEGameModeData>();
    public List<GDESceneData> sceneDatas = new List<GDESceneData>();
    public bool inShowing;

    #region 控制信息
    [BeginFlag("Info")]
    public bool FoldFlag_BeginFlag_PlayerControls;
    [SerializeField]
    public float hornMinInterval = 2f;
    [SerializeField]
    public float hornIntervalLeftTime = 2f;
    public Racer playerCar;
    /// <summary>
    /// x is steering and y is acceleration. Both are rebuilt every frame in UpdateControlInput and
    /// then copied to the player car.
    /// </summary>
    public Vector2 controlVector;
    public TruckUi vehicleControlAndUIInfo;
    /// <summary>
    /// Holds the index actually applied by SetRacerLampState, after night forcing.
    /// NextRacerLampState advances from this value.
    /// </summary>
    public int currentLampState;
    public bool alwayPlayHormSoundInChangeHeadBeam;
    public bool playHornSoundInTurnHeadBeamOn = true;
    [EndFlag("Info")]
    public bool FoldFlag_EndFlag_PlayerControls;
    #endregion

    #region 地图信息 及 发车灯。
    [BeginFlag("Info")]
    public bool FoldFlag_BeginFlag_Info;

    [BeginFlag("CommunalRuningInfo")]
    public bool FoldFlag_BeginFlag_CommunalRuningInfo;
    public Transform racerInfoParent;
    /// <summary>
    /// Init invokes either this event or nightTimeAction, once, based on
    /// dataConfigure.currentTimeType. It also activates the matching item list and deactivates the
    /// other.
    /// </summary>
    public UnityEvent dayTimeAction = new UnityEvent();
    public List<GameObject> dayTimeItem = new List<GameObject>();
    public UnityEvent nightTimeAction = new UnityEvent();
    public List<GameObject> nightTimeItem = new List<GameObject>();

    /// <summary>
    /// Values keep accumulating every frame, but the bars redraw only once per interval. With 0.1,
    /// that is about ten redraws per second.
    /// </summary>
    public float freshInfoInterval = 0.1f;
    public float freshInfoLeftTime;
    /// <summary>
    /// True for exactly one frame each time freshInfoLeftTime drops below zero. It is cleared at
    /// the start of every Update.
    /// </summary>
    public bool freshInfo;

    #region Distance
    [SerializeField]
    public float infoHideXLocalPosition = -8f;
    public float distanceShowPosition;
    public PlayingInfoBar distanceInfo;
    #endregion

    #region Score
    public PlayingInfoBar scoreInfo;
    /// <summary>
    /// Recomputed every frame in Update as the sum of five parts. Only overTakeScore and
    /// challengeAwardTotalScore grow through events; the other three are derived from totals.
    /// </summary>
    public float totalScore;
    public float overTakeScore;
    public float distanceScore;
    /// <summary>
    /// Points per unit of playerCar.ZPosition. For example, a ratio of 0.1 at ZPosition 5000 gives
    /// a distanceScore of 500.
    /// </summary>
    public float distanceScoreMetterRatio;
    public float highSpeedScore;
    [SerializeField]
    public float highSpeedScoreSceondRatio = 20f;
    public float opposingLaneScore;
    public float opposingLaneScoreSceondRatio;
    /// <summary>
    /// Running sum of the leftTime values passed to DefeateChallenger during this run.
    /// </summary>
    public float challengeCountTimeTotalLeft;
    public float challengeAwardTotalScore;
    #endregion

    #region 限速是，界面组件的变换
    public PlayingInfoBar speedInfo;
    public ProcessBar speedProcessInfo;
    public HighSpeedImageEffect highSpeedEffect;
    #endregion

    [EndFlag("CommunalRuningInfo")]
    public bool FoldFlag_EndFlag_CommunalRuningInfo;

    #region 游戏模式下的不同显示。
    [BeginFlag("GameModeInfo")]
    public bool FoldFlag_BeginFlag_GameModeInfo;

    #region 游戏时间倒数
    [SerializeField]
    public bool hideTimeLeftInClockState = true;
    [SerializeField]
    public float secondClockShowSecond = 3f;
    public PlayingInfoBar drivingTimeLeftInfo;
    /// <summary>
    /// Used only in NormalMode. It starts from levelData.Time and counts down in scaled time; once
    /// it goes below zero, the run ends with GameOver(false).
    /// </summary>
    public float drivingTimeLeft;
    public SecondClock drivingTimeLeftSecondClock;
    #endregion

    #region 挑战赛的显示
    /// <summary>
    /// In TrackMode, the warning sound and tween play while challengeTimeLeft is below this value
    /// and a current challenger exists.
    /// </summary>
    public float challengeDefeatedLeftTimeMinWarningLeftTime;
    [SerializeField]
    public PlayingInfoBar challengeTimeLeftInfo;
    [System.NonSerialized]
    public float challengeTimeLeft;

    /// <summary>
    /// These two flags remember the last state requested for each tween. ToggleTween uses them to
    /// replay a show tween only on a change from false to true.
    /// </summary>
    private bool challengeDefeatedLeftTimeTweenHighLightFlag = false;
    private bool challengeDefeatedLeftTimeWarningHighLightFlag = false;

    public AudioSource challengeDefeatedLeftTimeWarningSound;

    public Text challengeDefeatedLeftTimeAwardCoins;
    public ChallengeNpcArrow challengeNpcArrowControl;
    public PlayingInfoBar challengerIndexInfo;

    public GetRewardAnim timeRewardAnim;
    public Text timeRewardText;

    /// <summary>
    /// The defeat notifications run in sequence. The defeat banner shows for
    /// challengeDefeatedWinDuration, then the reward shows for this duration, then the
    /// next-challenge banner shows for challengeDefeatedComingDuration.
    /// </summary>
    public float challengeTimeLefeRewardDuration = 2f;
    public float challengeDefeatedWinDuration = 2f;
    public float challengeDefeatedComingDuration = 2f;
    #endregion


    #region 极速挑战模式的显示
    public PlayingInfoBar timeAttackTimeUsedInfo;
    /// <summary>
    /// Elapsed scaled time in ChallengeMode, shown formatted by GetDayTypeString.
    /// </summary>
    public float timeAttackTimeUsed;
    public PlayingInfoBar timeAttackDistanceLeftInfo;
    public ProcessBar playercarDistanceProcess;
    public Transform checkPointParent;
    /// <summary>
    /// Template that Init clones once per intermediate checkpoint. Init deactivates it again at the
    /// end, so only the clones stay visible.
    /// </summary>
    public ProcessBar checkPointPrefab;
    public PlayingInfoBar checkPointFinalDistance;
    public PlayingInfoBar carFrameInfo;
    /// <summary>
    /// In EndLessMode, these bars are filled each frame with the car's health percent.
    /// </summary>
    public List<ProcessBar> carFrameProcess = new List<ProcessBar>();

    #endregion

    #region 自由驾驶模式的显示
    public TrafficDensity casualTrafficDensity;
    #endregion

    [EndFlag("GameModeInfo")]
    public bool FoldFlag_EndFlag_GameModeInfo;
    #endregion

    #region 统计信息
    [BeginFlag("StatisticsInfo")]
    public bool FoldFlag_BeginFlag_StatisticsInfo;

    #region 其它的计时
    /// <summary>
    /// Countdown for the close-overtake combo window. Each close overtake sets it to
    /// CloseOvertakesMaxIntervalTime. When it runs out, Update resets the combo count and pins this
    /// value at -1.
    /// </summary>
    public float overtakesleftTime = 0f;
    #endregion

    #region 持续高速
    public PlayingInfoBar highSpeedTimeInfo;
    /// <summary>
    /// The current value resets to zero whenever the car leaves top speed. The total keeps growing
    /// and feeds highSpeedScore.
    /// </summary>
    public float currentHighSpeedTime;
    public float totalHighSpeedTime;
    /// <summary>
    /// Accumulated only in EndLessMode, while playerCar.fullHpState is true.
    /// </summary>
    public float totalFullHpTime;
    #endregion

    #region 持续逆行
    public PlayingInfoBar opposingLaneTimeInfo;
    public float currentOpposingLaneTime;
    public float totalOpposingLaneTime;
    #endregion
    #region 擦边超车
    public ClosedOvertakeScore closeOvertakesScoreShower;
    /// <summary>
    /// Scaled x position of the latest close overtake. Quick follow-up overtakes place their bonus
    /// popup midway between this value and the new position.
    /// </summary>
    public float preCloseOvertakesPosition;
    public PlayingInfoBar closeOverTakeCountInfo;
    /// <summary>
    /// The current count is the combo within the overtake window. The total and the opposing-lane
    /// count are cleared only by Init.
    /// </summary>
    public int currentCloseOvertakesCount;
    public int totalCloseOvertakesCount;
    public int opposingLaneCloseOvertakesCount;
    #endregion

    /// <summary>
    /// Scaled seconds accumulated only while the game state is Runing.
    /// </summary>
    public float totalDrivingTime;
    [EndFlag("StatisticsInfo")]
    public bool FoldFlag_EndFlag_StatisticsInfo;

    #endregion

    public float infoTextMoveSpeed = 1f;

    [EndFlag("Info")]
    public bool FoldFlag_EndFlag_Info;
    #endregion
    #region 发车灯

    [BeginFlag("GetReady")]
    public bool FoldFlag_BeginFlag_GetReady;
    [SerializeField]
    public float hideXPositionOffset = 3f;
    //发车信号灯 会自动播放 声音。
    public Sprite redLightSprite;
    public Sprite greenLightSprite;
    public Transform trafficeLightParent;
    /// <summary>
    /// Update lights these one per interval during Ready. After all are lit, one more tick switches
    /// them all to the green sprite, and the tick after that hides the group and resumes the game.
    /// </summary>
    public Image[] trafficeLights;
    public int currentLightIndex;
    public float lightIntervalTime = 1f;
    public float lightIntervalInitDelayTime = 0.25f;
    /// <summary>
    /// Countdown to the next light step, decremented in Update by unscaled time.
    /// </summary>
    public float lightIntervalTimeLeft = 1f;
    [EndFlag("GetReady")]
    public bool FoldFlag_EndFlag_GetReady;
    #endregion

    #region 状态和模式快捷方法

    /// <summary>
    /// Read live from gameControlCenter on every access, so mode or state changes there take effect
    /// immediately.
    /// </summary>
    public GDEGameModeDataKeys gameMode
    {
        get { return gameControlCenter.currentGameMode; }
    }

    public GameState gameState
    {
        get { return gameControlCenter.currentGameState; }
    }
    #endregion

    #region Common Function

    void Start()
    {
        gameModes = GDEDataExtensions.GetDataList<GDEGameModeData>();
        sceneDatas = GDEDataExtensions.GetDataList<GDESceneData>();
    }

    /// <summary>
    /// Reads dataConfigure, playerCar, levelData and the game mode from gameControlCenter, so it
    /// must run after those are set for the run. It can also be run from the inspector context
    /// menu.
    /// </summary>
    [ContextMenu("Init")]
    public void Init()
    {
        // Clears notification tweens and the warning sound left over from a previous run before
        // anything else shows.
        InitTweenNotifications();
        SoundSetting.AdditionSoundAudio(challengeDefeatedLeftTimeWarningSound, isLooping: true);
        dataConfigure = gameControlCenter.dataConfigure;
        playerCar = gameControlCenter.playerCar;
        vehicleControlAndUIInfo.Init(playerCar);

        // dataConfigure is assigned above because SetRacerLampState reads its time type. With
        // playHorn false, no horn sounds, but night forcing can still turn index 0 into 1.
        SetRacerLampState(index: 0, playHorn: false);

        //挑战赛和自由驾驶对应的统计信息
        currentHighSpeedTime = 0;
        totalHighSpeedTime = 0;
        currentOpposingLaneTime = 0;
        totalOpposingLaneTime = 0;
        currentCloseOvertakesCount = 0;
        totalCloseOvertakesCount = 0;
        opposingLaneCloseOvertakesCount = 0;
        overTakeScore = 0;
        challengeAwardTotalScore = 0;
        challengeCountTimeTotalLeft = 0;
        timeAttackTimeUsed = 0;
        totalFullHpTime = 0;
        totalDrivingTime = 0;


        scoreInfo.FreshInfo(0f);
        scoreInfo.gameObject.SetActive(gameMode != GDEGameModeDataKeys.CasualMode);
        carFrameInfo.FreshInfo(1f);
        carFrameInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.EndLessMode);
        // The frame bar is highlighted only when the car has more than one frame life.
        carFrameInfo.Toggle(playerCar.performance.frameLifeCount > 1);
        challengerIndexInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.TrackMode);
        timeAttackTimeUsedInfo.FreshInfo(0f);
        timeAttackTimeUsedInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.ChallengeMode);


        // Only NormalMode has a driving time budget. Other modes start at zero and never count it
        // down.
        if (gameMode == GDEGameModeDataKeys.NormalMode)
        {
            drivingTimeLeft = gameControlCenter.levelData.Time;
        }
        else
        {
            drivingTimeLeft = 0f;
        }

        drivingTimeLeftInfo.FreshInfo(ConstDataConfigure.GetDayTypeString(drivingTimeLeft));
        drivingTimeLeftInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.NormalMode);
        drivingTimeLeftSecondClock.gameObject.SetActive(false);
        drivingTimeLeftSecondClock.StopClocks();
        challengeTimeLeftInfo.FreshInfo(0f);
        challengeTimeLeftInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.TrackMode);
        challengeTimeLeftInfo.Toggle(gameMode == GDEGameModeDataKeys.TrackMode);
        speedInfo.FreshInfo(0f);
        speedInfo.Toggle(true);
        speedInfo.gameObject.SetActive(true);

        distanceInfo.FreshInfo(0f);
        distanceInfo.Toggle(gameMode == GDEGameModeDataKeys.EndLessMode);
        distanceInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.EndLessMode);

        // The checkpoint strip and its final-distance label are shown only in NormalMode.
        // checkPointFinalDistance may be left unassigned, which is why it is null-checked.
        checkPointParent.gameObject.SetActive(gameMode == GDEGameModeDataKeys.NormalMode);
        if (checkPointFinalDistance != null)
        {
            checkPointFinalDistance.gameObject.SetActive(gameMode == GDEGameModeDataKeys.NormalMode);
        }
        playercarDistanceProcess.gameObject.SetActive(gameMode == GDEGameModeDataKeys.NormalMode || gameMode == GDEGameModeDataKeys.ChallengeMode);
        timeAttackDistanceLeftInfo.Toggle(gameMode == GDEGameModeDataKeys.NormalMode || gameMode == GDEGameModeDataKeys.ChallengeMode);
        timeAttackDistanceLeftInfo.gameObject.SetActive(gameMode == GDEGameModeDataKeys.NormalMode || gameMode == GDEGameModeDataKeys.ChallengeMode);

        highSpeedTimeInfo.FreshInfo(0f);
        highSpeedTimeInfo.Toggle(false);
        highSpeedTimeInfo.gameObject.SetActive(true);
        closeOverTakeCountInfo.FreshInfo(0f);
        closeOverTakeCountInfo.Toggle(false);
        closeOverTakeCountInfo.gameObject.SetActive(true);
        opposingLaneTimeInfo.FreshInfo(0f);
        opposingLaneTimeInfo.Toggle(false);
        opposingLaneTimeInfo.gameObject.SetActive(true);

        casualTrafficDensity.gameObject.SetActive(gameMode == GDEGameModeDataKeys.CasualMode);

        challengeNpcArrowControl.gameObject.SetActive(gameMode == GDEGameModeDataKeys.TrackMode);

        if (gameMode == GDEGameModeDataKeys.NormalMode)
        {
            // The last entry of dataList1 is the finish distance, which is shown divided by 1000;
            // for example, 12000 shows as 12. The list must hold at least one entry.
            timeAttackDistanceLeftInfo.FreshInfo(gameControlCenter.levelData.dataList1[gameControlCenter.levelData.dataList1.Count - 1] / 1000f);

            playercarDistanceProcess.Fill(0f);
            // The template is activated so that its clones start out active. It is switched off
            // again after the mode branches.
            if (!checkPointPrefab.gameObject.activeSelf)
            {
                checkPointPrefab.gameObject.SetActive(true);
            }
            var checkPointDistances = gameControlCenter.levelData.dataList1;
            if (checkPointFinalDistance != null)
            {
                checkPointFinalDistance.FreshInfo(checkPointDistances[checkPointDistances.Count - 1] * 1f / 1000);
            }
            // Creates one marker per entry except the last, which is the finish. For example,
            // [3000, 6000, 10000] produces two markers filled to 0.3 and 0.6.
            for (int i = 0; i < checkPointDistances.Count - 1; i++)
            {
                var checkPoint = Instantiate(checkPointPrefab, checkPointPrefab.transform.position, checkPointPrefab.transform.rotation);
                checkPoint.name = "CheckPoint" + i + "_" + checkPointDistances[i];
                checkPoint.transform.parent = checkPointParent;
                // Keeps the markers ordered under the parent in the same order as the distance
                // list.
                checkPoint.transform.SetSiblingIndex(i);
                checkPoint.transform.localPosition = checkPointPrefab.transform.localPosition;
                checkPoint.transform.localRotation = checkPointPrefab.transform.localRotation;
                checkPoint.transform.localScale = checkPointPrefab.transform.localScale;

                checkPoint.Fill(checkPointDistances[i] * 1f / checkPointDistances[checkPointDistances.Count - 1]);
            }
        }
        else if (gameMode == GDEGameModeDataKeys.TrackMode)
        {
            challengeNpcArrowControl.Init();
            // The suffix is "/" followed by the number of entries in dataList1. Update then
            // refreshes the bar with npcFactory.currentChallengeNpcIndex.
            challengerIndexInfo.trailStr = "/" + gameControlCenter.levelData.dataList1.Count;
            challengerIndexInfo.FreshInfo(0);
        }
        else if (gameMode == GDEGameModeDataKeys.EndLessMode)
        {

        }
        else if (gameMode == GDEGameModeDataKeys.ChallengeMode)
        {
            timeAttackDistanceLeftInfo.FreshInfo(ConstDataConfigure.TimeAttackTargetDistance / 1000f);
        }
        else if (gameMode == GDEGameModeDataKeys.CasualMode)
        {
            // The traffic density control needs the factory and config assigned before its own
            // Init runs.
            casualTrafficDensity.npcFactory = gameControlCenter.npcFactory;
            casualTrafficDensity.dataConfigure = gameControlCenter.dataConfigure;
            casualTrafficDensity.Init();
        }

        checkPointPrefab.gameObject.SetActive(false);

        // Only Day counts as day; any other time type takes the night branch.
        bool isDay = dataConfigure.currentTimeType == TimeType.Day;
        UnlockTypePanel.ToggleOjectActive(dayTimeItem, isDay);
        UnlockTypePanel.ToggleOjectActive(nightTimeItem, !isDay);

        if (isDay)
        {
            dayTimeAction.Invoke();
        }
        else
        {
            nightTimeAction.Invoke();
        }
    }

    private void Update()
    {
        #region 交通信号灯
        if (gameControlCenter.currentGameState == GameState.Ready)
        {
            // Uses unscaled time capped at 0.02 s per frame, so the lights advance even with a
            // zero time scale, and one long frame cannot skip steps. For example, an interval of 1
            // takes at least 50 frames.
            lightIntervalTimeLeft -= Mathf.Min(Time.unscaledDeltaTime, 0.02f);
            if (lightIntervalTimeLeft < 0)
            {
                // The timer is reset before stepping, because the final step calls ResumeGame.
                lightIntervalTimeLeft = lightIntervalTime;

                NextTrafficLightState();
            }
        }
        #endregion

        if (gameControlCenter.currentGameState != GameState.Runing)
        {
            // Stops the challenger warning whenever play is not running, for example when paused
            // or after game over.
            challengeDefeatedLeftTimeWarningSound.Stop();
        }
        else
        {
            totalDrivingTime += Time.deltaTime;
        }

        // The cooldown stops at the first value below zero and stays there until SetRacerLampState
        // restarts it.
        if (hornIntervalLeftTime >= 0f)
        {
            hornIntervalLeftTime -= Time.deltaTime;
        }

        UpdateControlInput();


        freshInfo = false;
        freshInfoLeftTime -= Time.deltaTime;
        if (freshInfoLeftTime < 0f)
        {
            freshInfoLeftTime = freshInfoInterval;
            freshInfo = true;
        }

        // Scoring and the mode logic are skipped in CasualMode and once the state is Over, so the
        // totals freeze at game over.
        if (gameMode != GDEGameModeDataKeys.CasualMode && gameState != GameState.Over)
        {
            distanceScore = playerCar.ZPosition * distanceScoreMetterRatio;
            highSpeedScore = totalHighSpeedTime * highSpeedScoreSceondRatio;
            opposingLaneScore = totalOpposingLaneTime * opposingLaneScoreSceondRatio;
            // For example, with distance 500, high speed 250, opposing lane 100, awards 300 and
            // overtakes 120, the display shows (int)1270.
            totalScore = distanceScore + highSpeedScore + opposingLaneScore + challengeAwardTotalScore + overTakeScore;
            if (freshInfo)
            {
                scoreInfo.FreshInfo((int)totalScore);
                distanceInfo.FreshInfo(playerCar.ZPosition * ConstDataConfigure.Meter2KiloMeter);
            }


            if (gameMode == GDEGameModeDataKeys.NormalMode)
            {
                drivingTimeLeft -= Time.deltaTime;
                if (drivingTimeLeft < 0)
                {
                    drivingTimeLeft = 0;

                    gameControlCenter.GameOver(false);
                }
                // Near the end of the budget, the bar refreshes every frame. With
                // secondClockShowSecond at 3, per-frame updates begin at 3.5 s left.
                if (freshInfo || drivingTimeLeft <= secondClockShowSecond + 0.5f)
                {
                    drivingTimeLeftInfo.FreshInfo(drivingTimeLeft);

                    var targetDistance = gameControlCenter.levelData.dataList1[gameControlCenter.levelData.dataList1.Count - 1];
                    // Distance left and the progress fill are both measured against the last
                    // dataList1 entry.
                    timeAttackDistanceLeftInfo.FreshInfo((targetDistance - playerCar.ZPosition) / 1000f);
                    playercarDistanceProcess.Fill(playerCar.ZPosition / targetDistance);

                    if (drivingTimeLeft <= secondClockShowSecond)
                    {
                        //倒计时特效
                        if (!drivingTimeLeftSecondClock.gameObject.activeSelf)
                        {
                            // The clock is started only while its object is inactive, so it starts
                            // once rather than every frame.
                            drivingTimeLeftSecondClock.StartClocks(drivingTimeLeft, false);
                        }

                    }
                    else if (drivingTimeLeft > secondClockShowSecond)
                    {
                        if (drivingTimeLeftSecondClock.gameObject.activeSelf)
                        {
                            // If the remaining time is above the threshold while the clock is
                            // showing, the clock is stopped.
                            drivingTimeLeftSecondClock.StopClocks();
                        }
                    }
                    // The bar stays visible unless hiding is enabled and the time is at or below
                    // the clock threshold.
                    UnlockTypePanel.ToggleOjectActive<PlayingInfoBar>(drivingTimeLeftInfo, !hideTimeLeftInClockState || drivingTimeLeft > secondClockShowSecond);
                }
            }
            else if (gameMode == GDEGameModeDataKeys.TrackMode)
            {
                challengeTimeLeft = gameControlCenter.npcFactory.challengeLeftTime;
                if (freshInfo)
                {
                    challengeTimeLeftInfo.FreshInfo(ConstDataConfigure.GetDayTypeString(challengeTimeLeft));
                    challengerIndexInfo.FreshInfo(gameControlCenter.npcFactory.currentChallengeNpcIndex);
                }
                // The run ends on timeout only while npcFactory says the challenge time is being
                // counted.
                if (challengeTimeLeft < 0f && gameControlCenter.npcFactory.countChallengeLeftTime)
                {
                    challengeTimeLeft = 0f;
                    gameControlCenter.GameOver(false);
                }

                //挑战时间小于预定值且存在挑战者时显示。
                if (challengeTimeLeft < challengeDefeatedLeftTimeMinWarningLeftTime
                     && gameControlCenter.npcFactory.currentChallenger != null)
                {
                    ToggleChallengeDefeatedLeftTimeWarning(true);
                }
                else
                {
                    ToggleChallengeDefeatedLeftTimeWarning(false);
                }
            }
            else if (gameMode == GDEGameModeDataKeys.EndLessMode)
            {
                ProcessBar.Fill(carFrameProcess, playerCar.GetHealthPercent());

                if (playerCar.fullHpState)
                {
                    // Full-health time is tracked only in this mode.
                    totalFullHpTime += Time.deltaTime;
                }
            }
            else if (gameMode == GDEGameModeDataKeys.ChallengeMode)
            {
                timeAttackTimeUsed += Time.deltaTime;
                if (freshInfo)
                {
                    timeAttackTimeUsedInfo.FreshInfo(ConstDataConfigure.GetDayTypeString(timeAttackTimeUsed));
                    timeAttackDistanceLeftInfo.FreshInfo((ConstDataConfigure.TimeAttackTargetDistance - playerCar.ZPosition) / 1000f);
                }

                // The progress fill is ZPosition divided by the target distance. For example, 2500
                // of 5000 fills half the bar.
                playercarDistanceProcess.Fill(playerCar.ZPosition / ConstDataConfigure.TimeAttackTargetDistance);
                // Passing the target distance ends the run with GameOver(false), the same argument
                // the timeout branches pass.
                if (playerCar.ZPosition > ConstDataConfigure.TimeAttackTargetDistance)
                {
                    gameControlCenter.GameOver(false);
                }
            }

            // The current streak resets to zero as soon as top speed is left, but the total is
            // kept.
            if (playerCar.inTopSpeedState)
            {
                currentHighSpeedTime += Time.deltaTime;
                totalHighSpeedTime += Time.deltaTime;
                if (freshInfo)
                {
                    highSpeedTimeInfo.FreshInfo(currentHighSpeedTime);
                }
                highSpeedTimeInfo.Toggle(true, false);
            }
            else
            {
                currentHighSpeedTime = 0;
                highSpeedTimeInfo.Toggle(false, false);
            }

            // Opposing-lane time is tracked only on bidirectional roads. On other roads, the
            // current value is neither advanced nor reset.
            if (gameControlCenter.currentRoadType == RoadType.Bidirection)
            {
                if (playerCar.inOpposingLaneState)
                {
                    currentOpposingLaneTime += Time.deltaTime;
                    totalOpposingLaneTime += Time.deltaTime;
                    if (freshInfo)
                    {
                        opposingLaneTimeInfo.FreshInfo(currentOpposingLaneTime);
                    }
                    opposingLaneTimeInfo.Toggle(true, false);
                }
                else
                {
                    currentOpposingLaneTime = 0;
                    opposingLaneTimeInfo.Toggle(false, false);
                }
            }

            if (overtakesleftTime > 0f)
            {
                overtakesleftTime -= Time.deltaTime;
                if (freshInfo)
                {
                    closeOverTakeCountInfo.FreshInfo(currentCloseOvertakesCount);
                }
                // The combo counter appears only from the second close overtake within the window.
                if (currentCloseOvertakesCount > 1)
                {
                    closeOverTakeCountInfo.Toggle(true, false);
                }
                else
                {
                    closeOverTakeCountInfo.Toggle(false, false);
                }
            }
            else
            {
                // Pinning the countdown at -1 makes the next close overtake take the slow branch
                // in ShowOvertakeScore.
                overtakesleftTime = -1f;
                currentCloseOvertakesCount = 0;
                closeOverTakeCountInfo.Toggle(false, false);
            }
        }

        // The speed readout refreshes in every mode and state, including CasualMode and Over.
        if (freshInfo)
        {
            speedInfo.FreshInfo(playerCar.currentHourSpeed);
            speedProcessInfo.Fill(playerCar.SpeedPercent);
            highSpeedEffect.FreshSpeed(playerCar.currentHourSpeed);
        }
    }

    private void UpdateControlInput()
    {
        controlVector.x = CnInputManager.GetAxis("Horizontal");
        controlVector.y = CnInputManager.GetAxis("Vertical");

        // Forces full throttle in the auto-accelerate control scheme, or during a triggered boost
        // near top speed when the car auto-accelerates in boost. A negative y (braking) still
        // passes through.
        if (ConstDataConfigure.currentControlType == CnControlType.Type.ButtonsWithAutoAccelerate || (playerCar.autoAccelerateInBoost && playerCar.inCloseTopSpeedState && playerCar.hasTriggerBoost))
        {
            if (controlVector.y >= 0)
            {
                controlVector.y = 1f;
            }
        }


        // After game over, steering is zeroed and the car brakes at -0.5 until it drops below the
        // engine's minimum speed; after that, input is zero.
        if (gameControlCenter.currentGameState == GameState.Over)
        {
            controlVector.x = 0;
            if (playerCar.currentHourSpeed < playerCar.performance.engineMinSpeed)
            {
                controlVector.y = 0;
            }
            else
            {
                controlVector.y = -0.5f;
            }
        }

        playerCar.ctrlDir = controlVector.x;
        playerCar.accelerationDir = controlVector.y;
    }

    /// <summary>
    /// Hide and Show are guarded by inShowing, so repeated calls do nothing.
    /// </summary>
    public void Hide()
    {
        if (inShowing)
        {
            inShowing = false;
            ToggleControlButtons(false);
            ToggleRacerInfo(false);
        }
    }

    public void Show()
    {
        if (inShowing)
        {
            return;
        }
        ToggleControlButtons(true);
        ToggleRacerInfo(true);
        inShowing = true;
    }

    public void NextRacerLampState()
    {
        // VehicleSignalManager supplies the next head-beam state after the current one, and that
        // state is applied with the horn allowed.
        SetRacerLampState(VehicleSignalManager.GetNextHeadBeamState(currentLampState));
    }

    public void SetRacerLampState(int index, bool playHorn = true)
    {
        //在晚上强制使用小灯。
        if (forceLightOnInNight && dataConfigure.currentTimeType == TimeType.Night && index == 0)
        {
            index = 1;
        }
        // The horn plays when switching to any lit state if playHornSoundInTurnHeadBeamOn is set,
        // or on every change if alwayPlayHormSoundInChangeHeadBeam is set. Either way, playHorn
        // must also be true and hornMinInterval must have passed since the last horn.
        if ((index != 0 && playHornSoundInTurnHeadBeamOn) || alwayPlayHormSoundInChangeHeadBeam)
        {
            // Sounding the horn restarts the cooldown. With hornMinInterval at 2, further lamp
            // changes stay silent for about 2 s.
            if (playHorn && hornIntervalLeftTime < 0f)
            {
                hornIntervalLeftTime = hornMinInterval;
                gameControlCenter.LoopHorn();
            }
        }
        // The index stored and applied here may differ from the one passed in, because of night
        // forcing.
        currentLampState = index;
        vehicleControlAndUIInfo.SetHeadBeamState(index);
        playerCar.SetLampState(index);
    }


    #region 发车信号灯 声音播放
    public void InitTrafficeLight()
    {
        if (!trafficeLightParent.gameObject.activeSelf)
        {
            trafficeLightParent.gameObject.SetActive(true);
        }
        // The first step waits the initial delay on top of the interval. For example, 1 + 0.25
        // gives 1.25 s before the second light.
        lightIntervalTimeLeft = lightIntervalTime + lightIntervalInitDelayTime;
        currentLightIndex = 0;
        for (int i = 0; i < trafficeLights.Length; i++)
        {
            trafficeLights[i].gameObject.SetActive(false);

            trafficeLights[i].sprite = redLightSprite;
            trafficeLights[i].SetNativeSize();
        }
        trafficeLights[currentLightIndex].gameObject.SetActive(true);
        Main.PlaySound("TrafficGreed");
        // Restores the scale that the end of the sequence sets to zero.
        trafficeLightParent.localScale = Vector3.one;
    }

    /// <summary>
    /// With three lights: the first two calls light lights two and three, the third call switches
    /// all to green, and the fourth call hides the group and resumes the game.
    /// </summary>
    public void NextTrafficLightState()
    {
        currentLightIndex++;
        if (currentLightIndex < trafficeLights.Length)
        {
            trafficeLights[currentLightIndex].gameObject.SetActive(true);
            Main.PlaySound("TrafficGreed");
        }
        else if (currentLightIndex == trafficeLights.Length)
        {
            for (int i = 0; i < trafficeLights.Length; i++)
            {
                trafficeLights[i].sprite = greenLightSprite;
                trafficeLights[i].SetNativeSize();
            }

            Main.PlaySound("TrafficRed");
        }
        else
        {
            // The group is shrunk to zero scale rather than deactivated; InitTrafficeLight
            // restores it.
            trafficeLightParent.localScale = Vector3.zero; 
            gameControlCenter.ResumeGame(); 
        }
    }

    #endregion

    public void ToggleControlButtons(bool flag)
    {
        if (flag)
        {
            // Shows or hides the "VehicleControl" tween group through UITween.
            UITween.SetTweenTarget("VehicleControl");
        }
        else
        {
            UITween.SetTweenHide("VehicleControl");
        }
    }

    public void ToggleRacerInfo(bool flag)
    { 
        if (flag)
        {
            // Hidden by scaling to zero rather than deactivating.
            racerInfoParent.localScale = Vector3.one;
        }
        else
        {
            racerInfoParent.localScale = Vector3.zero;
        }
    }

    #endregion

    #region Score

    [SerializeField]
    public float closeOvertakePositionScale = 0.25f;
    public void ShowOvertakeScore(float xPosition)
    {
        // CasualMode has no score, so close overtakes are ignored there entirely.
        if (gameMode == GDEGameModeDataKeys.CasualMode)
        {
            return;
        }
        currentCloseOvertakesCount++;
        totalCloseOvertakesCount++;

        closeOverTakeCountInfo.FreshInfo(currentCloseOvertakesCount);

        // True when this overtake comes within CloseOvertakesAwardIntervalTime of the previous
        // one. For example, with a max of 3 and an award of 1, remaining time above 2 qualifies.
        // That shows a doubled squish bonus between the two positions, then the combo score 0.5 s
        // later.
        if (overtakesleftTime > ConstDataConfigure.CloseOvertakesMaxIntervalTime - ConstDataConfigure.CloseOvertakesAwardIntervalTime)
        {
            if (playerCar.inOpposingLaneState)
            {
                ShowClosedOvertakeScore(ConstDataConfigure.SquishCloseOvertakeScore * 2,
                            (preCloseOvertakesPosition + xPosition * closeOvertakePositionScale) * 0.5f,
                            0, Color.green);
                preCloseOvertakesPosition = xPosition * closeOvertakePositionScale;
                // The delayed call reads currentCloseOvertakesCount and preCloseOvertakesPosition
                // when it fires, so another overtake within 0.5 s changes what it shows. The two
                // branches differ only in this popup's color.
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    ShowClosedOvertakeScore(ConstDataConfigure.GetCloseOverTakeScore(currentCloseOvertakesCount) * 2,
                         preCloseOvertakesPosition,
                         0, Color.green);
                });
            }
            else
            {
                ShowClosedOvertakeScore(ConstDataConfigure.SquishCloseOvertakeScore * 2,
                            (preCloseOvertakesPosition + xPosition * closeOvertakePositionScale) * 0.5f,
                            0, Color.green);
                preCloseOvertakesPosition = xPosition * closeOvertakePositionScale;
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    ShowClosedOvertakeScore(ConstDataConfigure.GetCloseOverTakeScore(currentCloseOvertakesCount) * 2,
                         preCloseOvertakesPosition,
                         0, Color.yellow);
                });
            }
        }
        else
        {
            if (playerCar.inOpposingLaneState)
            {
                // A slower overtake in the opposing lane is counted separately and scores double
                // the combo value.
                ++opposingLaneCloseOvertakesCount;
                preCloseOvertakesPosition = xPosition * closeOvertakePositionScale;
                ShowClosedOvertakeScore(ConstDataConfigure.GetCloseOverTakeScore(currentCloseOvertakesCount) * 2,
                            preCloseOvertakesPosition,
                            0, Color.green);
            }
            else
            {
                preCloseOvertakesPosition = xPosition * closeOvertakePositionScale;
                ShowClosedOvertakeScore(ConstDataConfigure.GetCloseOverTakeScore(currentCloseOvertakesCount),
                            preCloseOvertakesPosition,
                            0, Color.yellow);
            }
        }

        // Every close overtake restarts the combo window at its full length.
        overtakesleftTime = ConstDataConfigure.CloseOvertakesMaxIntervalTime;
    }

    /// <summary>
    /// 展示 超车分数的 环绕动画
    /// </summary>
    private void ShowClosedOvertakeScore(int score, float uiXLocalPosition, float initUiYLocalPosition, Color textColor)
    {
        // Adding to overTakeScore here is what raises totalScore on the next Update.
        overTakeScore += score;
        closeOvertakesScoreShower.SetOvertakeScore("+" + score, uiXLocalPosition, initUiYLocalPosition, textColor);
    }

    #endregion

    #region 挑战赛 NPC 被击退

    /// <summary>
    /// 挑战赛中玩家击败了npc里程碑。 
    /// </summary>
    public void DefeateChallenger(int index, float leftTime, bool showNotification = false)
    {
        // Both the award lookup and the achievement value use index - 1, so index 1 maps to entry
        // 0.
        challengeAwardTotalScore += ConstDataConfigure.GetChallengeDefeatArardScore(index - 1);
        challengeCountTimeTotalLeft += leftTime;

        MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.RivalDefeated, index - 1);
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalRivalDefeated, 1);
        MissionSystem.SaveAndCheckNewAchivenemt();

        if (showNotification)
        {
            // The coin text uses leftTime times the game-over ratio.
            int awardCoins = (int)(leftTime * gameControlCenter.gameOverMenu.TotalCountDownLeftTimesConfigurate.ratio);
            // The coin amount is truncated to an int and shown with a leading plus sign.
            challengeDefeatedLeftTimeAwardCoins.text = "+" + awardCoins;
            UITween.ShowTween("DefeatedCurrentChallenger");
            // Starts the notification chain: defeat banner, then time reward, then the
            // next-challenge banner or a win.
            DOVirtual.DelayedCall(challengeDefeatedWinDuration, BegineShowChallengeDefeatedLeftTimeAward);
        }
    }

    //用来切换击退信息的显示和隐藏。
    public void ToggleChallengeDefeatedLeftTimeReward(bool flag)
    {
        // Shows or hides the time-reward notification, replaying its show tween only when it was
        // previously off.
        ToggleTween(flag, ref challengeDefeatedLeftTimeTweenHighLightFlag, "ChallengeDefeatedLeftTimeReward");
    }

    //用来切换击退信息的显示和隐藏。
    public void ToggleChallengeDefeatedLeftTimeWarning(bool flag)
    {
        if (flag)
        {
            // Play is called only while the sound is stopped, so the per-frame calls from Update
            // do not restart the looping sound.
            if (!challengeDefeatedLeftTimeWarningSound.isPlaying)
            {
                challengeDefeatedLeftTimeWarningSound.Play();
            }
        }
        else
        {
            if (challengeDefeatedLeftTimeWarningSound.isPlaying)
            {
                challengeDefeatedLeftTimeWarningSound.Stop();
            }
        }
        ToggleTween(flag, ref challengeDefeatedLeftTimeWarningHighLightFlag, "ChallengeDefeatedLeftTimeWarning");
    }

    private void ToggleTween(bool flag, ref bool oldFlag, string tweenName)
    {
        if (flag)
        {
            if (!oldFlag)
            {
                UITween.ShowTween(tweenName);
            }
        }
        else
        {
            UITween.SetTweenHide(tweenName);
        }
        oldFlag = flag;
    }

    public void BegineShowChallengeDefeatedLeftTimeAward()
    {
        // Second step of the chain: swaps the defeat banner for the time-reward tween, then
        // schedules the next step.
        UITween.HideTween("DefeatedCurrentChallenger");
        ToggleChallengeDefeatedLeftTimeReward(true);
        DOVirtual.DelayedCall(challengeTimeLefeRewardDuration, BeginShowNextChallengeNotification);
    }

    public void BeginShowNextChallengeNotification()
    {
        ToggleChallengeDefeatedLeftTimeReward(false);
        ToggleChallengeDefeatedLeftTimeWarning(false);
        // Once the challenger index reaches the number of entries in dataList1, every challenger
        // is beaten and the run ends with GameOver(true).
        if (gameControlCenter.npcFactory.currentChallengeNpcIndex >= gameControlCenter.levelData.dataList1.Count)
        {
            gameControlCenter.GameOver(true);
        }
        else
        {
            UITween.ShowTween("NextChallengeComing");
            DOVirtual.DelayedCall(challengeDefeatedComingDuration, () =>
            {
                UITween.HideTween("NextChallengeComing");
            });
        }
    }

    public void InitTweenNotifications()
    {
        // Passing false also resets both tween flags and stops the warning sound, so the next true
        // replays the show tweens.
        ToggleChallengeDefeatedLeftTimeReward(false);
        ToggleChallengeDefeatedLeftTimeWarning(false);
        UITween.SetTweenHide("NextChallengeComing");
        UITween.SetTweenHide("DefeatedCurrentChallenger");
    }
    #endregion
}
