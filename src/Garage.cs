/*
 * Runs the garage screen: it loads every car data record, lines the racer models up in the same
 * order, shows only the selected one, and moves the camera and UI between an overview, a detail
 * view and three part lists (paint, wheel, engine). The shared state is currentState plus nowCar,
 * the index into both cars and racerList. Update counts down timers, rescales list cells and
 * watches the widget stack to switch between overview and detail. Scroller drag-ends and the
 * ChangeColor, ChangeWheel and ChangeEngine notifications write the chosen part into the current
 * car record. CheckCarSurface later rolls a locked choice back to the last unlocked one, and the
 * stat bars are built from a base value plus a per-level offset.
 */
using DG.Tweening;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using EnhancedUI.EnhancedScroller;
using System;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using EnhancedUI;

public class Garage : ZallalinComponent {
    /// <summary>
    /// A one-shot request that CheckInitWidget reads and clears. Because it is static, it keeps its
    /// value across garage instances, so other code can set it and initWidgetType before the garage
    /// starts.
    /// </summary>
    public static bool initWidgets = false;
    public static WidgetName initWidgetType = WidgetName.LevelSelectPanel;
    /// <summary>
    /// These two flags are passed to PushWidgets only for the LevelSelectPanel and ScenePanel
    /// cases. The ModesSelectPanel case pushes with fixed arguments.
    /// </summary>
    public bool lastActiveInInitWidget = true;
    public bool isPlayShowTweenInitWidget = true;
    /// <summary>
    /// Read only by TestCheckInitWidget, which lets the init-widget path be tried from the
    /// inspector context menu.
    /// </summary>
    public WidgetName testInitWidget = WidgetName.LevelSelectPanel;
    
    // The Camera
    public CameraTouchCtrl cameraControl;
    /// <summary>
    /// Sets the length of every camera and floor tween. It is also the delay before
    /// CameraState.TweenTo gives camera control back.
    /// </summary>
    public float cameraTweenDuration = 0.5f;
    
    // The Camera State List
    public List<CameraState> cameraStateList = new List<CameraState>();
	
    // The AutoRotation
    public AutoRotation autoRotationFloor;
	
    /// <summary>
    /// InWidgetState is true while a non-dialog widget covers the garage. hasDealBgItems marks a
    /// pending switch and is set and cleared within a single CheckHideWidgetUIs call.
    /// </summary>
    public bool InWidgetState = false;
    public bool hasDealBgItems = false;
    /// <summary>
    /// Used for the delayed Overview call and for bringing the top bar back after a widget switch.
    /// </summary>
    public float hideInWidgetDelay = .5f;
    public float hideInWidgetDelayLeft = .5f;
    public ToggleItem topbarToggleItem;
    public ToggleItem[] hideInWidgets;
    
    //.............................UI
    //........the Car Config
    //All the Cars
    public List<GDECarData> cars = new List<GDECarData>();
	
    //Now Car Number
    public	int nowCar;
    
    //........the Car Normal Widget
    //maxSpeed
    public float maxSpeedPropertyDisplayerFullValue;
    /// <summary>
    /// Each stat has a display group, a full value for InitFullValue and a scale for FillInfo. An
    /// empty array makes FillInfo skip that stat.
    /// </summary>
    public PropertyDisplayer[] maxSpeedPropertyDisplayer;
    public float maxSpeedShowValueScale = 1;
    
    //Acceleration
    public float accelerationPropertyDisplayerFullValue;
    public PropertyDisplayer[] accelerationPropertyDisplayer;
    /// <summary>
    /// Multiplies both the current and the max value. With 10, a raw value of 3.5 is shown as 35.
    /// </summary>
    public float accelerationPropertyValueScale = 10;
    
    //handler
    public float handlerPropertyDisplayerFullValue;
    public PropertyDisplayer[] handlerPropertyDisplayer;
    public float handlerPropertyValueScale = 5;
    
    //brake
    public float brakePropertyDisplayerFullValue;
    public PropertyDisplayer[] brakePropertyDisplayer;
    public float brakePropertyValueScale = 1;
    
    //Frame
    public float framePropertyDisplayerFullValue;
    public PropertyDisplayer[] framePropertyDisplayer;
    public float framePropertyValueScale = 1;
	
    //Upgrade
    public float upgradePropertyDisplayerFullValue;
    public PropertyDisplayer[] upgradePropertyDisplayer;
    
    //hide widget
    public ToggleItem[] hideInDetailStateUI;
    public ToggleItem[] hideInCustomStateUI;
    
    //car control
    public BuyCarControl CarControl;
    //paint control
    public PaintItemControl paintItemControl;
    //wheel control
    public WheelItemControl wheelControl;
    //engine control
    public EngineItemControl engineControl;
    
    /// <summary>
    /// An empty name means changing car plays no sound, because BuyCarDragEnd checks for it first.
    /// </summary>
    public string changeCarSoundEffect = string.Empty;
    public string changePaintSoundEffect = "Paint";
    public string changeWheelSoundEffect = "WheelUpdate";
    public string changeEngineSoundEffect = "EngineUpdate";
    
    
    /// <summary>
    /// When true, every return to Overview reverts locked parts and refits the model, with or
    /// without the part sounds chosen by playSoundEffectInOveviewCheck.
    /// </summary>
    public bool checkCarItemLockStateWhenExitCustom = true;
    public bool playSoundEffectInOveviewCheck = true;
    public bool playSoundEffectInPlayCheck = true;
    
    /// <summary>
    /// Does nothing unless initWidgets is set, and clears the flag first so the push happens once.
    /// ModesSelectPanel is pushed alone. LevelSelectPanel and ScenePanel are pushed with
    /// ModesSelectPanel beneath them. Any other type only clears the flag.
    /// </summary>
    public void CheckInitWidget() {
        if(initWidgets) {
            initWidgets = false;
            if(initWidgetType == WidgetName.ModesSelectPanel) {
                wSingleton<WidgetManager>.Instance.Push(WidgetName.ModesSelectPanel, true, true, false, false);
            } else if(initWidgetType == WidgetName.LevelSelectPanel)
            {
                wSingleton<WidgetManager>.Instance.PushWidgets(lastActiveInInitWidget, isPlayShowTweenInitWidget, WidgetName.ModesSelectPanel, WidgetName.LevelSelectPanel);
            } else if(initWidgetType == WidgetName.ScenePanel)
            {
                wSingleton<WidgetManager>.Instance.PushWidgets(lastActiveInInitWidget, isPlayShowTweenInitWidget, WidgetName.ModesSelectPanel, WidgetName.ScenePanel);
            }
        }
    }
    
    [ContextMenu("TestCheckInitWidget")]
    public void TestCheckInitWidget() {
        initWidgets = true;
        initWidgetType = testInitWidget;
        CheckInitWidget();
    }
    
    /// <summary>
    /// Called every frame from Update. Widget state ends when the stack is empty or holds only the
    /// SettingPanel. It begins when a widget is on top that is not a dialog. So a dialog over the
    /// bare garage does not count as entering widget state.
    /// </summary>
    public void CheckHideWidgetUIs() {
        if(InWidgetState) {
            if(!hasDealBgItems) {
                if(wSingleton<WidgetManager>.Instance.nowStackSize == 0 
                   || (wSingleton<WidgetManager>.Instance.nowStackSize == 1 && wSingleton<WidgetManager>.Instance.CheckTopWidget(WidgetName.SettingPanel))) {
                    InWidgetState = false;
                    hasDealBgItems = true;
                }
            }
        }
        else
        {
            if(!hasDealBgItems 
               && wSingleton<WidgetManager>.Instance.nowStackSize > 0 
               && !wSingleton<WidgetManager>.Instance.GetTopWidget().IsDialogWidget) {
                InWidgetState = true;
                hasDealBgItems = true;
            }   
        }
        // Runs only on the frame a switch was detected, then resets the flag so the next frame
        // looks at the stack again.
        if(hasDealBgItems) {
            hasDealBgItems = false;
            // Kills any delayed calls with the "SetTopBar" id that are still waiting. This stops a
            // queued Overview or top-bar restore from an earlier switch firing after this one.
            DOTween.Kill("SetTopBar");
            if(InWidgetState) {
                // Entering a widget goes to Detail at once. Leaving waits hideInWidgetDelay before
                // Overview, under the same id so a quick re-entry cancels it.
                Detail();
            }
            else
            {
                DOVirtual.DelayedCall(hideInWidgetDelay, ()=>
                        {
                        Overview();
                        }
                ).SetId("SetTopBar");
            }
            // Turns the top bar off now and on again after hideInWidgetDelay. The hideInWidgets
            // items are shown only outside widget state.
            ToggleItem.ToggleItemState(this.topbarToggleItem, false, false);
            DOVirtual.DelayedCall(hideInWidgetDelay, ()=>{
                    ToggleItem.ToggleItemState(this.topbarToggleItem, true, false);
                    }
            ).SetId("SetTopBar");
            ToggleItem.Toggle(hideInWidgets, !InWidgetState, false);
        }
    }
    
    /// <summary>
    /// Awake loads cars before Start runs, because Start sorts racerList by each racer's position
    /// in this list. nowCar comes from the car key saved in the user data.
    /// </summary>
    public void Awake() {
        cars = GDEDataExtensions.GetDataList<GDECarData>();
        dataConfigure = DataConfigure.Singleton();
        nowCar = cars.GetElementIndex(Main.Sington().GetUserData().nowcar);
    }
    
    /// <summary>
    /// nowCar must be a valid index. Both cars and racerList are read with it.
    /// </summary>
    public GDECarData GetNowCar() {
        return cars[nowCar];
    }
    
    /// <summary>
    /// These four properties forward to the part controls. Start subscribes the drag-end handlers
    /// through them.
    /// </summary>
    public EnhancedScroller buyCarScroller { 
	get {
		return CarControl.scroller;
	} 
    }
    
    public EnhancedScroller paintScroller { 
	get {
		return paintItemControl.scroller;
	} 
    }
    
    public EnhancedScroller wheelScroller { 
	get {
		return wheelControl.scroller;
	} 
    }
    
    public EnhancedScroller engineScroller { 
	get {
	    return engineControl.scroller;
	} 
    }
    
    //racers
    public List<Racer> racerList;
    public LockedItem racerLock;
    
    /// <summary>
    /// Valid only after Start has sorted racerList so that racerList[i] belongs to cars[i].
    /// </summary>
    public Racer nowRacer {
	get {
	    return racerList[nowCar];
	}
    }
    
    public bool hideShadow = false;
    public CarItemDetail[] detailInfo;
    public float customItemTweeningDuration = 0.5f;
    public float customItemTweeningTimeLeft = 0.0f;
    public Transform customListItemIngorePivot;
    public Transform customListItemShowPivot;
    public string bodyColorButtonTweenName = "ColorButton";
    public string bodyColorListTweenName = "ColorList";
    public string wheelButtonTweenName = "WheelButton";
    public string wheelListTweenName = "WheelList";
    public string engineButtonTweenName = "EngineButton";
    public string engineListTweenName = "EngineList";
    public float listScaleSpeed = 1;
    public float doubleClickMaxInterval = 0.5f;
    public float nextClickTimeLeft = 0.0f;
    
    /// <summary>
    /// The first press opens a window of doubleClickMaxInterval seconds, which Update counts down
    /// in unscaled time. A second press while time is left fires the double click and closes the
    /// window. With 0.5, a second press 0.3 s later finds 0.2 left and counts as a double click. A
    /// third press starts a new window.
    /// </summary>
    public void AreaClickDown() {
        if(nextClickTimeLeft > 0) {
            nextClickTimeLeft = 0;
            OnDoubleClickEvent();
        } else {
            nextClickTimeLeft = doubleClickMaxInterval;
        }
    }
    
    /// <summary>
    /// Only switches between Overview and Detail. In a part-list state a double click does nothing.
    /// </summary>
    public void OnDoubleClickEvent() {
        if(currentState == GarageState.Overview) {
            Detail();
        } else if(currentState == GarageState.Detail) {
            Overview();
        }
    }
	
    void Start()
    {
        if(engineChangeAnimation)
        {
            // The engine change animation stays hidden until a change shows it. Every racer is
            // registered with it once here.
            engineChangeAnimation.gameObject.SetActive(false);
            
            for(int i = 0; i < racerList.Count; i ++)
            {
                engineChangeAnimation.AddVehicleTweenConpoment(racerList[i]);
            }
        }
        
        // Registers for notifications by name. The private handlers below with the same names take
        // the Notification argument.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeEngine");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
        InitFullValue();
        
        // A drag that comes to rest on a cell reports that cell's index to the matching handler.
        buyCarScroller.DragEndEvent += BuyCarDragEnd;
        paintScroller.DragEndEvent += PaintDragEnd;
        wheelScroller.DragEndEvent += WheelDragEnd;
        engineScroller.DragEndEvent += EngineDragEnd;
		
        //sort the racers
        racerList.Sort((Racer a, Racer b) => 
        {
               // Orders racers by where their RacerName sits in cars, so the list lines up with
               // the car records. The difference of the two indices gives the sign, e.g. 3 - 1 = 2
               // puts a after b.
               return cars.GetElementIndex(a.performance.RacerName) 
                - cars.GetElementIndex(b.performance.RacerName);
        }
        );
        // Puts each racer in showroom form. Sibling order follows the sort. Signals are set once
        // and then the manager is disabled. The car's locked parts are reverted before the data is
        // attached and RefitRacer applies it. Driving, skid wheels, physics and colliders are all
        // turned off.
        for(int i = 0; i < racerList.Count; i ++)
        {
            racerList[i].transform.SetSiblingIndex(i);
            var signalManager = racerList[i].GetComponent<VehicleSignalManager>();
            signalManager.Init();
            signalManager.SetHeadBeamState(1);
            signalManager.inBraking = true;
            signalManager.FreshVehilceSignalState();
            signalManager.enabled = false;
            CheckCarSurface(cars[i]);
            racerList[i].performance.carData = cars[i];
            racerList[i].RefitRacer();
            racerList[i].warningLishtState = true;
            racerList[i].ToggleWarningLights(false);
            racerList[i].enabled = false;
            for(int j = 0; j < racerList[i].skidWheels.Count; j ++)
            {
                racerList[i].skidWheels[j].enabled = false;
            }
            racerList[i].SetLampState(0);
            racerList[i].brakeLightFlag = true;
            racerList[i].Brake(false);
            if(hideShadow)
            {
                racerList[i].shadowSprite.gameObject.SetActive(false);
            }
            // Kinematic and without colliders, the display models stay where they are placed and
            // do not collide with each other.
            racerList[i].MyRigidbody.isKinematic = true;
            racerList[i].racerBoxCollider.enabled = false;
            racerList[i].racerBoxTrigger.enabled = false;
        }
        // Overview sets the camera, the UI and the page first. Then any requested widget stack is
        // pushed on top.
        Overview();
        CheckInitWidget();
        //show garage tips
        if(PlayerPrefs.GetInt("ShowGarageTip1", 0) < 1 && FirstPurchaseSingleton.instance.CheckButtonState())
        {
            // The tip is scheduled one second later only while its stored count is below 1 and the
            // first-purchase check passes.
            this.Invoke("ShowGarageTip1", 1);
        }
    }
    
    [ContextMenu("ShowGarageTip1")]
    public void ShowGarageTip1()
    {
        // Shown only when no dialog is on top. The count rises only when the tip is actually
        // created, so a tip blocked by a dialog is tried again on the next Start.
        if(wSingleton<WidgetManager>.Instance.nowStackSize == 0 
            || !wSingleton<WidgetManager>.Instance.GetTopWidget().IsDialogWidget)
        {
            Instantiate(Resources.Load("Garege_Tip1"));
            PlayerPrefs.SetInt("ShowGarageTip1", PlayerPrefs.GetInt("ShowGarageTip1", 0) + 1);
        }
    }
    void Update()
    {
        // Unscaled time keeps these timers running while Time.timeScale is 0. They go below zero,
        // and every check uses > 0.
        customItemTweeningTimeLeft -= Time.unscaledDeltaTime;
        nextClickTimeLeft -= Time.unscaledDeltaTime;
        FreshCustomListItemsScale();
        CheckHideWidgetUIs();
    }
    
    /// <summary>
    /// In Overview the cells resize four times faster. A listScaleSpeed of 1 becomes 4 units per
    /// second, so hidden lists settle quickly.
    /// </summary>
    public void FreshCustomListItemsScale() {
        float tempScaleSpeed = listScaleSpeed;
        if(currentState == GarageState.Overview) {
            tempScaleSpeed *= 4;
        }
        FreshCustomListItemsScale(tempScaleSpeed, paintScroller.activeCellViews);
        FreshCustomListItemsScale(tempScaleSpeed, wheelScroller.activeCellViews);
        FreshCustomListItemsScale(tempScaleSpeed, engineScroller.activeCellViews);
    }
    
    /// <summary>
    /// Cells left of the ignore pivot are left as they are. Cells between the two pivots shrink
    /// toward zero, and cells right of the show pivot grow toward one. This step uses scaled
    /// Time.deltaTime. At speed 4 and 0.02 s the scale moves 0.08 per frame.
    /// </summary>
    private void FreshCustomListItemsScale(float tempScaleSpeed, SmallList<EnhancedScrollerCellView> itemList) {
        for(int i =0; i < itemList.Count; i ++) {
            if(itemList[i].transform.position.x < customListItemIngorePivot.position.x) {
                continue;
            }
            if(itemList[i].transform.position.x < customListItemShowPivot.position.x) {
                itemList[i].transform.localScale = Vector3.MoveTowards(itemList[i].transform.localScale, Vector3.zero, tempScaleSpeed * Time.deltaTime);
            } else {
                itemList[i].transform.localScale = Vector3.MoveTowards(itemList[i].transform.localScale, Vector3.one, tempScaleSpeed * Time.deltaTime);
            }
        }
    }
    
    public void ScrollDistance(float detalValue) {
    }
    
    public void OnPlay()
    {
        // Saves the selected car's key before the check, then reverts locked parts, refreshes the
        // stats and refits the model. It then restores cached widgets if there are any, otherwise
        // it opens mode select.
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        CheckNowCarData(playSoundEffectInPlayCheck);
        FreshVehicleInfo();
        
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        if(WidgetPopAndCacheButton.CheckPushCacheWidgets(false)) {
            WidgetPopAndCacheButton.PushCacheWidgets();
        } else {
            dataConfigure.PushModesSelectWidget();
        }
    }
    
    /// <summary>
    /// Setting tempEngineUnlock here means the next ChangeEngine plays sound and animation only for
    /// a different engine key.
    /// </summary>
    public void CheckNowCarData(bool playSound) {
        if(playSound) {
            CheckCarSurface(GetNowCar(), changePaintSoundEffect, changeWheelSoundEffect, changeEngineSoundEffect);
        } else {
            CheckCarSurface(GetNowCar());
        }
        tempEngineUnlock = true;
    }
    
    public GarageState currentState = GarageState.Overview;
    public DataConfigure dataConfigure;
    public EngineChangeAnimation engineChangeAnimation;
	
    /// <summary>
    /// Shows again the UI that the previous state hid: the detail group when coming from Detail,
    /// the part-list group when coming from a part list. currentState is set before FreashPage
    /// runs, so FreashPage does a full refresh instead of calling back here.
    /// </summary>
    public void Overview() {
        WatchAdToUnlockItem.CloseInfo();
        if(currentState != GarageState.Overview) {
            if(currentState == GarageState.Detail) {
                ToggleUI(true, true, false);
            } else {
                ToggleUI(true, false, true);
            }
        }
        currentState = GarageState.Overview;
        
        CameraState.TweenTo(cameraStateList, GarageState.Overview, cameraControl, autoRotationFloor, cameraTweenDuration);
        if(checkCarItemLockStateWhenExitCustom) {
            CheckNowCarData(playSoundEffectInOveviewCheck);
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
        engineChangeAnimation.gameObject.SetActive(false);
        FreashPage();
    }
	
    /// <summary>
    /// Hides only the detail group. Unlike Overview, it does not check the previous state.
    /// </summary>
    public void Detail() {
        CameraState.TweenTo(cameraStateList, GarageState.Detail, cameraControl, autoRotationFloor, cameraTweenDuration);
        WatchAdToUnlockItem.CloseInfo();
        currentState = GarageState.Detail;
        ToggleUI(false, true, false);
    }
    
    // The CameraState List to tween
    [System.Serializable]
    public class CameraState {
        /// <summary>
        /// Serializable, so the list is filled in the inspector. Each entry pairs a garage state
        /// with transforms that give the target rotations and position.
        /// </summary>
        public GarageState state;
        public Transform cameraParentInfo;
        public Transform cameraInfo;
        public Transform floorInfo;
        /// <summary>
        /// First kills the delayed control calls (id camera or autoRotation) and the
        /// cameraTransform tweens, so a quick second switch is not undone by a call from the first.
        /// Control is turned off for the move. It comes back after tweenTime only for Overview and
        /// Detail, so part-list views stay locked. A null autoRotation skips the floor.
        /// </summary>
        public void TweenTo(CameraTouchCtrl camera, AutoRotation autoRotation, float tweenTime) {
            DOTween.Kill(autoRotation);
            DOTween.Kill(camera);
    	    DOTween.Kill(camera.cameraTransform);
            
            bool controlFlag = state == GarageState.Overview || state == GarageState.Detail;
            camera.ToggleCameraControl(false);
            if(autoRotation != null) {
                autoRotation.ToggleCameraControl(false);
                if(controlFlag) {
                    DOVirtual.DelayedCall(tweenTime, ()=>{
                        autoRotation.ToggleCameraControl(controlFlag);
                    }).SetId(autoRotation);
                }
                autoRotation.transform.DOLocalRotate(floorInfo.localEulerAngles, tweenTime);
            }
            if(controlFlag) {
                DOVirtual.DelayedCall(tweenTime, ()=>{
                    camera.ToggleCameraControl(controlFlag);
                }).SetId(camera);
            }
            camera.transform.DOLocalRotate(cameraParentInfo.localEulerAngles, tweenTime);
            camera.cameraTransform.DOLocalMove(cameraInfo.localPosition, tweenTime);
            camera.cameraTransform.DOLocalRotate(cameraInfo.localEulerAngles, tweenTime);
        }
        
        /// <summary>
        /// Uses the first entry whose state matches. If no entry matches, the camera does not move.
        /// </summary>
        public static void TweenTo(List<CameraState> list, GarageState targetState, CameraTouchCtrl camera, AutoRotation autoRotation, float tweenTime) {
            for(int i = 0; i < list.Count; i ++) {
                if(list[i].state == targetState) {
                    list[i].TweenTo(camera, autoRotation, tweenTime);
                    break;
                }
            }
        }
    }
    
    public delegate void ToggleCustomItemListDelegate(bool showFlag);
    
    /// <summary>
    /// Each part button toggles its list. From Overview it opens the list. From any other state
    /// OnCustom goes back to Overview and hides the list.
    /// </summary>
    public void WheelCustom() {
        OnCustom(ToggleWheelList, GarageState.WheelCustom, wheelControl, this.WheelDragEnd, this.GetNowWheelNumber);
    }
    
    /// <summary>
    /// Showing one list hides the buttons of the other two parts, and hiding it shows them again.
    /// </summary>
    public void ToggleWheelList(bool showFlag) {
        if(showFlag) {
            UITween.ShowTween(wheelListTweenName);
            UITween.HideTween(bodyColorButtonTweenName);
            UITween.HideTween(engineButtonTweenName);
        } else {
            UITween.HideTween(wheelListTweenName);
            UITween.ShowTween(bodyColorButtonTweenName);
            UITween.ShowTween(engineButtonTweenName);
        }
    }
    
    public void BodyColorCustom() {
        OnCustom(ToggleBodyColorList, GarageState.BodyColorCustom, paintItemControl, this.PaintDragEnd, this.GetNowPaintNumber);
    }
    
    public void ToggleBodyColorList(bool showFlag) {
        if(showFlag) {
            UITween.ShowTween(bodyColorListTweenName);
            UITween.HideTween(wheelButtonTweenName);
            UITween.HideTween(engineButtonTweenName);
        } else {
            UITween.HideTween(bodyColorListTweenName);
            UITween.ShowTween(wheelButtonTweenName);
            UITween.ShowTween(engineButtonTweenName);
        }
    }
    
    public void EngineCustom() {
        OnCustom(ToggleEngineList, GarageState.EngineCustom, engineControl, this.EngineDragEnd, this.GetNowEngineNumber);
    }
    
    public void ToggleEngineList(bool showFlag) {
        if(showFlag) {
            UITween.ShowTween(engineListTweenName);
            UITween.HideTween(wheelButtonTweenName);
            UITween.HideTween(bodyColorButtonTweenName);
        } else {
            UITween.HideTween(engineListTweenName);
            UITween.ShowTween(wheelButtonTweenName);
            UITween.ShowTween(bodyColorButtonTweenName);
        }
    }
    
    /// <summary>
    /// Ignored while the last toggle's timer is still running; with a duration of 0.5 a second tap
    /// must wait 0.5 s of unscaled time. The part-list UI is hidden here. On the closing path,
    /// Overview sees a part-list state and shows it again. On opening, the list jumps to the car's
    /// current part, refreshes and snaps so that part is centred. From Detail this takes the
    /// closing path.
    /// </summary>
    private void OnCustom(ToggleCustomItemListDelegate toggleMethod, GarageState targetState, CarItemsControlBase listControl, DragEndDelegate dragEnd, GetNumberDelegate getNumberMethod) {
        if(customItemTweeningTimeLeft > 0) {
            return;
        }
        CameraState.TweenTo(cameraStateList, targetState, cameraControl, autoRotationFloor, cameraTweenDuration);
        ToggleUI(false, false, true);
        customItemTweeningTimeLeft = customItemTweeningDuration;
        WatchAdToUnlockItem.CloseInfo();
        if(currentState == GarageState.Overview) {
            currentState = targetState;
            toggleMethod(true);
            int currentItemNumber = getNumberMethod();
            listControl.JumpTo(currentItemNumber);
            listControl.scroller.RefreshActive();
            listControl.scroller.Snap();
        } else {
            Overview();
            toggleMethod(false);
        }
    }
    
    /// <summary>
    /// flag is the visibility to set. viewDetial picks the group hidden in Detail and customFlag
    /// the group hidden in part lists, and both may be set together.
    /// </summary>
    public void ToggleUI(bool flag, bool viewDetial, bool customFlag) {
        if(viewDetial) {
            ToggleItem.Toggle(hideInDetailStateUI, flag);
        }
        if(customFlag) {
            ToggleItem.Toggle(hideInCustomStateUI, flag);
        }
    }
    
    /// <summary>
    /// The index of the cell the car scroller rests on becomes nowCar. The page and all three part
    /// lists are then rebuilt for that car.
    /// </summary>
    public void BuyCarDragEnd(int i) {
        if(!string.IsNullOrEmpty(changeCarSoundEffect)) {
            MasterAudio.PlaySound(changeCarSoundEffect);
            }
        nowCar = i;
        
        FreashPage();
        paintItemControl.FreshView(true);
        wheelControl.FreshView(true);
        engineControl.FreshView(true);
    }
    
    /// <summary>
    /// i indexes the current car's paint_list. The matching cell is then clicked as if the user had
    /// tapped it.
    /// </summary>
    public void PaintDragEnd(int i) {
        CheckItemClick(cars[nowCar].paint_list[i], paintScroller, CarItemsView.ItemType.paint);
    }
    
    public void WheelDragEnd(int i) {
        CheckItemClick(cars[nowCar].wheel_list[i], wheelScroller, CarItemsView.ItemType.wheel);
    }
    
    public void EngineDragEnd(int i) {
        CheckItemClick(cars[nowCar].engine_list[i], engineScroller, CarItemsView.ItemType.engine);
    }
    
    /// <summary>
    /// Looks only at active cells 3 and then 2 for one holding the same item key, so the scroller
    /// needs at least four active cells. A match gets the item type and its OnClick. With no match
    /// nothing happens.
    /// </summary>
    private static void CheckItemClick(GameDataEditor.GDEItemData _data, EnhancedScroller scroller, CarItemsView.ItemType targetType) {
        CarItemsView view = scroller.activeCellViews[3] as CarItemsView;
        if(view._data.Key == _data.Key) {
            view.type = targetType;
            view.OnClick();
        } else {
            view = scroller.activeCellViews[2] as CarItemsView;
            if(view._data.Key == _data.Key) {
                view.type = targetType;
                view.OnClick();
            } else {
            }
        }
    }
    
    /// <summary>
    /// Inspector-set UnityEvents for one item type. One fires for any lock display, the other only
    /// when the item is not yet unlockable.
    /// </summary>
    [System.Serializable]
    public class LockItemEvent {
        public CarItemsView.ItemType itemType;
        public UnityEvent lockAction = new UnityEvent();
        public UnityEvent limitLockAction = new UnityEvent();
        public void InvokeLockAction() {
            Invoke(lockAction);
        }
        public void InvokeLimitLockAction() {
            Invoke(limitLockAction);
        }
        /// <summary>
        /// Guards against an event that was never created.
        /// </summary>
        public static void Invoke(UnityEvent action) {
            if(action != null) {
                action.Invoke();
            }
        }
        /// <summary>
        /// The limit action runs for the entries of the item's type whenever the item is not yet
        /// unlockable.
        /// </summary>
        public static void Invoke(List<LockItemEvent> list, CarItemsView.ItemType itemType, GDEItemData data) {
            // Every entry of the given type fires, in list order. So several entries may react to
            // the same item.
            for(int i = 0; i < list.Count; i ++) {
                if(list[i].itemType == itemType) {
                    list[i].InvokeLockAction();
                }
                if(list[i].itemType == itemType && !data.isunlockable) {
                    list[i].InvokeLimitLockAction();
                }
            }
        }
    }
    public void ShowItemLockButton(CarItemsView.ItemType itemType, GDEItemData data) {
        LockItemEvent.Invoke(lockItemEvents, itemType, data);
    }
    
    public List<LockItemEvent> lockItemEvents = new List<LockItemEvent>();
    public bool loopItems = true;
    public float racerHideFadeSpeed = 30;
    public float racerShowFadeSpeed = 5;
    
    /// <summary>
    /// After a part is unlocked, the next one in that car's list becomes unlockable and the list
    /// view refreshes. Other item types are ignored.
    /// </summary>
    public void ItemUnLockSuccess(CarItemsView.ItemType itemType, GDEItemData data) {
        if(itemType == CarItemsView.ItemType.paint) {
            SetNextItemUnlockable(GetNowCar().paint_list, data);
            paintItemControl.FreshView(false);
        } else if(itemType == CarItemsView.ItemType.wheel) {
            SetNextItemUnlockable(GetNowCar().wheel_list, data);
            wheelControl.FreshView(false);
        } else if(itemType == CarItemsView.ItemType.engine) {
            SetNextItemUnlockable(GetNowCar().engine_list, data);
            engineControl.FreshView(false);
        }
    }
    
    /// <summary>
    /// Reverts the current car's locked parts silently, then asks the racer to refit with the
    /// result.
    /// </summary>
    public void CheckCarSurface() {
        CheckCarSurface(GetNowCar());
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
    }
    
    private static void CheckCarSurface(GDECarData carData) {
        CheckCarSurface(carData, string.Empty, string.Empty, string.Empty);
    }
    
    /// <summary>
    /// Each current part that is not unlocked falls back to its temp value, the last unlocked
    /// choice, since the Change handlers store temp only for unlocked parts. Its sound plays, and
    /// an empty sound name stays silent. An engine rollback also restores the matching level.
    /// </summary>
    private static void CheckCarSurface(GDECarData carData, string paintSound, string wheelSound, string engineSound) {
        if(!carData.nowpaint.isunlock) {
            carData.nowpaint = carData.temppaint;
            PlaySound(paintSound);
        }
        if(!carData.nowwheel.isunlock) {
            carData.nowwheel = carData.tempwheel;
            PlaySound(wheelSound);
        }
        if(!carData.nowEngine.isunlock) {
            carData.nowEngine = carData.tempEngine;
            carData.nowLevel = carData.tempLevel;
            PlaySound(engineSound);
        }
    }
    
    /// <summary>
    /// Skips null or empty names so callers can pass string.Empty for silence.
    /// </summary>
    public static void PlaySound(string soundEffect) {
        if(!string.IsNullOrEmpty(soundEffect)) {
            MasterAudio.PlaySound(soundEffect);
        }
    }
    
    /// <summary>
    /// The sender must be a CarItemsView. A different object reference refits the model, but the
    /// sound plays only when the key differs. A locked paint is previewed through nowpaint without
    /// touching temppaint, so CheckCarSurface can roll it back.
    /// </summary>
    private void ChangeColor(NotificationCenter.Notification note) {
        CarItemsView view = (CarItemsView)note.sender;
        if(GetNowCar().nowpaint != view._data) {
            if(GetNowCar().nowpaint.Key != view._data.Key) {
                PlaySound(changePaintSoundEffect);
            }
            GetNowCar().nowpaint = view._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
        if(view._data.isunlock) {
            GetNowCar().temppaint = view._data;
        }
    }
    
    /// <summary>
    /// Works like ChangeColor, but the sound goes straight to MasterAudio.
    /// </summary>
    private void ChangeWheel(NotificationCenter.Notification note) {
    	CarItemsView view = (CarItemsView)note.sender;
        if(GetNowCar().nowwheel != view._data) {
            if(GetNowCar().nowwheel.Key != view._data.Key) {
                MasterAudio.PlaySound(changeWheelSoundEffect);
            }
            GetNowCar().nowwheel = view._data;
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        }
        if(view._data.isunlock) {
            GetNowCar().tempwheel = view._data;
        }
    }
    
    /// <summary>
    /// Records whether the last engine chosen was unlocked. CheckNowCarData sets it true.
    /// </summary>
    private bool tempEngineUnlock = false;
    private void ChangeEngine(NotificationCenter.Notification note) {
        CarItemsView view = (CarItemsView)note.sender;
        // Also runs when the same engine comes back unlocked after a locked preview. Previewing
        // locked engine E sets the flag false. Once E is unlocked, picking E again passes the
        // check, replays the animation and refreshes the stats.
        if(GetNowCar().nowEngine != view._data || (!tempEngineUnlock && view._data.isunlock)) {
            if(GetNowCar().nowEngine.Key != view._data.Key || (!tempEngineUnlock && view._data.isunlock)) {
                MasterAudio.PlaySound(changeEngineSoundEffect);
                engineChangeAnimation.SetChange(GetNowCar().nowEngine, view._data);
            }
            GetNowCar().nowEngine = view._data;
            // The engine level is its index in engine_list. That index feeds the per-level stat
            // values and the upgrade bar.
            GetNowCar().nowLevel = GetNowCar().engine_list.GetElementIndex(view._data);
            FreshVehicleInfo();
        }
        tempEngineUnlock = view._data.isunlock;
        if(view._data.isunlock) {
            GetNowCar().tempEngine = view._data;
            GetNowCar().tempLevel = GetNowCar().engine_list.GetElementIndex(view._data);
            // An unlocked engine becomes the fallback choice and makes the next engine in the list
            // unlockable.
            SetNextItemUnlockable(GetNowCar().engine_list, view._data);
        }
    }
    
    public void FreashPartyBusSurface(NotificationCenter.Notification note)
    {
        // Refits only the racer of the current car. Other racers keep their last fit until they
        // are selected.
        racerList[nowCar].RefitRacer();
    }
    
    /// <summary>
    /// Gives OnCustom the index of the current part, so the list opens on it.
    /// </summary>
    public int GetNowPaintNumber() {
        return GetNowCar().paint_list.GetElementIndex(GetNowCar().nowpaint);
    }
    
    public int GetNowWheelNumber() {
        return GetNowCar().wheel_list.GetElementIndex(GetNowCar().nowwheel);
    }
    
    public int GetNowEngineNumber() {
        return GetNowCar().engine_list.GetElementIndex(GetNowCar().nowEngine);
    }
    //UI
    public void SetNextItemUnlockable(List<GDEItemData> list, GameDataEditor.GDEItemData data) {
        // Marks the element after data as unlockable. In a list of 5, data at index 2 frees index
        // 3, and data at index 4, the last, frees nothing.
        int index = list.GetElementIndex(data);
        if(index != (list.Count - 1)) {
            list[index + 1].isunlockable = true;
        }
    }
    
    /// <summary>
    /// Given to racerLock as its unlock callback. It marks the car unlocked, passes its unlock item
    /// to Main.SellUnlockItems, refreshes the page, records mission values using the car's index
    /// and saves them.
    /// </summary>
    public void UnlockRacerSuccess() {
        GetNowCar().isunlock = true;
        Main.SellUnlockItems(GetNowCar().unLockItem);
        FreashPage();
        MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.CarUnlock, nowCar);
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalCarUnlock, 1);
        MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.LifeAchievement, 1);
        MissionSystem.SaveAndCheckNewAchivenemt();
    }
    
    public void firstPurchaseReward()
    {
        // Unlocks every still-locked car whose unlock type passes OnlyGiftUnlockAvailable, then
        // refreshes once.
        for(int i = 0; i < cars.Count; i ++)
        {
            if(UnlockTypePanel.OnlyGiftUnlockAvailable(cars[i].unLockItem.unlockType) && !cars[i].isunlock)
            {
                cars[i].isunlock = true;
            }
        }
        FreashPage();
    }
    
    /// <summary>
    /// Outside Overview, it resets the part timer so OnCustom's guard passes and calls the current
    /// part action. Because the state is not Overview, that closes the list, returns to Overview
    /// and runs this method again for the full refresh. Detail goes to Overview directly.
    /// </summary>
    public void FreashPage() {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshUnlockStateCheck");
        if(currentState != GarageState.Overview) {
            customItemTweeningTimeLeft = -1;
            if(currentState == GarageState.BodyColorCustom) {
                BodyColorCustom();
            } else if(currentState == GarageState.WheelCustom) {
                WheelCustom();
            } else if(currentState == GarageState.EngineCustom) {
                EngineCustom();
            } else {
                Overview();
            }
            return;
        }
         
        // Full refresh: rebuild the car scroller, jump to nowCar, fill the stats and show only the
        // matching racer. Only an unlocked car is saved as the user's car. A locked one gets the
        // "CarLock" overlay and racerLock is set up with its unlock data.
        CarControl.freshData();
        CarControl.JumpTo(nowCar);
        FreshVehicleInfo();
        ToggleRacer(nowCar);
        if(GetNowCar().isunlock)
        {
            UITween.SetTweenHide("CarLock");
            Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        }
        else
        {
            UITween.SetTweenTarget("CarLock");
        }
        
        racerLock.SetUnlockData(GetNowCar(), UnlockRacerSuccess);
        racerLock.SetUnlockAnalyticsAction("Vehicle Index " + nowCar);
    }
    
    
    
    public void ToggleRacer(int index)
    {
        // Changes only racers whose active state differs. An index outside the list hides every
        // racer.
        for(int i = 0; i < racerList.Count; i ++)
        {
            bool active = i == index;
            if(racerList[i].gameObject.activeSelf != active)
            {
                racerList[i].gameObject.SetActive(active);
            }
        }
    }
    
    [ContextMenu("InitFullValue")]
    public void InitFullValue()
    {
        // Sets the scale top of each stat group. Start calls this once, and the context menu can
        // rerun it after the full values are edited.
        PropertyDisplayer.SetFullValue(maxSpeedPropertyDisplayer, maxSpeedPropertyDisplayerFullValue);
        PropertyDisplayer.SetFullValue(accelerationPropertyDisplayer, accelerationPropertyDisplayerFullValue);
        PropertyDisplayer.SetFullValue(handlerPropertyDisplayer, handlerPropertyDisplayerFullValue);
        PropertyDisplayer.SetFullValue(brakePropertyDisplayer, brakePropertyDisplayerFullValue);
        PropertyDisplayer.SetFullValue(framePropertyDisplayer, framePropertyDisplayerFullValue);
        PropertyDisplayer.SetFullValue(upgradePropertyDisplayer, upgradePropertyDisplayerFullValue);
    }
    
    public delegate void GetInfoDelegate(GDECarData carData, ref float currentLevelValue, ref float maxLevelValue, float valueScale);
    public delegate void DragEndDelegate(int _number);
    public delegate int GetNumberDelegate();
    /// <summary>
    /// Fills the five stat groups through FillInfo with their own scales. The upgrade bar shows the
    /// raw nowLevel out of maxLevel.
    /// </summary>
    [ContextMenu("FreshVehicleInfo")]
    public void FreshVehicleInfo() {
        
        FillInfo(GetNowCar(), maxSpeedPropertyDisplayer, GetMaxSpeedInfo, maxSpeedShowValueScale);
        FillInfo(GetNowCar(), accelerationPropertyDisplayer, GetAccelerationInfo, accelerationPropertyValueScale);
        FillInfo(GetNowCar(), handlerPropertyDisplayer, GetHandlingInfo, handlerPropertyValueScale);
        FillInfo(GetNowCar(), brakePropertyDisplayer, GetBrakeInfo, brakePropertyValueScale);
        FillInfo(GetNowCar(), framePropertyDisplayer, GetFrameInfo, framePropertyValueScale);
        PropertyDisplayer.Fill(upgradePropertyDisplayer, GetNowCar().nowLevel, GetNowCar().maxLevel);
    }
    
    /// <summary>
    /// getInfo writes both values through its ref parameters. An empty display group skips the call
    /// entirely.
    /// </summary>
    public void FillInfo(GDECarData carData, PropertyDisplayer[] list, GetInfoDelegate getInfo, float valueScale = 1) {
        if(list.Length > 0) {
            float currentLevelValue = 0;
            float maxLevelValue = 0;
            getInfo(carData, ref currentLevelValue, ref maxLevelValue, valueScale);
            PropertyDisplayer.Fill(list, currentLevelValue, maxLevelValue);
        }
    }
    
    public static void GetMaxSpeedInfo(GDECarData carData, ref float currentLevelValue, ref float maxLevelValue, float valueScale) {
        GetCarInfo(carData.engineMaxSpeed, carData.engineMaxSpeedOffset, carData.nowLevel, carData.maxLevel, ref currentLevelValue, ref maxLevelValue, valueScale);
    }
    
    public static void GetAccelerationInfo(GDECarData carData, ref float currentLevelValue, ref float maxLevelValue, float valueScale) {
        GetCarInfo(carData.engineAccelerationSpeed, carData.engineAccelerationSpeedOffset, carData.nowLevel, carData.maxLevel, ref currentLevelValue, ref maxLevelValue, valueScale);
        
    }
    
    public static void GetHandlingInfo(GDECarData carData, ref float currentLevelValue, ref float maxLevelValue, float valueScale) {
        GetCarInfo(carData.handlingMaxSpeed, carData.handlingMaxSpeedOffset, carData.nowLevel, carData.maxLevel, ref currentLevelValue, ref maxLevelValue, valueScale);
    }
    
    public static void GetBrakeInfo(GDECarData carData, ref float currentLevelValue, ref float maxLevelValue, float valueScale) {
        GetCarInfo(carData.brakingSpeed, carData.brakingSpeedOffset, carData.nowLevel, carData.maxLevel, ref currentLevelValue, ref maxLevelValue, valueScale);
    }
    
    public static void GetFrameInfo(GDECarData carData, ref float currentLevelValue, ref float maxLevelValue, float valueScale) {
        GetCarInfo(carData.frame, carData.frameOffset, carData.nowLevel, carData.maxLevel, ref currentLevelValue, ref maxLevelValue, valueScale);
    }
    
    /// <summary>
    /// Value at a level is base plus offset times level, and the scale is applied to both results.
    /// With base 100, offset 5, level 2 of 4 and scale 10: current = (100 + 10) × 10 = 1100 and max
    /// = (100 + 20) × 10 = 1200. The ratio current/max does not depend on the scale.
    /// </summary>
    public static void GetCarInfo(float initValue, float offsetValue, int nowLeve, int maxLevel, ref float currentLevelValue, ref float maxLevelValue, float valueScale) {
        currentLevelValue = initValue + offsetValue * nowLeve;
        currentLevelValue = currentLevelValue * valueScale;
        maxLevelValue = initValue + offsetValue * maxLevel;
        maxLevelValue = maxLevelValue * valueScale;
    }
}
