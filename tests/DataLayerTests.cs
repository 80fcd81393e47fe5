/*
 * Checks that saved progress outlives a restart. Each test points EngineHost.DataFolder at its own
 * new temp folder, and EngineHost.Reset stands in for relaunching. After each reset the user
 * record is loaded again by its "UserData" key and compared.
 */
using System;
using System.IO;
using GameDataEditor;
using UnityEngine;
using Xunit;

// J2: saved progress is read after a restart and resets to its default, on a fresh, empty save folder.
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

		// Reset_money must bring back the starting amount at once and keep it through another
		// restart.
		user.Reset_money();
		Assert.Equal(money, user.money);
		EngineHost.Reset();
		Assert.Equal(money, LoadUser().money);
	}
}
