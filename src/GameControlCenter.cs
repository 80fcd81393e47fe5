/*
 * Runs one race scene. Awake picks the level data, road direction and reward multiplier from the
 * current game mode. Start spawns the player car, places distance markers and calls GetReady. The
 * race then moves between Ready, Runing, Pause and Over, with TimeManager.scale set to 0 while
 * frozen and 1 while running. Every button list feeds the OnButtonClick dispatcher. GameOver
 * schedules the over menu through tweens tagged "ShowOver", which SaveMeSuccessAction kills to
 * revive the player.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

using ExtensityMethodLibrary;

using GameDataEditor;

using EE = milaTor.EnginEvent;

using milaTor.Widget;

public class GameControlCenter : MonoBehaviour
{
    #region Inspect

	[SerializeField]
	GDEGameModeDataKeys _currentGameMode;
    
    /// <summary>
    /// The inspector value wins unless it is None, in which case the mode is read
    /// lazily from DataConfigure and cached.
    /// </summary>
    public GDEGameModeDataKeys currentGameMode{
        get{
            if(_currentGameMode == GDEGameModeDataKeys.None){
                if(dataConfigure == null){
                    dataConfigure = DataConfigure.Singleton();
                }
                // Once cached, the mode is not re-read, so a later change in DataConfigure is not
                // seen unless the field is reset to None.
                _currentGameMode = dataConfigure.currentGameMode;
            }
            return _currentGameMode;
        }
    }
    
    /// <summary>
    /// Unlike currentGameMode, this is not cached and asks DataConfigure on every read.
    /// </summary>
    public bool InLevelMode{
        get{
            if(dataConfigure == null){
                dataConfigure = DataConfigure.Singleton();
            }
            return dataConfigure.InLevelMode;
        }
    }
    
    /// <summary>
    /// Set in Awake from the level's one-way flag or the user's current mode. Submit and high-score
    /// widgets receive it as a one-way flag.
    /// </summary>
    public RoadType currentRoadType;
    
    /// <summary>
    /// Starting at Pause makes the first GetReady hide the pause menu.
    /// </summary>
    public GameState currentGameState = GameState.Pause;
    
    public float playMusicDelay = 1;
    
    public DataConfigure dataConfigure;

    public BGMStayCtrl bGMStayCtrl;

    public NpcFactory npcFactory;

    public Camera UICamera;

    public Racer playerCar;

    public RacerCameraControl racerCamera;
    
    public RoadControlCenter roadControlCenter;

    public SavemePanel savemePanel;

	public OverMenu gameOverMenu;
    
    public PauseMenu gamePasumenu;

    public PlayingMenu gamePlaymenu;

    public int resultScore;
    public float resultDistance;
    /// <summary>
    /// -1 means no new record. GameOver resets it, and EndSubmit sets it to the submitted record
    /// index.
    /// </summary>
    public int resultHighScoreIndex = -1;
    
    public Button boostButton;
    
    /// <summary>
    /// In Normal and Track modes this is the level's multiReward, otherwise 1. Above 1 it appears
    /// as a " x N" suffix on the over menu's coin value.
    /// </summary>
    public int multiTaskReward;

    public GDELevelData levelData;
    
    /// <summary>
    /// Clamps the index into dataList2, e.g. with three entries index 5 reads entry 2 and -1 reads
    /// entry 0. It needs levelData and a non-empty dataList2.
    /// </summary>
    public float GetChallengePerformencePercent(int index){
        return levelData.dataList2[Mathf.Clamp(index, 0, levelData.dataList2.Count - 1)];
    }
    
    /// <summary>
    /// Decides whether EndSubmit opens the high-score widget or just pops the submit widget.
    /// </summary>
    public bool autoShowHighScoreAfterSubmit = true;

    public List<Button> pauseGameButtons = new List<Button>();
    
    /// <summary>
    /// Made non-interactable by GetReady and interactable again by ResumeGame.
    /// </summary>
    public List<Button> conflictButtonInReadyState = new List<Button>();
    public List<Button> resumeGameButtons = new List<Button>();
    public List<Button> changeCameraViewButtons = new List<Button>();
    public List<Button> carHeadLightButtons = new List<Button>();
    public List<Button> carHornButtons = new List<Button>();
    public List<Button> garageButtons = new List<Button>();
    public List<Button> restartButtons = new List<Button>();
    public List<Button> mainMenuButtons = new List<Button>();
    public List<Button> nextLevelButtons = new List<Button>();
    public List<Button> levelSelectButtons = new List<Button>();
    public List<Button> submitButtons = new List<Button>();

    #endregion

    #region Out

    /// <summary>
    /// Assigned in Awake, so Singleton() returns null before then, and the last Awake to run wins.
    /// </summary>
    static GameControlCenter _gameControlCenter;

    #endregion	

    #region Function

    public static GameControlCenter Singleton()
    {
        return _gameControlCenter;
    }
    
    /// <summary>
    /// Whole seconds since the Unix epoch in UTC, truncated to int. For example, 90.7 elapsed
    /// seconds gives 90. Used as the PlayerPrefs timestamp for the endless-mode ad throttle.
    /// </summary>
    public int TotalSecondFormTimeStart(){
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        int numberOfSeconds = (int)((DateTime.UtcNow - start).TotalSeconds);
        return numberOfSeconds;
    }
    
    void Awake(){
        _gameControlCenter = this;
        if(this.dataConfigure == null){
                this.dataConfigure = DataConfigure.Singleton();
            }
            // Normal and Track modes race a level and take road direction and reward multiplier
            // from it. Every other mode leaves levelData null, so code that reads levelData must
            // only run in level modes.
            if(this.currentGameMode == GDEGameModeDataKeys.NormalMode || this.currentGameMode == GDEGameModeDataKeys.TrackMode){
            this.levelData = Main.Sington().GetNowLevelData(false);
            this.multiTaskReward = this.levelData.multiReward;
            currentRoadType = levelData.oneWayFlag ? RoadType.Unidirection : RoadType.Bidirection;

            gameOverMenu.taskResultDetail.itemCoinValueChanger.trailStr = this.multiTaskReward > 1 ? (" x " + this.multiTaskReward) : string.Empty;
        }
        else{
            this.levelData = null;
            currentRoadType = Main.Sington().GetUserData().nowMode.inOneWayFlag ? RoadType.Unidirection : RoadType.Bidirection;
            
            this.multiTaskReward = 1;
            gameOverMenu.taskResultDetail.itemCoinValueChanger.trailStr = string.Empty;
        }
    }
    
    /// <summary>
    /// Seconds, compared with the difference of two epoch-second values.
    /// </summary>
    public float endLessInterstitalAdMinInterval = 90;
    public string lastEndLessInterstitalAdPrefKey = "lastEndLessInterstitalAd";
	
    /// <summary>
    /// Track mode shows an ad from level 4 up, and Normal and Challenge modes show one on every
    /// call. Endless mode shows one only when more than the interval has passed: stored 1000, now
    /// 1091 shows; now 1090 does not. With no stored key the default 0 lets the first endless ad
    /// through. Casual mode never shows one.
    /// </summary>
    public void ShowInterstitialAds() {
        if(
            (
                currentGameMode == GDEGameModeDataKeys.TrackMode
                && Main.Sington().nowModeLevel >= 4
            ) 
            || currentGameMode == GDEGameModeDataKeys.NormalMode 
            || currentGameMode == GDEGameModeDataKeys.ChallengeMode
            || (
                currentGameMode == GDEGameModeDataKeys.EndLessMode
                && TotalSecondFormTimeStart() - PlayerPrefs.GetInt(lastEndLessInterstitalAdPrefKey, 0) > endLessInterstitalAdMinInterval
            )
        ){
            // Only endless mode records the timestamp, so ads in other modes do not reset its
            // throttle.
            if(currentGameMode == GDEGameModeDataKeys.EndLessMode){
                PlayerPrefs.SetInt(lastEndLessInterstitalAdPrefKey, TotalSecondFormTimeStart());
            }
            ZallalinSDK.Instance().ShowInterstitialAds(ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds);
        }
    }
    
    void Start()
    {
        // Listeners are added here once. Calling it again would register each handler twice.
        AddClickEvent();

	    savemePanel.gameObject.SetActive(false);

        if(roadControlCenter == null){
            roadControlCenter = RoadControlCenter.Singleton();
        }
    
        roadControlCenter.Init();
        
        // npcFactory must be resolved before InitRacingRacer, which reads its shadow offset.
        if(npcFactory == null){
            npcFactory = NpcFactory.Singleton();
        }

        InitRacingRacer();

        if(this.currentGameMode == GDEGameModeDataKeys.NormalMode || this.currentGameMode == GDEGameModeDataKeys.ChallengeMode){
            // Markers are offset by half the car's length. With a length of 4 and dataList1 of
            // [500, 1000], one middle point goes to 502 and the finish to 1002; the last entry is
            // always the finish.
            PropertyAccessor startPointPa = ((GameObject)(Instantiate(Resources.Load("Prefabs/Roads/StartPoint")))).GetComponent<PropertyAccessor>();
            startPointPa.ZPosition = playerCar.length * 0.5f;

            PropertyAccessor finishPointPa = ((GameObject)(Instantiate(Resources.Load("Prefabs/Roads/FinishPoint")))).GetComponent<PropertyAccessor>();
            if(this.currentGameMode == GDEGameModeDataKeys.NormalMode){
                for(int i = 0; i < levelData.dataList1.Count; i++){
                    if(i != levelData.dataList1.Count - 1){
                        PropertyAccessor middlePointPa = ((GameObject)(Instantiate(Resources.Load("Prefabs/Roads/MiddlePoint"))))
                            .GetComponent<PropertyAccessor>();
                        middlePointPa.ZPosition = playerCar.length * 0.5f + levelData.dataList1[i];

                    }
                }
                finishPointPa.ZPosition = playerCar.length * 0.5f + levelData.dataList1[levelData.dataList1.Count - 1];

				// One pending-bonus flag per dataList2 entry. Update indexes dataList1 with the
				// same index, so dataList2 must not be longer than dataList1.
				for(int i = 0; i < levelData.dataList2.Count; i++){
					middlePointAddTimeFlag.Add(true);
				}

            }
            else{
                // Challenge mode has no middle points; its finish sits at a fixed target distance.
                finishPointPa.ZPosition = playerCar.length * 0.5f + ConstDataConfigure.TimeAttackTargetDistance;
                
            }
        }
        else{
            
        }

		gamePlaymenu.Init();
		gamePlaymenu.ToggleRacerInfo(false);
		
		bGMStayCtrl.MusicName = TrafficRacerAudioControlKeys.bgMusicRaceingScene(currentGameMode);

	    // GetReady freezes time and music until the race is resumed. The NPC factory is
	    // initialized only after that.
	    GetReady();
        npcFactory.Init();
        
        // Each race start adds one to the TotalStartEngine progress, which is then saved and
        // checked for newly earned achievements.
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine, 1f, false, false);
        MissionSystem.SaveAndCheckNewAchivenemt();
        
        // The mode's entry count is incremented and logged with the mode key, plus the level key
        // when in level mode.
        Main.Sington().GetUserData().nowMode.enterCount++;
        AnalyticsEvent.LogEvent(new string[]{
            Main.Sington().GetUserData().nowMode.Key,
            " Enter Count: " + Main.Sington().GetUserData().nowMode.enterCount,
            InLevelMode ? ("In " + levelData.Key) : string.Empty
        });
    }

	/// <summary>
	/// Builds the user's current car at the given Z position. The camera override is always
	/// applied, but the camera is only re-initialized when initCamera is true; the revive path
	/// passes false to keep the camera's current state.
	/// </summary>
	Racer InitRacingRacer(bool initCamera = true, float initPosiiton = 0){
		
		playerCar = ConstDataConfigure.InitRacingRacer(playerCar, Main.Sington().GetUserData().nowcar, initPosiiton);
		
		racerCamera.SetCameraOverride(playerCar.cameraOverride);
		if(initCamera){
			racerCamera.Init();
		}
		playerCar.SetShadowPosition(npcFactory.shadowOffsetFlag.x, npcFactory.shadowOffsetFlag.z);
		return playerCar;
	}
    
    void Update(){
        if(this.currentGameMode == GDEGameModeDataKeys.NormalMode){
			// Only the first pending checkpoint is examined each frame because of the break, so
			// bonuses are paid in order and at most one per frame. For example, flags [true, true]
			// with the car past dataList1[0] pays dataList2[0] and clears flag 0; the next frame
			// checks flag 1. The comparison uses the raw distance, without the half-length marker
			// offset.
			for(int i = 0; i < middlePointAddTimeFlag.Count; i++){
				if(middlePointAddTimeFlag[i]){
					if(playerCar.ZPosition > levelData.dataList1[i]){
						middlePointAddTimeFlag[i] = false;
						
                        gamePlaymenu.drivingTimeLeft += levelData.dataList2[i];
                        GetRewardAnim.PlayRewardAnim((int)levelData.dataList2[i], 
                            gamePlaymenu.timeRewardText, gamePlaymenu.timeRewardAnim);
					}
					break;
				}
			}
            

            // Once GameOver sets the state to Over, this check stops firing.
            if(this.currentGameState != GameState.Over && playerCar.ZPosition > levelData.dataList1[levelData.dataList1.Count - 1]){
                GameOver(true);
            }

        }
        
        // The boost button is offered only while running, near top speed, and before boost has
        // been triggered.
        if (this.currentGameState == GameState.Runing)
        {
			ToggleBoostButton(playerCar.inCloseTopSpeedState && !playerCar.hasTriggerBoost);
        }
        else
        {
			ToggleBoostButton(false);
        }
    }

    public void SetCamerasPosition(float positionValue){        
		racerCamera.SetCamerasPosition(positionValue);
    }

    public void ChangeCameraView(){
        if (this.currentGameState == GameState.Runing)
        {
            this.racerCamera.NextCameraView();
        }
    }
    
    /// <summary>
    /// Used both at race start and for resume buttons, so unpausing always goes through the ready
    /// sequence. The traffic light starts 0.2 seconds later.
    /// </summary>
    public void GetReady()
    {
        TimeManager.scale = 0f;
        
        Main.PauseMusic();
        if (this.currentGameState == GameState.Pause)
        {
            gamePasumenu.Hide();
        }
        this.currentGameState = GameState.Ready;

        UnlockTypePanel.ToggleButtonInteractable(conflictButtonInReadyState, false);
        
        DOVirtual.DelayedCall(0.2f, () => {
            this.gamePlaymenu.InitTrafficeLight();
        });
    }
    
    public void PauseGame()
    {
        // Pausing is ignored in the Ready and Over states.
        if (this.currentGameState == GameState.Runing)
        {
            gamePlaymenu.Hide();
            gamePasumenu.Show();

            TimeManager.scale = 0f;
            
            this.currentGameState = GameState.Pause;
        }
    }

    public void CheckMoreGamesPause(){
        if(currentGameState == GameState.Runing){
            PauseGame();
        }
    }
    
    /// <summary>
    /// Sets Runing from any state without checking the current one, and re-enables the buttons that
    /// GetReady disabled.
    /// </summary>
    public void ResumeGame()
    {        
        gamePlaymenu.Show();

        TimeManager.scale = 1f;

        this.currentGameState = GameState.Runing;
        
        UnlockTypePanel.ToggleButtonInteractable(conflictButtonInReadyState, true);

        Main.ResumeMusic();
    }
    
    public void GameOver(bool winFlag = false, bool showDeathCamera = false)
    {
        // Casual mode never ends through this method.
        if(currentGameMode == GDEGameModeDataKeys.CasualMode){
            return;
            
        }
        // Normally runs once per race. A Normal-mode win may still run after the state is Over, as
        // long as the over menu is not yet showing; the Kill cancels the loss sequence already
        // scheduled.
        if(this.currentGameState != GameState.Over || (winFlag && currentGameMode == GDEGameModeDataKeys.NormalMode && !gameOverMenu.inShowing)){
            DOTween.Kill("ShowOver", false);
            gamePlaymenu.Hide();
                
            gameOverMenu.winFlag = winFlag;

            resultScore = (int)gamePlaymenu.totalScore;
            resultDistance = gamePlaymenu.playerCar.ZPosition;
            resultHighScoreIndex = -1;

			this.currentGameState = GameState.Over;
			
            // The menu check comes after 2 seconds, plus the death camera's duration when it is
            // used. Otherwise the car's speed is eased to 0.1 over 1.5 seconds, with
            // SetUpdate(true) so the tween is not frozen by Unity's time scale.
            float delayShowTime = 2;

            if(showDeathCamera && racerCamera.useDeathCamera){
                delayShowTime += racerCamera.daathCameraDuration;
            }
            else{
                DOTween.To( ()=> playerCar.ZVelocity, x=> playerCar.ZVelocity = x, 0.1f, delayShowTime - 0.5f)
                    .SetUpdate(true)
                    .SetId("ShowOver");
            }

            // Tagged "ShowOver" so SaveMeSuccessAction or a later GameOver can cancel it.
            DOVirtual.DelayedCall(delayShowTime, () => CheckSaveMe(gameOverMenu.Show)).SetId("ShowOver");
        } 
    }

    /// <summary>
    /// Losses outside Challenge mode first offer the save-me panel, passing the revive callback and
    /// the menu action as fallback. Wins and Challenge mode go straight to the menu.
    /// </summary>
    public void CheckSaveMe(Action showOverMentAction){
        if(!gameOverMenu.winFlag && currentGameMode != GDEGameModeDataKeys.ChallengeMode){
            savemePanel.Show(SaveMeSuccessAction, showOverMentAction);
        }
        else{
            showOverMentAction();            
        }
    }

    /// <summary>
    /// Cancels any pending over tweens before reviving.
    /// </summary>
    public void SaveMeSuccessAction(){
        DOTween.Kill("ShowOver", false);
        // Non-level modes rebuild the car at the same Z position. The camera is detached first so
        // destroying the car's GameObject does not take it along.
        if(!dataConfigure.InLevelMode){
            racerCamera.SetCameraParent(null);
            
            float zPosition = playerCar.ZPosition;
            Destroy(playerCar.gameObject);
            playerCar = null;
            
            gamePlaymenu.playerCar = InitRacingRacer(false, zPosition);
        }else{
            // Level modes keep the car and grant extra time instead: driving time in Normal mode,
            // NPC challenge time in Track mode.
            if(this.currentGameMode == GDEGameModeDataKeys.NormalMode){
                gamePlaymenu.drivingTimeLeft += Main.Sington().GetUserData().normalModeAddTime;
            }
            else if(this.currentGameMode == GDEGameModeDataKeys.TrackMode){
                npcFactory.challengeLeftTime += Main.Sington().GetUserData().trackModeAddTime;
            }
        }
		racerCamera.ResetToNormalCamera();
		// The death camera switched the follow camera off; the rebuilt car needs it back.
		racerCamera.enabled = true;
		// Reviving re-enters Ready, so the race restarts through the traffic light.
		GetReady();
    }

    public void TryAgain()
    {
        dataConfigure.ReloadScene();
    }

    public void OnGarage(){
        dataConfigure.LoadGarageScene();
    }

    /// <summary>
    /// The static Garage fields are set before loading so the garage scene opens the requested
    /// widget.
    /// </summary>
    public void OnGarageInitWidget(WidgetName targetWidget){
        Garage.initWidgets = true;
        Garage.initWidgetType = targetWidget;
        
        OnGarage();
    }

	public void OnLevelSelect(){
        // The level counter is advanced before leaving for level select.
        Main.Sington().nowModeLevel++;
	    OnGarageInitWidget(WidgetName.LevelSelectPanel);
	}

	public void OnSceneSelect(){
        OnGarageInitWidget(WidgetName.ScenePanel);
	}

    public void OnModeSelect(){
        OnGarageInitWidget(WidgetName.ModesSelectPanel);
    }
    
	/// <summary>
	/// Advances the level and reloads the scene when a next level exists; otherwise wraps to level
	/// 1 and returns to the cover scene.
	/// </summary>
	public void NextLevel(){
		if(!Main.Sington().GetNextLevelData().IsNullOrEmpty()){
			Main.Sington().nowModeLevel++;
            TryAgain();
		}
		else{
			Main.Sington().nowModeLevel = 1;
            dataConfigure.LoadCoverScene();
		}
	}

	public void LoopHorn(){
		Main.PlaySound("LowSpeedHorn");
	}

	public void StopHorn(){
		Main.StopSound("LowSpeedHorn");
	}
    
    public void TurnOnBoost(){
        playerCar.hasTriggerBoost = true;
        ToggleBoostButton(false);
    }

    /// <summary>
    /// Update calls this every frame. Without a boost button, a request to show it triggers boost
    /// at once. With a button, it acts only when the active state changes, so the show tween plays
    /// once per appearance.
    /// </summary>
    public void ToggleBoostButton(bool active){
        if(boostButton == null && active){
            TurnOnBoost();
        }
        else if(boostButton != null && boostButton.gameObject.activeSelf != active){
            UnlockTypePanel.ToggleOjectActive(boostButton, active);
            if(active){
                boostButton.GetComponent<UITween>().Show();
            }
        }
    }

    public void TogglePauseGameButton(bool active){        
        UnlockTypePanel.ToggleOjectActive(pauseGameButtons, active);
    }
    
    public void ToggleSumbitButtons(bool active){
        UnlockTypePanel.ToggleOjectActive(submitButtons, active);
    }
    
	/// <summary>
	/// Sends the result score, distance and one-way flag, with EndSubmit and CancelSubmit as the
	/// completion callbacks.
	/// </summary>
	public void OnSubmit(){
        dataConfigure.PushSubmitWidget(this.currentGameMode, 
            currentRoadType == RoadType.Unidirection, 
            this.resultScore, 
            this.resultDistance,
            this.EndSubmit, 
            this.CancelSubmit);
    }
    
    public void EndSubmit(int newRecordIndex){
        resultHighScoreIndex = newRecordIndex;
        
        // Hiding the submit buttons keeps the same result from being submitted twice.
        ToggleSumbitButtons(false);
        
        if(autoShowHighScoreAfterSubmit){
            ShowHighScore();
            
        }else{
            dataConfigure.PopWidget();            
            
        }
    }
    
    public void CancelSubmit(){
        Debug.Log("User Cancel Submit High Score --> Time " + Time.time);
        dataConfigure.PopWidget();
    }
    
    public void ShowHighScore(){
        // Uses resultHighScoreIndex, which stays -1 if nothing was submitted this race.
        dataConfigure.PushHighScoreWidget(Main.Sington().GetUserData().nowMode, 
            currentRoadType == RoadType.Unidirection,
            resultHighScoreIndex);
    }
    
    #region button event
	public void OnButtonClick(Button evt){
        if(evt == null){
            return;
        }
        
        // The first list containing the button wins, so a button in several lists only runs the
        // earliest branch.
        if(TriggerClickEvent(pauseGameButtons, evt)){
            PauseGame();

        }else if(TriggerClickEvent(resumeGameButtons, evt)){
            GetReady();
            
        }else if(TriggerClickEvent(changeCameraViewButtons, evt)){
            ChangeCameraView();

        }else if(TriggerClickEvent(carHeadLightButtons, evt)){
            gamePlaymenu.NextRacerLampState();

        }else if(TriggerClickEvent(carHornButtons, evt)){
            LoopHorn();

        }else if(TriggerClickEvent(garageButtons, evt)){
            OnGarage();

		}else if(TriggerClickEvent(restartButtons, evt)){
			TryAgain();

		}else if(TriggerClickEvent(mainMenuButtons, evt)){
            dataConfigure.LoadCoverScene();
            
        }else if(TriggerClickEvent(nextLevelButtons, evt)){
            NextLevel();
            
        }else if(TriggerClickEvent(levelSelectButtons, evt)){
            OnLevelSelect();            
        
		}else if(TriggerClickEvent(submitButtons, evt)){
            OnSubmit();
		}
	}
	
    /// <summary>
    /// Linear search by reference. Returns false for a null button or an empty list.
    /// </summary>
    public bool TriggerClickEvent(List<Button> buttons, Button evt){
        if(evt == null){
            return false;
        }
        
        for(int i = 0; i < buttons.Count; i++){
            if(buttons[i] == evt){
                return true;
            }
        }
        return false;
    }
    
	public void AddClickEvent(){
        // Boost is wired directly to TurnOnBoost; every other list goes through the dispatcher.
        AddClickEvent(boostButton, TurnOnBoost);
	    AddClickEvent(pauseGameButtons, OnButtonClick);
	    AddClickEvent(resumeGameButtons, OnButtonClick);
	    AddClickEvent(changeCameraViewButtons, OnButtonClick);
	    AddClickEvent(carHeadLightButtons, OnButtonClick);
	    AddClickEvent(carHornButtons, OnButtonClick);
	    AddClickEvent(garageButtons, OnButtonClick);
        AddClickEvent(restartButtons, OnButtonClick);
        AddClickEvent(mainMenuButtons, OnButtonClick);
        AddClickEvent(nextLevelButtons, OnButtonClick);
        AddClickEvent(levelSelectButtons, OnButtonClick);
        AddClickEvent(submitButtons, OnButtonClick);
	}
	
    public static void AddClickEvent(List<Button> buttons, Action<Button> action, 
        bool checkEventCountFlag = true)
	{
        for(int i = 0; i < buttons.Count; i++){
            AddClickEvent(buttons[i], action, checkEventCountFlag);
        }
	}
	
	public static void AddClickEvent(Button evt, Action<Button> action, 
	    bool checkEventCountFlag = true)
	{
	    // The closure captures the button so the dispatcher can tell which one was clicked. A null
	    // action becomes a null callback and nothing is added.
	    AddClickEvent(evt,
	        action != null ? (() => action(evt)) : null,
	        checkEventCountFlag);
	}

	/// <summary>
	/// A null button or callback is skipped. AddListener adds a runtime listener, which
	/// GetPersistentEventCount does not count, so checking against 0 reports buttons that also have
	/// inspector-assigned listeners.
	/// </summary>
	public static void AddClickEvent(Button evt, UnityEngine.Events.UnityAction callback, 
	    bool checkEventCountFlag = true)
	{
		if(evt != null && callback != null){
			evt.onClick.AddListener(callback);
            
		    if(checkEventCountFlag){
			    CheckEventCount(evt, 0);
		    }
		}
	}

	/// <summary>
	/// Logs the button's hierarchy path with its actual and expected persistent listener counts.
	/// </summary>
	public static void CheckEventCount(Button evt, int count){
		if(evt != null && evt.onClick.GetPersistentEventCount() != count){
            Debug.LogError(evt.transform.GetPath() + " -> Click Event Count Error "
                + " -> now " + evt.onClick.GetPersistentEventCount()
                + " -> " + count,
                evt.gameObject);
        }
    }

	#endregion

    #region MoreGame handler
    
    /// <summary>
    /// Pauses the race whenever the more-games screen is shown. The manager is kept so OnDisable
    /// can remove the same listener.
    /// </summary>
    void OnEnable() {
        WelbeVel.MoreGames.MoreGamesManager.GetInstance().ShowEventHandler.AddListener(CheckMoreGamesPause);
		moreGamesManager = WelbeVel.MoreGames.MoreGamesManager.GetInstance();
    }
	
    void OnDisable() {
        if (moreGamesManager != null)
            moreGamesManager.ShowEventHandler.RemoveListener(CheckMoreGamesPause);
    }

	WelbeVel.MoreGames.MoreGamesManager moreGamesManager;

	#endregion

    #region Addtime RewardAnim

	/// <summary>
	/// Filled in Start for Normal mode only; true means that checkpoint's time bonus is still
	/// pending.
	/// </summary>
	List<bool> middlePointAddTimeFlag = new List<bool>();

    #endregion
    
    #endregion
}
