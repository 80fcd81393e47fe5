/*
 * Gathers the game's fixed strings: prefab paths, storage keys, audio clip keys, scene names,
 * dialog texts and layer names, plus static helpers that build or read them. Key builders join an
 * enum member's name with fixed text, so renaming an enum member changes the key it produces.
 * Racing scene names follow "ingame" + scene key + time of day. racingSceneName builds that name
 * from the game mode and user data, and the GetCurrent methods read the parts back from the loaded
 * level's name. Layer helpers compare a GameObject's layer with a layer looked up by name.
 */
using UnityEngine;
using GameDataEditor;


public class TrafficRacerResourcePath {

	//预制体的路径
	public const string prefabsPath="Prefabs/";

	/// <summary>
	/// Entries ending in a slash are folders that a file name is appended to, as
	/// GetCollisionEffectPrefabName does with effectPrefabs; the others name one prefab.
	/// </summary>
	public const string uiPrefabs 				= "Prefabs/UI/";
	public const string closeOvertakesScore		= "Prefabs/UI/CloseOvertakesScore";
	public const string challengeNpcsPrefabs	= "Prefabs/ChallengeNpcs/";
	public const string racerPrefabs			= "Prefabs/Racers/";
	public const string roadPrefabs				= "Prefabs/Roads/";
	public const string roadStartPointPrefabs	= "Prefabs/Roads/StartPoint";
	public const string roadMiddlePointPrefabs	= "Prefabs/Roads/MiddlePoint";
	public const string roadFinishPointPrefabs	= "Prefabs/Roads/FinishPoint";
	public const string trafficNpcPrefabs		= "Prefabs/TrafficNpcs/";
	public const string effectPrefabs			= "Prefabs/Effect/";

	public const string loadingPrefab			="Prefabs/UI/Loading";
	public const string storePrefab				="Prefabs/UI/Store";
	public const string achievementPrefab		="Prefabs/UI/Achievement";
	public const string gameCoinsControl		="Prefabs/UI/GameCoins";
	public const string dialogPrefab			="Prefabs/UI/Dialog";
	public const string highScorePrefab			="Prefabs/UI/HighScore";
	public const string rateMenuPrefab			="Prefabs/UI/RateMenu";
	public const string generalLeaderBoardPrefab ="Prefabs/UI/GeneralLeaderBoard";


	/// <summary>
	/// Names are appended to effectPrefabs, so each must be a prefab inside that folder.
	/// </summary>
	private static string[] collisionEffectNames = new string[]{
		"CFXM2_Sparks_Star",
		"CFXM2_SparksHit",
	};

	/// <summary>
	/// The modulo wraps any non-negative index onto the array, e.g. typeIndex 3 with two names
	/// gives index 1, "Prefabs/Effect/CFXM2_SparksHit"; a negative typeIndex leaves a negative
	/// remainder and throws IndexOutOfRangeException.
	/// </summary>
	public static string GetCollisionEffectPrefabName(int typeIndex) {
	
		return effectPrefabs + collisionEffectNames[typeIndex % collisionEffectNames.Length];
	}

}


//游戏中主要的key
public class TrafficRacerPlayerPrefsKeys {

	//声音、音效
	public const string soundValue="SoundValue";
	public const string soundOn="SoundOn";
	public const string musicValue="MusicValue";
	public const string musicOn="MusicOn";

	public const string gameCoins="GameCoins";

	//保存赛车左起第几个值、对应哪种路形、对应游戏模式、游戏场景类型、昼夜模式类型
	public const string currentRacerIndex="CurrentRacerIndex";
	public const string currentRoadType="CurrentRoadType";
	public const string currentGameMode="CurrentGameMode";
	public const string currentSceneType="CurrentSceneType";
	public const string currentTimeType="CurrentTimeType";

	public const string racerUnlock="RacerUnlock";//赛车解锁key值

	public const string engineCurrentLevel= "EngineCurrentLevel";
	/// <summary>
	/// The four UnlockFlagArray keys end with a colon, while their CurrentLevel counterparts do
	/// not.
	/// </summary>
	public const string engineUnlockFlagArray = "EngineUnlockFlagArray:";
	public const string handlingCurrentLevel = "HandlingCurrentLevel";
	public const string handlingUnlockFlagArray = "HandlingUnlockFlagArray:";
	public const string brakingCurrentLevel="BrakingCurrentLevel";
	public const string brakingUnlockFlagArray = "BrakingUnlockFlagArray:";
	public const string frameCurrentLevel="FrameCurrentLevel";
	public const string frameUnlockFlagArray ="FrameUnlockFlagArray:";

	//车身颜色和轮胎配置
	public const string bodyColorCurrentIndex = "BodyColorCurrentIndex";
	public const string bodyColorUnlockFlagArray = "BodyColorUnlockFlagArray:";
	public const string wheelCurrentIndex = "WheelCurrentIndex";
	public const string wheelUnlockFlagArray = "WheelUnlockFlagArray:";

	//保存新纪录的次数
	public const string newRecordCount="NewRecordCount";
	//判断是否已经完成一次获取成就相关任务
	public const string hasGetAchievementRecrod = "HasGetAchievementRecrod";
	//成就页面
	public const string newAchievementRecrod="NewAchievementRecrod";
	public const string startEngine ="StartEngine";//启动发动机
	public const string firstUpgrade="FirstUpgrade";//首次成功升级
	public const string totalUnlockCar="TotalUnlockCar";
	public const string modeUnlock="ModeUnlock";//游戏模式解锁
	public const string totalScoresInONEWAY="TotalScoresInONEWAY";
	public const string totalScoresInTWOWAY="TotalScoresInTWOWAY";
	public const string totalScoresInCHALLENGE="TotalScoresInCHALLENGE";
	public const string totalScoresInTIMETRIAL="TotalScoresInTIMETRIAL";
	public const string totalScoresInTIMEATTACK="TotalScoresInTIMEATTACK";
	public const string rivalDefeated="RivalDefeated";
	public const string totalRivalDefeated="TotalRivalDefeated";
	public const string totalCountdownTimeLeft="TotalCountdownTimeLeft";
	public const string totalDistance="TotalDistance";
	public const string totalDrivingDistance="TotalDrivingDistance";
	public const string totalDrivingTime="TotalDrivingTime";
	public const string totalOvertakes="TotalOvertakes";
	public const string totalOppositeTime="TotalOppositeTime";
	public const string totalOppositeOvertake="TotalOppositeOvertake"; //对向超车
	public const string totalTopSpeedTime="TotalTopSpeedTime";	


	/// <summary>
	/// These static properties return fixed strings like the constants above, but are not
	/// compile-time constants, so they cannot be used where a const is required.
	/// </summary>
	public static string defaultPlayerName {
	
		get {	return "DefaultPlayerName";	}
	}

	public static string defaultTrafficDensity{
	
		get {   return "DefaultTrafficDensity";    }
	}

	/// <summary>
	/// For NormalMode and TimeType.Day this gives "NormalModeDayBestScore"; one key per mode and
	/// time of day.
	/// </summary>
	public static string BestScore(GDEGameModeDataKeys targetMode, TimeType targetTime){	
		
		return targetMode.ToString()+targetTime.ToString()+"BestScore";
	}

	/// <summary>
	/// For NormalMode and rankId 3 this gives "NormalModeHighScore3", with no separator between the
	/// text and the rank.
	/// </summary>
	public static string HighScore(GDEGameModeDataKeys targetMode, int rankId){	
	
		return targetMode.ToString()+"HighScore"+rankId.ToString();
	}

	public static string RateGame {
		get {	return "RateGame";	}
	}
}

public class TrafficRacerAudioControlKeys {

	public const string coinChange="CoinChange";
	public const string gainCoins="GainCoins";
	/// <summary>
	/// The key text is "Buy", not the field's name.
	/// </summary>
	public const string payCoins="Buy";
	public const string coinScrolling="CoinScrolling";
	public const string carUpgrade="CarUpgrade";
	public const string racerHorn="Horn";
	public const string highSpeedHorn="HighSpeedHorn";
	public const string lowSpeedHorn="LowSpeedHorn";
	public const string carGroupHit="CarGroupHit";
	public const string powerUpLoop="PowerUpLoop";
	public const string gameOverDetailShow="GameOverDetailShow";
	public const string winStar="WinStar";
	public const string dialogSoundLoseData="DialogSoundLoseData";
	public const string dialogSoundPayCoins="DialogSoundPayCoins";


	public const string bgMusicUI="BgMusicUI";
	public const string bgMusicGarage="BgMusicGarage";
	public const string bgMusicNormal="BgMusicNormal";
	public const string bgMusicTrack="BgMusicTrack";
	public const string bgMusicEndLess="BgMusicEndLess";
	public const string bgMusicChallenge="BgMusicChallenge";
	public const string bgMusicCasual="BgMusicCasual";

	public const string customBodyColor="CustomBodyColor";
	public const string customWheel="CustomWheel";
	/// <summary>
	/// All four upgrade keys share the text "CarUpgrade", the same as carUpgrade, so they select
	/// one clip.
	/// </summary>
	public const string upgradeEngine="CarUpgrade";
	public const string upgradeBrake="CarUpgrade";
	public const string upgradeGearbox="CarUpgrade";
	public const string upgradeFrame="CarUpgrade";
	public const string trafficGreed="TrafficGreed";
	public const string trafficRed="TrafficRed";
	public const string unlock="Unlock";
	
	public const string carCrash="carCrash";

	//根据游戏模式类型返回相应场景的背景音乐
	public static string bgMusicRaceingScene(GDEGameModeDataKeys targetMode) {
		
		// Each of the five listed modes gets its own track; any other value falls back to
		// bgMusicNormal.
		if(targetMode==GDEGameModeDataKeys.NormalMode)
			return bgMusicNormal;
		else if(targetMode==GDEGameModeDataKeys.TrackMode)
			return bgMusicTrack;
		else if(targetMode ==GDEGameModeDataKeys.EndLessMode)
			return bgMusicEndLess;
		else if(targetMode ==GDEGameModeDataKeys.ChallengeMode)
			return bgMusicChallenge;
		else if(targetMode ==GDEGameModeDataKeys.CasualMode)
			return bgMusicCasual;
		
		return bgMusicNormal;
	}

}

public class TrafficRacerSceneNames {

	public const string coverSceneName 				="Cover";
	public const string garageSceneName 			="Garage";
	public const string modesSelectSceneName		="ModesSelect";
	public const string environmentSelectSceneName	="EnvironmentSelect";

	//根据游戏模式类型返回相应跑车场景名（不同昼夜模式相同场景名相同）
	public static string racingSceneName(DataConfigure dataConfiure,ref GDESceneDataKeys sceneType, ref TimeType timeType) {

		string targetSceneKey=string.Empty;

		// Modes other than Normal and Track take the scene and day or night from the user's
		// nowScene; those two take the scene from the current level's belongScene and pick the
		// time at random.
		if(dataConfiure.currentGameMode!=GDEGameModeDataKeys.NormalMode&&(dataConfiure.currentGameMode!=GDEGameModeDataKeys.TrackMode)) {
		
			GDESceneData nowScene=(Main.Sington().GetUserData()).nowScene;
			targetSceneKey =nowScene.Key;
			timeType=nowScene.inDayTime ? TimeType.Day:TimeType.Night;

		}else {

			targetSceneKey=Main.Sington().GetNowLevelData(false).belongScene;
			// Random.Range with int arguments yields 0 to 99, so even and odd, and thus Day and
			// Night, are equally likely.
			timeType= Random.Range(0,100)%2==0? TimeType.Day:TimeType.Night;

		}
		
		// Enum.Parse throws ArgumentException unless the key is exactly a member name of
		// GDESceneDataKeys; the match is case-sensitive.
		sceneType=(GDESceneDataKeys)System.Enum.Parse(typeof(GDESceneDataKeys),targetSceneKey);
		
		// Both ref outputs are set before the name is built, so callers receive the chosen scene
		// and time with it.
		return racingSceneName(sceneType,timeType);
	}

	//不使用GameModeDataKeys参数，在模式选择之前做判断时使用
	public static string racingSceneName(GDESceneDataKeys sceneType,TimeType timeType){

		// E.g. a scene key K with TimeType.Night gives "ingameKNight"; the GetCurrent methods
		// below expect exactly this form.
		return "ingame"+sceneType.ToString()+timeType.ToString();
	}

	//返回当前游戏场景名
	public static void GetCurrentSceneTypeName(ref GDESceneDataKeys sceneType) {
		
		string sceneName=Application.loadedLevelName;
		
		// Outside a racing scene sceneType keeps the value the caller passed in.
		if(!sceneName.Contains("ingame"))
			return;
		
		// Replace removes every occurrence, so "ingameKDay" becomes "K"; a scene key whose own
		// name contains "Day", "Night" or "ingame" would be cut as well and then fail to parse.
		sceneName=sceneName.Replace("ingame", string.Empty);
		sceneName=sceneName.Replace(TimeType.Day.ToString(), string.Empty);
		sceneName=sceneName.Replace(TimeType.Night.ToString(), string.Empty);
		
		sceneType=(GDESceneDataKeys)System.Enum.Parse(typeof(GDESceneDataKeys),sceneName);
	}

	//返回当前游戏的时间类型名
	public static void GetCurrentTimeTypeName(ref TimeType timeType){
		
		string sceneName=Application.loadedLevelName;
		
		if(!sceneName.Contains("ingame"))
			return;
		
		// The name is tested for the passed value's text; with only Day and Night, flipping a
		// mismatched value yields the one in the name, and a matching value is left unchanged.
		if(!sceneName.Contains(timeType.ToString()))
			timeType=timeType==TimeType.Day?TimeType.Night : TimeType.Day;
	}
}

public class TrafficRacerDialogMessage {
	
	/// <summary>
	/// The \n splits the message over two lines in the dialog.
	/// </summary>
	public const string noEnoughCoins		 ="Not Enough Coins!\nDo you want to buy Some?";
	public const string checkinternet="Please check your internet connection";
	public const string notAdCheckinternet ="No Ad Available!\nPLEASE CHECK YOUR INTERNET CONNECTION.";
	public const string loseData				="The data won't be saved, if you leave!"; 
	
}

//关于游戏中Layer和Tag的管理
public class TrafficRacerLayersAndTags {

	public const string roadCollisionLayerName 		="RoadCollision";
	public const string trafficNpcLayerName 		="TrafficNpc";
	public const string challengeNpcLayerName 		="ChallengeNpc";
	public const string npcMakerLayerName			="NpcMaker";
	public const string racerLayerName 				="Racer";


	/// <summary>
	/// These four wrappers test the collider's GameObject, not the collider itself, against one of
	/// the layer names above.
	/// </summary>
	public static bool IsRacerLayerCollider(Collider other) {
	
		return IsTargetLayer (other.gameObject, racerLayerName);
	}

	public static bool IsTrafficNpcLayerCollider(Collider other) {

		return IsTargetLayer (other.gameObject, trafficNpcLayerName);
	}
	
	public static bool IsChallengeNpcLayerCollider(Collider other) {
		
		return IsTargetLayer (other.gameObject, challengeNpcLayerName);
	}
	
	public static bool IsRoadCollisionLayerCollider(Collider other) {
		
		return IsTargetLayer (other.gameObject, roadCollisionLayerName);
	}

	//判断某个GameObject是否属于某个Layer
	public static bool IsTargetLayer(GameObject obj, string layer) {

		// NameToLayer returns -1 for a name that is not a defined layer, which no GameObject layer
		// equals, so the check is then false.
		return obj.layer==LayerMask.NameToLayer(layer);
	}

}
