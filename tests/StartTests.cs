/*
 * Checks the title scene, the coin balance and its counting label, stock selling, the Escape exit
 * dialog and where Play leads, by driving the running game with Run command lines such as frames,
 * key and click. Tests read shared state through Main.Sington() and the GDE data, then assert on
 * the active scene, found objects or the screen text.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// J1, J3, J4, J5, J6: the title scene, money and stock, the exit dialog, the loading scene, Play from the title.
public class StartTests : HostTest
{
	/// <summary>
	/// Read on every use, so it reflects scene loads that earlier Run commands caused.
	/// </summary>
	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	[Fact]
	public void TitleMakesMainAndDataConfigureAndShowsTheMoney()
	{
		Assert.NotNull(GameObject.Find("Main"));
		Assert.NotNull(Object.FindObjectOfType<DataConfigure>());
		int money = Main.Sington().GetUserData().money;
		Assert.Contains("Coins/text = " + money, Host.Screen());
		// a second earning while the label still counts goes on from the number shown
		Text label = Object.FindObjectOfType<Coins>().text;
		Main.EarnMoney(1000);
		Run("frames 25");
		// The second earning lands while the first count is still running, 25 frames in.
		Main.EarnMoney(1000);
		int shown = int.Parse(label.text);
		for (int f = 0; f < 60; f++)
		{
			Run("frames 1");
			// If the second count restarted from the old balance, the label would fall below the
			// number already shown and this would fail.
			Assert.True(int.Parse(label.text) >= shown);
			shown = int.Parse(label.text);
		}
		// After 60 more frames the label has settled on both earnings, money + 2000.
		Assert.Equal(money + 2000, shown);
		// a count started by the end of another keeps its own end
		TextChangeAnimation count = label.GetComponent<TextChangeAnimation>();
		bool ended = false;
		// The inner count starts from the outer count's completion callback, so ended turns true
		// only if that inner callback still runs when its own count finishes.
		count.ChangeNum(money, () => count.ChangeNum(money + 1000, () => ended = true));
		Run("frames 90");
		Assert.True(ended);
	}

	[Fact]
	public void MoneyIsEarnedAndPaidButNeverBelowZero()
	{
		int money = Main.Sington().GetUserData().money;
		Main.EarnMoney(100);
		// Paying the whole balance, money + 100 after earning 100, succeeds and leaves 0; paying 1
		// more then fails and takes nothing.
		Assert.True(Main.PayMoeny(money + 100));
		Assert.False(Main.PayMoeny(1));
		Assert.Equal(0, Main.Sington().GetUserData().money);
	}

	[Fact]
	public void SellingStockCountsDownAndSellsTheLinkedItem()
	{
		foreach (GDEUnLockItemData item in GDEDataExtensions.GetDataList<GDEUnLockItemData>())
		{
			if (item.goodCount <= 0 || string.IsNullOrEmpty(item.firstPurchaseUnlock)) continue;
			GDEUnLockItemData linked = item.firstPurchaseUnlock.TryGetCustom<GDEUnLockItemData>();
			int count = item.goodCount, linkedCount = linked.goodCount;
			Main.SellUnlockItems(item);
			Assert.Equal(count - 1, item.goodCount);
			// Re-read by key, so this checks the stored record: for example 3 becomes 2, and -1
			// stays -1.
			Assert.Equal(linkedCount == -1 ? -1 : linkedCount - 1, GDEDataExtensions.TryGetCustom<GDEUnLockItemData>(linked.Key).goodCount);
			item.goodCount = 0;
			Main.SellUnlockItems(item);
			Assert.Equal(0, item.goodCount);
			Assert.False(Main.CheckUnlockItemsAvailable(item));
			// Only the first qualifying item is tested; if none exists the test fails below.
			return;
		}
		Assert.Fail("the data has no stock item with a linked item");
	}

	[Fact]
	public void EscapeOpensOneExitDialogThatNoClosesAndYesQuits()
	{
		Run("key Escape", "key Escape");
		Assert.Single(Object.FindObjectsOfType<ExitGame>());
		// One frame passes before the dialog is looked up again, giving the close time to take
		// effect.
		Run("click ExitGame.No", "frames 1");
		Assert.Null(GameObject.Find("ExitGame"));
		bool shown = false;
		WelbeVel.MoreGames.MoreGamesManager.GetInstance().ShowEventHandler.AddListener(() => shown = true);
		Run("key Escape", "click ExitGame.ShowMoreGame");
		Assert.True(shown);
		Run("key Escape", "click ExitGame.Yes");
		Assert.True(EngineHost.Quitting);
	}

	[Fact]
	public void EscapeDoesNothingOnTheLoadingScene()
	{
		// The load takes effect on a later frame, so a frame runs before Escape is pressed.
		SceneManager.LoadScene("Loading");
		Run("frames 1", "key Escape");
		Assert.Null(GameObject.Find("ExitGame"));
	}

	[Fact]
	public void FirstPlayStartsARaceWhereEscapeDoesNothing()
	{
		// With no engine start recorded, Play leads straight to a race scene.
		Run("click Cover.PlayGame", "frames 30");
		Assert.StartsWith("ingame", Scene);
		Run("key Escape");
		Assert.Null(GameObject.Find("ExitGame"));
	}

	[Fact]
	public void PlayGoesThroughLoadingToTheGarageOnceAnEngineHasStarted()
	{
		// Recording one engine start makes Play route through Loading to the Garage.
		MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine, 1, false, true);
		Run("click Cover.PlayGame");
		Assert.Equal("Loading", Scene);
		Run("frames 1");
		// After one frame the progress text already shows a percentage above zero.
		Assert.Matches(@"processText = [1-9]\d*%", Run("screen"));
		Run("frames 30");
		Assert.Equal("Garage", Scene);
	}
}
