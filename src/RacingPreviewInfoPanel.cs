/*
 * Mirrors the current choices of the mode, scene and level selection widgets in a row of preview
 * items, and drives the panel's next, high score, achievement and garage buttons. Start fills each
 * item's lookup list from game data. Update then runs every frame: CheckTopWidget follows the
 * WidgetManager's top widget, shows the panel only for ids in showInWidgets and caches the
 * matching selection widget, and then the branch for whichever selection widget is on top pushes
 * ids to the items. The ShowNewGamesPanel notification opens a separate new-games panel.
 */
using UnityEngine;
using milaTor.Widget;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using GameDataEditor;

public class RacingPreviewInfoPanel : MonoBehaviour
{
    public Garage garage;

    public ToggleItem panelToggle;
    /// <summary>
    /// Set while the widget stack is empty so that the next show waits garage.hideInWidgetDelay;
    /// cleared whenever a selection widget is on top.
    /// </summary>
    bool needDelayShow;

    /// <summary>
    /// Top widget seen on the last check; CheckTopWidget acts only when this differs.
    /// </summary>
    public Widget currentTopWidget;
    public ModesSelect modesSelectWidget;
    public EnvironmentSelect environmentSelectWidget;
    public LevelSelect levelSelectWidget;

    public RacingPreviewInfoItem playercarItem;
    public ToggleItem achievementButton;
    public ToggleItem cacheWidgetsToGarageButton;

    public RacingPreviewInfoItem gameModeItem;
    public RacingPreviewInfoItem laneItem;
    public RacingPreviewInfoItem sceneItem;
    public RacingPreviewInfoItem timeItem;


    public ToggleItem highScoreButtonToggleItem;
    public ToggleItem highScoreInfo;
    public string emptyHighScoreStr;
    public Text highScoreText;

    public Button nextButton;
    public ToggleItem nextButtonToggleItem;
    public ToggleItem nextButtonMaskToggleItem;

    public List<WidgetName> showInWidgets = new List<WidgetName>();
    /// <summary>
    /// Game modes whose high score button is shown while mode selection is on top.
    /// </summary>
    public List<GDEGameModeDataKeys> showHighScoreButtonGameModes = new List<GDEGameModeDataKeys>();

    public ToggleItem newGamePanel;
    public Image newGamePanelImage;
    public Sprite newGamePanelImageSprite;
    public ToggleItem[] newGameReadyItems;
    public ToggleItem[] newGameNoReadyItems;
    /// <summary>
    /// Filled by GetPreLoadInfo when the interstitial is ready; OnClickNewGamePanel opens it only
    /// when it is not empty.
    /// </summary>
    [HideInInspector]public string newGamePanelGameLink = string.Empty;


    public List<GameDataEditor.GDECarData> carDatas = new List<GameDataEditor.GDECarData>();
    public List<GameDataEditor.GDESceneData> sceneDatas = new List<GameDataEditor.GDESceneData>();
    public List<GameDataEditor.GDEGameModeData> gameModeDatas = new List<GameDataEditor.GDEGameModeData>();

    // Use this for initialization
    void Start ()
    {
        carDatas = GDEDataExtensions.GetDataList<GameDataEditor.GDECarData> ();
        for (int i = 0; i < carDatas.Count; i++) {
            playercarItem.AddIconInfo(carDatas[i].Key, UnlockTypePanel.GetShowName(carDatas[i]), UnlockTypePanel.GetIcon(carDatas[i]));
        }
        sceneDatas = GDEDataExtensions.GetDataList<GameDataEditor.GDESceneData> ();
        for (int i = 0; i < sceneDatas.Count; i++) {
            // Each scene gets two entries keyed by its key plus the time enum name. For example,
            // key X yields XDay with the day icon and XNight with the night icon, which are the
            // same ids Update builds later.
            sceneItem.CheckAndAddIconInfs(sceneDatas[i].Key + GetTimeTypeID(true), UnlockTypePanel.GetShowName(sceneDatas[i]), EnvironmentItem.GetIcon (sceneDatas[i], true));
            sceneItem.CheckAndAddIconInfs(sceneDatas[i].Key + GetTimeTypeID(false), UnlockTypePanel.GetShowName(sceneDatas[i]), EnvironmentItem.GetIcon (sceneDatas[i], false));
        }
        gameModeDatas = GDEDataExtensions.GetDataList<GameDataEditor.GDEGameModeData> ();
        for (int i = 0; i < gameModeDatas.Count; i++) {
            gameModeItem.CheckAndAddIconInfs(gameModeDatas[i].Key, UnlockTypePanel.GetShowName(gameModeDatas[i]), UnlockTypePanel.GetIcon(gameModeDatas[i]));
        }

        panelToggle.Toggle (false, true);
        newGamePanel.Toggle (false, true);
        newGamePanel.gameObject.SetActive (true);

        // The notification name matches ShowNewGamesPanel below.
        NotificationCenter.DefaultCenter.AddObserver(this,"ShowNewGamesPanel");
    }

    // Update is called once per frame
    void Update ()
    {
        // Runs first so that the selection checks and cached widgets below reflect this frame's
        // top widget.
        CheckTopWidget ();
        playercarItem.FreshId (Main.Sington ().GetUserData ().nowcar);

        if (InModesSelect ()) {
            needDelayShow =false;
            ToggleItem.ToggleItemState(achievementButton, true, false);
            ToggleItem.ToggleItemState(cacheWidgetsToGarageButton, false, false);
            if(!modesSelectWidget.inHouseAdPage){
                gameModeItem.FreshId(modesSelectWidget.currentPageItem.data.Key);
                if(!modesSelectWidget.InLevelModes && !modesSelectWidget.inHouseAdPage){
                    // The lane id is set only when the mode item reports inShowing and the page's
                    // mode is unlocked, so the lane follows the mode item.
                    laneItem.FreshId(gameModeItem.inShowing&&modesSelectWidget.currentPageItem.data.isunlock?GetRoadTypeID(modesSelectWidget.currentPageItem.data.inOneWayFlag):string.Empty);
                }else{
                    laneItem.FreshId(string.Empty);
                }
            }else{
                // On a house ad page the mode item is cleared and the lane item keeps its last id.
                gameModeItem.FreshId (string.Empty);
            }
            sceneItem.FreshId (string.Empty);
            timeItem.FreshId (string.Empty);

            ToggleItem.ToggleItemState(highScoreButtonToggleItem, CheckShowHighScoreButton(modesSelectWidget.currentGameMode), false);
            ToggleItem.ToggleItemState(highScoreInfo, false, false);

            // Next button interactivity and its item follow NextActionAvailable, while the mask
            // item takes the opposite state; the other two branches do the same with their own
            // widget.
            UnlockTypePanel.ToggleButtonInteractable(nextButton, modesSelectWidget.NextActionAvailable);
            ToggleItem.ToggleItemState(nextButtonToggleItem, modesSelectWidget.NextActionAvailable, false);
            ToggleItem.ToggleItemState(nextButtonMaskToggleItem, !modesSelectWidget.NextActionAvailable, false);

        } else if (InSecneSelect ()) {
            needDelayShow =false;
            ToggleItem.ToggleItemState(achievementButton, false, false);
            ToggleItem.ToggleItemState(cacheWidgetsToGarageButton, true, false);

            // The lane comes from the mode page chosen earlier, read from the cached
            // modesSelectWidget.
            laneItem.FreshId (GetRoadTypeID(modesSelectWidget.currentPageItem.InOptionOne));
            // On a house ad page the scene and time items keep their last ids.
            if(!environmentSelectWidget.inHouseAdPage){
                // Builds the same key plus Day or Night id that Start registered. The time item
                // gets the time id only when the scene is unlocked.
                sceneItem.FreshId (environmentSelectWidget.currentPageItem.data.Key + GetTimeTypeID (environmentSelectWidget.currentPageItem.InOptionOne));
                timeItem.FreshId (environmentSelectWidget.currentPageItem.data.isunlock? GetTimeTypeID (environmentSelectWidget.currentPageItem.InOptionOne):string.Empty);
            }

            ToggleItem.ToggleItemState(highScoreButtonToggleItem, false, false);
            ToggleItem.ToggleItemState(highScoreInfo, false, false);

            UnlockTypePanel.ToggleButtonInteractable(nextButton, environmentSelectWidget.NextActionAvailable);
            ToggleItem.ToggleItemState(nextButtonToggleItem, environmentSelectWidget.NextActionAvailable, false);
            ToggleItem.ToggleItemState(nextButtonMaskToggleItem, !environmentSelectWidget.NextActionAvailable, false);
        } else if (InLevelSelect ()) {
            needDelayShow =false;
            ToggleItem.ToggleItemState(achievementButton, false, false);
            ToggleItem.ToggleItemState(cacheWidgetsToGarageButton, true, false);
            // No level is selected while none matches the mode's current level.
            if (levelSelectWidget.currentSelectLevel == null) {
                // Returning here skips the rest of this branch, so the lane, scene, time, high
                // score and next button items keep their previous state.
                return;
            }

            laneItem.FreshId (GetRoadTypeID(levelSelectWidget.currentSelectLevel.data.oneWayFlag));
            // Levels always preview the Day variant of the scene they belong to.
            sceneItem.FreshId (levelSelectWidget.currentSelectLevel.data.belongScene + GetTimeTypeID (true));
            timeItem.FreshId (string.Empty);

            ToggleItem.ToggleItemState(highScoreInfo, true, false);
            if (highScoreText != null) {
                // A highest score of zero or less shows emptyHighScoreStr instead.
                if (levelSelectWidget.currentSelectLevel.data.highestScore > 0) {
                    highScoreText.text = levelSelectWidget.currentSelectLevel.data.highestScore.ToString ();
                } else {
                    highScoreText.text = emptyHighScoreStr;
                }
            }

            ToggleItem.ToggleItemState(highScoreButtonToggleItem, false, false);

            UnlockTypePanel.ToggleButtonInteractable(nextButton, levelSelectWidget.NextActionAvailable);
            ToggleItem.ToggleItemState(nextButtonToggleItem, levelSelectWidget.NextActionAvailable, false);
            ToggleItem.ToggleItemState(nextButtonMaskToggleItem, !levelSelectWidget.NextActionAvailable, false);
        } else {
            // With no selection widget on top, the panel is hidden, and if the widget stack is
            // empty the delayed show is armed for next time.
            TogglePanel(false);
            if(WidgetManager.Instance.nowStackSize == 0){
                needDelayShow = true;
            }
        }

    }

    bool InSecneSelect(){
        // Compares GameObjects because the top Widget and the cached selection component can be
        // different components on the same object.
        return environmentSelectWidget != null&&currentTopWidget!=null && currentTopWidget.gameObject == environmentSelectWidget.gameObject;
    }
    bool InLevelSelect(){
        return levelSelectWidget != null&&currentTopWidget!=null && currentTopWidget.gameObject == levelSelectWidget.gameObject;
    }
    bool InModesSelect(){
        return modesSelectWidget != null&&currentTopWidget!=null && currentTopWidget.gameObject == modesSelectWidget.gameObject;
    }

    public string GetRoadTypeID(bool inOneWayFlag){
        // Returns the enum member name, Unidirection or Bidirection.
        return inOneWayFlag ? RoadType.Unidirection.ToString () : RoadType.Bidirection.ToString ();
    }
    public string GetTimeTypeID(bool inDayTime){
        return inDayTime ? TimeType.Day.ToString () : TimeType.Night.ToString ();
    }

    public void CheckTopWidget(){

        // GetTopWidget is called only while the stack holds widgets; otherwise the top is taken as
        // null.
        Widget topWidget = WidgetManager.Instance.nowStackSize > 0 ? WidgetManager.Instance.GetTopWidget () : null;
        if (currentTopWidget != topWidget) {
            currentTopWidget = topWidget;
            // On a change, the panel is shown only if the new top widget's id is in showInWidgets,
            // and the typed fields are refreshed for the three selection panels.
            TogglePanel (currentTopWidget != null ? CheckShowInWidget (currentTopWidget.Id) : false);

            if (currentTopWidget != null) {
                CheckTopWidgetType (currentTopWidget, WidgetName.ScenePanel, ref environmentSelectWidget);
                CheckTopWidgetType (currentTopWidget, WidgetName.ModesSelectPanel, ref modesSelectWidget);
                CheckTopWidgetType (currentTopWidget, WidgetName.LevelSelectPanel, ref levelSelectWidget);
            }
        }
    }

    public void TogglePanel(bool flag){
        if (!flag) {
            panelToggle.Toggle (flag, false);
        } else {
            if (!panelToggle.inShowing) {
                // Nothing happens if the panel is already showing. Otherwise any pending delayed
                // show tagged panelToggle is killed first, so at most one is queued at a time.
                DOTween.Kill ("panelToggle", false);
                if (needDelayShow) {
                    // With needDelayShow set, the panel appears after garage.hideInWidgetDelay
                    // seconds instead of at once.
                    DOVirtual.DelayedCall (garage.hideInWidgetDelay, delegate {
                        ToggleItem.ToggleItemState (panelToggle, true, false);
                    }).SetId ("panelToggle");
                } else {
                    ToggleItem.ToggleItemState (panelToggle, true, false);
                }
            }
        }
    }

    /// <summary>
    /// Replaces targetWidget with source's T component only when source has targetId and the cached
    /// reference is null or points at another object; GetComponent yields null when the object has
    /// no T.
    /// </summary>
    public void CheckTopWidgetType<T>(Widget source, WidgetName targetId, ref T targetWidget)where T:MonoBehaviour{
        if (source == null) {
            return;
        }
        if (source.Id == targetId) {
            if (targetWidget == null || targetWidget.gameObject != source.gameObject) {
                targetWidget = source.gameObject.GetComponent<T> ();
            }
        }
    }


    public bool CheckShowInWidget(WidgetName id){
        return CheckCointain (showInWidgets, id);
    }

    public bool CheckShowHighScoreButton(GDEGameModeDataKeys gameMode){
        return CheckCointain (showHighScoreButtonGameModes, gameMode);
    }
    /// <summary>
    /// Uses List.Contains, so matching is by the type's default equality.
    /// </summary>
    public bool CheckCointain<T>(List<T> list, T target){
        return list.Contains (target);
    }

    /// <summary>
    /// Routes the shared next button to whichever selection widget is on top; on level selection it
    /// starts the level.
    /// </summary>
    public void OnNext(){
        if (InModesSelect ()) {
            modesSelectWidget.OnNext ();
        } else if (InSecneSelect ()) {
            environmentSelectWidget.OnNext ();
        } else if (InLevelSelect ()) {
            levelSelectWidget.OnPlayLevel ();
        }
    }
    public void OnHighScore(){
        if (InModesSelect ()) {
            modesSelectWidget.ShowHighScore ();
        }
    }

    public void ShowNewGamesPanel(){
        // When no interstitial is ready, the previous sprite and link are kept, and the ready and
        // not-ready item sets are toggled to opposite states.
        bool newGamesPanelReady = vg_owninterstitial.IsReady ();
        if (newGamesPanelReady) {
            vg_owninterstitial.GetPreLoadInfo (ref newGamePanelImageSprite, ref newGamePanelGameLink);
        }
        newGamePanelImage.sprite = newGamePanelImageSprite;
        newGamePanel.Toggle (true, false);
        ToggleItem.Toggle (newGameReadyItems, newGamesPanelReady, false);
        ToggleItem.Toggle (newGameNoReadyItems, !newGamesPanelReady, false);
    }
    public void OnClickNewGamePanel(){
        if (!string.IsNullOrEmpty (newGamePanelGameLink)) {
            Debug.Log ("New Game Panel Game Link :(" + newGamePanelGameLink + ") --> Time " + Time.time);
            Application.OpenURL (newGamePanelGameLink);
        } else {
            Debug.Log ("New Game Panel Game Link : is empty . Should not have this event --> Time " + Time.time);
        }
    }
    //INPUT
    public void CloseNewGamesPanel(){
        // Closing also moves the mode or scene selection's house ad page on to its next item.
        newGamePanel.Toggle (false, false);
        if (InModesSelect ()) {
            modesSelectWidget.AutoHouseAdPageNextItem ();
        } else if (InSecneSelect ()) {
            environmentSelectWidget.AutoHouseAdPageNextItem ();
        }
    }
}
