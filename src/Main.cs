/*
 * Global game state, created on demand by Sington as a GameObject that persists across scene
 * loads. It reads user data and level data from the GDE store and routes the current level to the
 * normal-mode or track-mode field by DataConfigure's current mode. It also keeps the coin balance
 * and item-stock rules. Static wrappers pass sound calls to SoundSetting, and Update opens an exit
 * dialog on Escape outside the loading and in-game scenes.
 */
using UnityEngine;
using System;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class Main : MonoBehaviour
{
	static Main mainSington;
	[SerializeField]
	GameDataEditor.GDELevelData tempNowLevelData;
	#region BaseData
	[SerializeField]
	GameDataEditor.GDEUserData _userData;
	
	/// <summary>
	/// Both getter and setter branch on the current game mode, so the same property reads and
	/// writes different user-data fields per mode.
	/// </summary>
	public int nowModeLevel{
		get{
			return DataConfigure.Singleton().currentGameMode == GameDataEditor.GDEGameModeDataKeys.NormalMode ? GetUserData().nowlevel : GetUserData().nowTrackModelevel;
		}
		set{
			if(DataConfigure.Singleton().currentGameMode == GameDataEditor.GDEGameModeDataKeys.NormalMode){
				GetUserData().nowlevel = value;
			}else{
				GetUserData().nowTrackModelevel = value;
			}
		}
	}
	
	#endregion 

	void Awake ()
	{
		GDEDataExtensions.InitGDEDataManager();
	}
	
	public GameDataEditor.GDELevelData GetNowLevelData(bool forceReload = false){	
		string levelKey = GetLevelDataKey(Sington().GetUserData().nowMode.Key,nowModeLevel);

		// The cached level data is fetched again when forced, when it is empty, or when its key no
		// longer matches the current mode and level.
		if(forceReload || tempNowLevelData.IsNullOrEmpty() || tempNowLevelData.Key != GetLevelDataKey(Sington().GetUserData().nowMode.Key,nowModeLevel)){
			GDEDataExtensions.TryGetCustom<GameDataEditor.GDELevelData>(levelKey,out tempNowLevelData);		
		}
		return tempNowLevelData;
	}
	
	public GameDataEditor.GDELevelData GetNextLevelData(){
		return GetLevelData(Sington().GetUserData().nowMode.Key,nowModeLevel + 1);
	}

	public GameDataEditor.GDELevelData GetLevelData(string gameMode,int levelIndex){	
		string levelKey = GetLevelDataKey(gameMode,levelIndex);
		GameDataEditor.GDELevelData levelData;
		GDEDataExtensions.TryGetCustom<GameDataEditor.GDELevelData>(levelKey,out levelData);
		return levelData;
	}

	/// <summary>
	/// Mode key "M" and level 3 give "Mlevel3".
	/// </summary>
	static string GetLevelDataKey(string gameMode,int levelIndex){
		return gameMode + "level" + levelIndex;
	}
	
	public GameDataEditor.GDEUserData GetUserData(){
		// User data is fetched once under the key "UserData" and then returned from the field.
		if(_userData.IsNullOrEmpty()){
			GDEDataExtensions.TryGetCustom<GameDataEditor.GDEUserData>("UserData",out _userData);
		}
		return _userData;
	}

	//=============================== Zallalin Money Mannager   ======================================//
	public static bool CheckEnoughtMoney(GameDataEditor.GDEUnLockItemData item){
		return CheckEnoughtMoney(item.coin);
	}
	
	public static bool CheckEnoughtMoney(int count){
		return Sington().GetUserData().money >= count;
	}

	public static void EarnMoney(int count, bool playSoundEffect = true){	
		AdjustMoney(count, playSoundEffect);
	}

	public static bool PayMoeny(GameDataEditor.GDEUnLockItemData item,bool playSoundEffect = true){
		bool success = PayMoeny(item.coin,playSoundEffect);
		if(success){
			SellUnlockItems(item);
		}
		return success;
	}

	public static bool PayMoeny(int count,bool playSoundEffect = true){	
		return AdjustMoney(-count, playSoundEffect);
	}

	public static bool AdjustMoney(int countOffset,bool playSoundEffect ){
		// Credits always apply; debits need enough money. With 100 coins, PayMoeny(150) checks for
		// 150, fails, returns false and leaves the balance as it was.
		if(countOffset >= 0 || CheckEnoughtMoney(-countOffset)){
			Sington().GetUserData().money += countOffset;	
			
			if(playSoundEffect){
				MasterAudio.PlaySound("Buy");
			}
			return true;
		}
		
		return false;
	} 
	
	public static bool CheckUnlockItemsAvailable(GameDataEditor.GDEUnLockItemData item){
		// Only a stock of 0 counts as unavailable; -1 (unlimited) and positive counts pass.
		if(item.goodCount == 0){
			return false;
		}
		return true;
	}

	public static void SellUnlockItems(GameDataEditor.GDEUnLockItemData item){
		if(item == null){
			Debug.LogError("GDEUnLockItemData Item is null");
			return;
		}

		if(item.goodCount == -1){//unlimited
			return;
		}
		
		if(item.goodCount > 0){
			item.goodCount -= 1;
			// A first purchase also sells the item named by firstPurchaseUnlock, recursively, so
			// each linked item loses one stock as well.
			if(!string.IsNullOrEmpty(item.firstPurchaseUnlock)){
				GameDataEditor.GDEUnLockItemData nextItem;
				
				GDEDataExtensions.TryGetCustom<GameDataEditor.GDEUnLockItemData>(item.firstPurchaseUnlock,out nextItem);
				
				SellUnlockItems(nextItem);
				
			}
		}else{
			Debug.Log(item.Key + " --> Good have been sell out. Shouldn't be sell again");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			// Escape is ignored in the scene named "Loading" and in any scene whose name contains
			// "ingame".
			if(Application.loadedLevelName == "Loading" || Application.loadedLevelName.Contains("ingame")){
				return;
			}
			
			// The lookup by name stops a second dialog from opening while one exists.
			if(GameObject.Find("ExitGame") == null){
				GameObject go = Instantiate(Resources.Load("ExitGame")) as GameObject;
				go.name = "ExitGame";
			}
		}
	}
	
	public static Main Sington(){
		// mainSington is assigned only here, so the instance created on first access is returned
		// from then on.
		if(mainSington == null){
			
			GameObject go = new GameObject();
			go.name = "Main";
			DontDestroyOnLoad(go);
			mainSington = go.AddComponent<Main>();
			GDEDataExtensions.InitGDEDataManager();
			return mainSington;
		}
		return mainSington;
	}


	public static AudioSource PlaySoundWithReturn(string soundName,float pitch = 1){
		return SoundSetting.PlaySoundWithReturn(soundName,pitch);
	}

	public static void PlaySound(string soundName){
		SoundSetting.PlaySound(soundName);
	}

	public static void StopSound(string id){
		SoundSetting.StopSound(id);
	}

	public static void PlayMusic(string id , float delayTime = 0.5f , bool ignoreTimeScale = true){
		SoundSetting.PlayMusic(id,delayTime,ignoreTimeScale);
	}

	public static void PauseMusic(){
		SoundSetting.PauseMusic();
	}

	public static void ResumeMusic(){
		SoundSetting.ResumeMusic();
	}

	public static void StopMusic(){
		SoundSetting.StopMusic();
	}

}
