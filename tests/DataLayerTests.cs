using System;
using System.IO;
using ExtensityMethodLibrary;
using GameDataEditor;
using UnityEngine;
using Xunit;

// J2 and the rules of the GDE data layer, each test on a fresh, empty save folder.
[Collection("Engine")]
public class DataLayerTests : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), "tr-data-" + Guid.NewGuid().ToString("N"));

	public DataLayerTests()
	{
		Directory.CreateDirectory(folder);
		EngineHost.DataFolder = folder;
		EngineHost.Reset();
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}

	static GDEUserData LoadUser()
	{
		GDEUserData user;
		Assert.True(GDEDataExtensions.TryGetCustom("UserData", out user));
		return user;
	}

	[Fact]
	public void SavedProgressIsReadAfterRestartAndResetsToDefault()
	{
		GDEUserData user = LoadUser();
		int money = user.money;
		user.money = money + 1234;
		user.nowScene = "Desert".TryGetCustom<GDESceneData>();

		EngineHost.Reset();
		user = LoadUser();
		Assert.Equal(money + 1234, user.money);
		Assert.Equal("Desert", user.nowScene.Key);

		user.Reset_money();
		Assert.Equal(money, user.money);
		EngineHost.Reset();
		Assert.Equal(money, LoadUser().money);
	}

	[Fact]
	public void SavedValueWinsOverData()
	{
		GDECarData car = "car2".TryGetCustom<GDECarData>();
		Assert.False(car.isunlock);
		car.isunlock = true;
		car.nowpaint = car.paint_list[1];

		car = "car2".TryGetCustom<GDECarData>();
		Assert.True(car.isunlock);
		Assert.Equal(1, car.paint_list.GetElementIndex(car.nowpaint));
	}

	[Fact]
	public void MissingRecordGivesNullAndFalse()
	{
		GDELevelData level;
		Assert.False(GDEDataExtensions.TryGetCustom("Normallevel999", out level));
		Assert.Null(level);
		Assert.True(level.IsNullOrEmpty());
		Assert.Equal(-1, GDEDataExtensions.GetDataList<GDECarData>().GetElementIndex("car999"));
	}

	[Fact]
	public void DataListKeepsFileOrder()
	{
		string text = File.ReadAllText(Path.Combine(EngineHost.ResourcesFolder, "gde_data.json"));
		var rows = GDEDataExtensions.GetDataList<GDEHighScoreData>();
		Assert.True(rows.Count > 1);
		for (int i = 1; i < rows.Count; i++)
			Assert.True(text.IndexOf("\"" + rows[i - 1].Key + "\"") < text.IndexOf("\"" + rows[i].Key + "\""));
	}

	[Fact]
	public void ModeKeysParseToTheModeEnum()
	{
		Assert.Equal(GDEGameModeDataKeys.NormalMode, ExtensityMethod.ParseEumn<GDEGameModeDataKeys>("Normal"));
		Assert.Equal(GDEGameModeDataKeys.CasualMode, ExtensityMethod.ParseEumn<GDEGameModeDataKeys>("CasualModel"));
		Assert.Equal(GDEGameModeDataKeys.TrackMode, ExtensityMethod.ParseEumn<GDEGameModeDataKeys>("TrackMode"));
		foreach (GDEGameModeData mode in GDEDataExtensions.GetDataList<GDEGameModeData>())
			Assert.NotEqual(GDEGameModeDataKeys.None, ExtensityMethod.ParseEumn<GDEGameModeDataKeys>(mode.Key));
	}
}
