/*
 * Keeps one persistent DataConfigure object that tracks the current game mode, scene and time
 * type, owns the high-score tables, stores a few player preferences and routes scene loads and
 * panel pushes. Singleton() instantiates the DataConfigure prefab from Resources when no instance
 * is registered. Awake registers the first instance, destroys any later copy, splits every
 * high-score entry by game mode into one-way and two-way lists, and keeps the object across scene
 * loads. The high-score methods treat each list as ordered best first: DetectNewHighScore compares
 * only against the last entry, and AddNewHighScore shifts weaker entries down in place.
 */
using UnityEngine;
using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ExtensityMethodLibrary;
using GameDataEditor;

public class DataConfigure : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and read by Singleton(). While it is non-null, each further
    /// DataConfigure destroys itself in Awake.
    /// </summary>
    private static DataConfigure _dataConfigure;

    /// <summary>
    /// None marks the mode as not yet read; the currentGameMode getter replaces it from the user
    /// data on first access.
    /// </summary>
    [SerializeField]
    private GDEGameModeDataKeys _currentGameMode = GDEGameModeDataKeys.None;

    // current game mode
    public GDEGameModeDataKeys currentGameMode
    {
        get
        {
            // If the user data's mode key parses to None, the cache stays None and the key is
            // parsed again on every access.
            if (_currentGameMode == GDEGameModeDataKeys.None)
            {
                _currentGameMode = ParseEumn<GDEGameModeDataKeys>(Main.Sington().GetUserData().nowMode.Key);
            }
            return _currentGameMode;

        }
    }

    public bool InLevelMode
    {
        get
        {
            return currentGameMode == GDEGameModeDataKeys.NormalMode || currentGameMode == GDEGameModeDataKeys.TrackMode;
        }
    }


    public TimeType currentTimeType;

    public GDESceneDataKeys currentSceneType = GDESceneDataKeys.City;



    /// <summary>
    /// One record per game mode other than None, each holding that mode's one-way and two-way
    /// lists; filled by InitAllHighScores.
    /// </summary>
    [SerializeField]
    private List<ModeHighScoreRecords> modeHighScoreRecords = new List<ModeHighScoreRecords>();

    /// <summary>
    /// Every high-score entry before splitting; GetAllPlayerList(ref List) collects player names
    /// from it.
    /// </summary>
    [SerializeField]
    private List<GDEHighScoreData> allHighScores = new List<GDEHighScoreData>();

    public static T ParseEumn<T>(string valueString)
    {
        return ExtensityMethod.ParseEumn<T>(valueString);
    }



    public DataConfigure()
    {
    }

    public static DataConfigure Singleton()
    {
        if (_dataConfigure == null)
        {
            // If the loaded prefab is active, Unity runs Awake during this Instantiate call. The
            // new instance therefore registers itself and builds the high-score tables before
            // GetComponent below returns.
            GameObject dataGameObject = ((GameObject)GameObject.Instantiate(Resources.Load("DataConfigure")));
            if (dataGameObject == null)
            {
                return null;
            }
            _dataConfigure = dataGameObject.GetComponent<DataConfigure>();
            if (_dataConfigure == null)
            {
                Debug.LogError("DataConfigure Get Error ");
            }
            _dataConfigure.CheckTimeType();
            _dataConfigure.CheckSceneType();
        }
        return _dataConfigure;
    }


    #region machine parameter OR other


    public void CheckTimeType()
    {
    }

    public void CheckSceneType()
    {
    }
    #endregion

    public void InitAllHighScores()
    {
        // Replaces allHighScores with every stored entry. remainingHighScores is a separate list
        // that the culling below empties, so allHighScores keeps all entries.
        allHighScores = GDEDataExtensions.GetDataList<GDEHighScoreData>();
        List<GDEHighScoreData> remainingHighScores = new List<GDEHighScoreData>();
        remainingHighScores.AddRange(allHighScores);
        List<string> gameModeNames = new List<string>();
        gameModeNames.AddRange(System.Enum.GetNames(typeof(GDEGameModeDataKeys)));
        // The check for unmatched entries in remainingHighScores is left out, because they are
        // simply dropped.
        gameModeNames.Remove("None");
        // For each mode name except None, the matching entries are moved out of
        // remainingHighScores, so each entry is assigned to at most one mode.
        for (int i = 0; i < gameModeNames.Count; i++)
        {
            ModeHighScoreRecords records = new ModeHighScoreRecords();
            records.gameMode = ParseEumn<GDEGameModeDataKeys>(gameModeNames[i]);
            CullModeHighScore(ref remainingHighScores, ref records);
            modeHighScoreRecords.Add(records);
        }
    }

    //将数据分割成gameMode数组
    public void CullModeHighScore(ref List<GDEHighScoreData> list, ref ModeHighScoreRecords targetGameMode)
    {
        CullModeHighScore(ref list, targetGameMode.gameMode.ToString(), ref targetGameMode.oneWayHighScoreList, ref targetGameMode.twoWayHighScoreList);
    }

    //将数据分割成gameMode数组
    public void CullModeHighScore(ref List<GDEHighScoreData> list, string targetGameMode, ref List<GDEHighScoreData> oneWayHighScore, ref List<GDEHighScoreData> twoWayHighScore)
    {
        // Entries whose belongGameMode string equals the mode name move into the one-way or
        // two-way list according to oneWayFlag, keeping their order from the source list. Entries
        // for other modes stay in list for the next mode.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].belongGameMode == targetGameMode)
            {
                if (list[i].oneWayFlag)
                {
                    oneWayHighScore.Add(list[i]);
                    list.RemoveAt(i);
                    // RemoveAt shifts the following entries down one place, so stepping back makes
                    // the next pass read the same index again and no entry is skipped.
                    i--;
                }
                else
                {
                    twoWayHighScore.Add(list[i]);
                    list.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    //检测是否下了分数
    public bool DetectNewHighScore(GDEGameModeDataKeys targetGameMode, bool oneWayFlag, int score, float distance)
    {
        bool result = false;
        List<GDEHighScoreData> detectionList = GetHighScoreList(targetGameMode, oneWayFlag);
        // Needs a record for the mode and at least one entry in the chosen list. The last entry is
        // the lowest, so beating it means the result will place.
        GDEHighScoreData lastData = detectionList[detectionList.Count - 1];
        // Score decides first and distance breaks ties. Score 500 at distance 900 beats 500 at
        // 800, but an exact tie on both does not count as new.
        if (score > lastData.score || (score == lastData.score && distance > lastData.distance))
        {
            result = true;
        }
        return result;
    }

    //将新纪录数据压入数据库
    public int AddNewHighScore(GDEGameModeDataKeys targetGameMode, bool oneWayFlag, string playerName, int score, float distance)
    {
        int index = -1;
        List<GDEHighScoreData> detectionList = GetHighScoreList(targetGameMode, oneWayFlag);
        // Walks up from the lowest entry. Each entry the new result beats is copied one place
        // down, and at the first entry it does not beat, the new values go just below it. Example
        // with scores 300, 200, 100 and a new 250: index 2 is beaten but is the last, so nothing
        // is copied. Index 1 is copied to 2. Index 0 is not beaten, so 250 goes into index 1 and 1
        // is returned, leaving 300, 250, 200.
        for (int i = (detectionList.Count - 1); i >= 0; i--)
        {
            GDEHighScoreData itemHighScore = detectionList[i];
            if (score > itemHighScore.score || (score == itemHighScore.score && distance > itemHighScore.distance))
            {
                if (i != (detectionList.Count - 1))
                {
                    // Copying down overwrites entry i + 1, so the list length never changes and
                    // the old lowest values are lost whenever any entry is beaten.
                    GDEHighScoreData beforeHightScore = detectionList[i + 1];
                    beforeHightScore.playerName = itemHighScore.playerName;
                    beforeHightScore.score = itemHighScore.score;
                    beforeHightScore.distance = itemHighScore.distance;
                    if (i == 0)
                    {
                        // When even the top entry is beaten, no higher entry stops the loop, so
                        // the new values go into index 0 here and 0 is returned.
                        GDEHighScoreData tempHighScore = detectionList[i];
                        SetHighScoreValues(ref tempHighScore, playerName, score, distance);
                        index = i;
                    }
                }
            }
            else
            {
                // If even the last entry is not beaten, i equals Count - 1 and the loop stops
                // without writing, so -1 is returned.
                if (i != (detectionList.Count - 1))
                {
                    GDEHighScoreData tempHighScore = detectionList[i + 1];
                    SetHighScoreValues(ref tempHighScore, playerName, score, distance);
                    index = i + 1;
                }
                break;
            }
        }
        return index;
    }

    private void SetHighScoreValues(ref GDEHighScoreData target, GDEHighScoreData newValue)
    {
        SetHighScoreValues(ref target, newValue.playerName, newValue.score, newValue.distance);
    }


    private void SetHighScoreValues(ref GDEHighScoreData target, string playerName, int score, float distance)
    {
        target.playerName = playerName;
        target.score = score;
        target.distance = distance;
    }

    public GDEHighScoreData GetHighScore(GDEGameModeDataKeys targetGameMode, string playerName, bool oneWayFlag)
    {
        return GetHighScoreList(targetGameMode).GetHighScore(playerName, oneWayFlag);
    }

    public List<GDEHighScoreData> GetHighScoreList(GDEGameModeDataKeys targetGameMode, bool oneWayFlag)
    {
        ModeHighScoreRecords records = GetHighScoreList(targetGameMode);
        // A mode with no record, such as None, leaves records null here, so callers must pass a
        // mode that InitAllHighScores created.
        return oneWayFlag ? records.oneWayHighScoreList : records.twoWayHighScoreList;
    }

    public ModeHighScoreRecords GetHighScoreList(GDEGameModeDataKeys targetGameMode)
    {
        for (int i = 0; i < modeHighScoreRecords.Count; i++)
        {
            if (modeHighScoreRecords[i].gameMode == targetGameMode)
            {
                return modeHighScoreRecords[i];
            }

        }
        return null;
    }

    public void GetAllPlayerList(ref List<string> playerList)
    {
        GetAllPlayerList(ref playerList, allHighScores);
    }

    public void GetAllPlayerList(ref List<string> playerList, List<GDEHighScoreData> highScoreList)
    {
        // Clears the target first, then adds each non-empty name once, in the order of its first
        // appearance.
        playerList.Clear();
        for (int i = 0; i < highScoreList.Count; i++)
        {
            if (!string.IsNullOrEmpty(highScoreList[i].playerName) && !playerList.Contains(highScoreList[i].playerName))
            {
                playerList.Add(highScoreList[i].playerName);
            }
        }
    }

    void Awake()
    {
        // If an instance is already registered, this copy destroys its own GameObject, so only the
        // first survives across scene loads.
        if (_dataConfigure != null)
        {
            Destroy(gameObject);
        }
        else
        {
            _dataConfigure = this;
            // High scores are built before the object is marked persistent and before Singleton()
            // returns, so the lookup methods can be used right away.
            InitAllHighScores();
            DontDestroyOnLoad(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    public string LoadDefaultPlayerName()
    {
        // Returns "Player" when no name was saved; the 0.25 traffic density default below works
        // the same way.
        return PlayerPrefs.GetString(TrafficRacerPlayerPrefsKeys.defaultPlayerName, "Player");
    }

    public void SaveDefaultPlayerName(string playerName)
    {
        PlayerPrefs.SetString(TrafficRacerPlayerPrefsKeys.defaultPlayerName, playerName);
    }

    public float LoadDefaultTrafficDensity()
    {
        return PlayerPrefs.GetFloat(TrafficRacerPlayerPrefsKeys.defaultTrafficDensity, 0.25f);
    }

    public void SaveDefaultTrafficDensity(float density)
    {
        PlayerPrefs.SetFloat(TrafficRacerPlayerPrefsKeys.defaultTrafficDensity, density);
    }

    public int LoadNewReocrdCount()
    {
        return PlayerPrefs.GetInt(TrafficRacerPlayerPrefsKeys.newRecordCount, 0);
    }

    public void IncreaseNewReocrdCount()
    {
        // Reads the stored count, adds one and writes it back; the count starts from 0 when
        // nothing is stored.
        PlayerPrefs.SetInt(TrafficRacerPlayerPrefsKeys.newRecordCount, LoadNewReocrdCount() + 1);
        LoadNewReocrdCount();
    }
    #region Scene
    public void SetGameMode(GDEGameModeData gameMode)
    {
        // Updates the cached enum and the user data's mode together, so the lazy getter and the
        // user data agree.
        _currentGameMode = ParseEumn<GDEGameModeDataKeys>(gameMode.Key);
        Main.Sington().GetUserData().nowMode = gameMode;
    }

    /// <summary>
    /// Load cover Scene.
    /// </summary>
    public void LoadCoverScene()
    {
        LoadScene("Cover");
    }

	/// <summary>
	/// Load garage Scene.
	/// </summary>
	public void LoadGarageScene(Button evt)
	{
		// The Button argument is not read; this overload only forwards, as PushShopWidget(Button)
		// does.
		LoadGarageScene ();
	}

	[ContextMenu("LoadGarageScene")]
    public void LoadGarageScene()
    {
        // While the TotalStartEngine achievement value is 0 or less, the garage is skipped and the
        // racing scene loads directly.
        if (MissionSystem.GetAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine) <= 0)
        {
            LoadRacingScene();
        }
        else
        {
            LoadScene("Garage");
        }
    }

    [ContextMenu("LoadRacingScene")]
    public void LoadRacingScene()
    {
        // Passes this object, the scene type and the time type by reference, so racingSceneName
        // can change currentSceneType and currentTimeType before the name is built.
        // LoadTargetRacingScene below passes the current values unchanged.
        LoadScene(TrafficRacerSceneNames.racingSceneName(this, ref currentSceneType, ref currentTimeType));
    }

    [ContextMenu("LoadTargetRacingScene")]
    public void LoadTargetRacingScene()
    {
        LoadScene(TrafficRacerSceneNames.racingSceneName(currentSceneType, currentTimeType));
    }

    public void ReloadScene()
    {
        // Goes through LoadRacingScene, so a reload may change the scene and time type as
        // described there.
        LoadRacingScene();
    }
    #endregion



    void LoadScene(string loadingTargetSceneValue)
    {
        // Every scene change goes through Loading.LoadScene, with the scene named Loading as the
        // second argument.
        Loading.LoadScene(loadingTargetSceneValue, "Loading", true);
    }

    #region WINDOW

    /// <summary>
    /// Pushs the modes select widget.
    /// </summary>
    public void PushModesSelectWidget()
    {

        WidgetManager.Instance.Push(WidgetName.ModesSelectPanel);
    }

    //push environment select widget.
    public void PushEnvironmentSelectWidget()
    {
        WidgetManager.Instance.Push(WidgetName.ScenePanel);
    }

    public void PushLevelSelectWidget()
    {
        WidgetManager.Instance.Push(WidgetName.LevelSelectPanel);
    }

    //push shop widget.
    public void PushShopWidget()
    {
        PushShopWidget(null);
    }

    //push shop widget.
    public void PushShopWidget(Button evt)
    {
        WidgetManager.Instance.Push(WidgetName.ShopPanle);

    }

    public void PushSubmitWidget(GDEGameModeDataKeys gameMode, bool oneWayFlag, int score, float distance, System.Action<int> successAction, System.Action failAction)
    {
        // Pushes the submit panel and hands the score data and both callbacks to its SubmitMenu
        // component. The panel's object must carry SubmitMenu, or the InitSubmit call fails on
        // null.
        SubmitMenu submitMenu = WidgetManager.Instance.Push(WidgetName.SubmitPanel).gameObject.GetComponent<SubmitMenu>();
        submitMenu.InitSubmit(gameMode, oneWayFlag, score, distance, successAction, failAction);
    }

    /// <summary>
    /// -1 is also the value AddNewHighScore returns when no entry was replaced.
    /// </summary>
    public void PushHighScoreWidget(GDEGameModeData targetGameMode, bool inOneWayFlag, int newRecordIndex = -1)
    {        
        HighScore highScore = WidgetManager.Instance.Push(WidgetName.HighScorePanel).gameObject.GetComponent<HighScore>();
        highScore.Show(targetGameMode, inOneWayFlag, newRecordIndex);
    }


    //pop widget.
    public void PopWidget()
    {
        WidgetManager.Instance.Pop();
    }

    public void ShowNoEnoughCoinsDialog()
    {
        // PushShopWidget is passed by name as a string along with this GameObject; renaming the
        // method would not update that string.
        InfoWindowsCtrl.AddInfo(gameObject, TrafficRacerDialogMessage.noEnoughCoins, "PushShopWidget", false);
    }

    public void ShowNoAdDialog()
    {
        InfoWindowsCtrl.AddInfo(gameObject, "No Ad Available!\nPLEASE CHECK YOUR INTERNET CONNECTION.", string.Empty, true);
    }
    #endregion
}
