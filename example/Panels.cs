using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using milaTor.Widget;

/// <summary>
/// The menu panels WidgetManager loads by WidgetName (Resources path = the member name): mode, scene and
/// level select, a mode's high scores, the general leaderboard and the achievements, with their item templates.
/// </summary>
public static partial class Scenes
{
	static partial void RegisterPanels()
	{
		EngineHost.RegisterPrefab("ModesSelectPanel", () => BuildCarouselPanel<ModesSelect, ModesSelectItem, GDEGameModeData, ModesSelectItemLaneButton>("ModesSelectPanel", "one-way", "two-way"));
		EngineHost.RegisterPrefab("ScenePanel", () => BuildCarouselPanel<EnvironmentSelect, EnvironmentItem, GDESceneData, EnvironmentItemTimeButtons>("ScenePanel", "day", "night"));
		EngineHost.RegisterPrefab("LevelSelectPanel", BuildLevelSelectPanel);
		EngineHost.RegisterPrefab("HighScorePanel", BuildHighScorePanel);
		EngineHost.RegisterPrefab("GeneraLeaderBoardPanel", BuildLeaderBoardPanel);
		EngineHost.RegisterPrefab("AchievementPanel", BuildAchievementPanel);
	}

	static GameObject BuildCarouselPanel<TSelect, TItem, TData, TOption>(string name, string optionOne, string optionTwo)
		where TSelect : ModeOrEnvironmentSelect<TItem, TData, TOption, TSelect>
		where TItem : ModeOrEnvironmentItem<TItem, TData, TOption, TSelect>
		where TData : IGDEData, IGDEPropertyIcon, IGDEPropertyUnLockItem, IGDEPropertyIsunlock, IGDEPropertyShowName, new()
		where TOption : ModeOrEnvironmentItemOptionButtons<TItem, TData, TOption, TSelect>
	{
		TSelect select = Make<TSelect>(name);
		// the ring the items are cloned onto, and its pager (one page per item on the ring)
		select.rotationRoot = Make<SetPositionCircles>("rotationRoot", select);
		select.selectTypeRotation = Make<SelectTypeRotation>("selectTypeRotation", select);
		select.selectTypeRotation.circles = select.rotationRoot;
		select.sortChild = Make<SortChildSiblingIndex>("sortChild", select);
		// the lane (day / night) buttons of the centred item, with their lock and chosen markers
		TOption option = Make<TOption>("optionButton", select);
		option.selectTypRotation = select.selectTypeRotation;
		option.panelToggleItem = Make<ToggleItem>("panelToggleItem", option);
		option.optionOneLockFlag = MenuLabel(option, optionOne + " locked");
		option.optionOneSelectItem = MenuLabel(option, optionOne + " chosen");
		option.optionTwoLockFlag = MenuLabel(option, optionTwo + " locked");
		option.optionTwoSelectItem = MenuLabel(option, optionTwo + " chosen");
		select.optionButton = option;
		// the item template (off the ring, hidden once cloned): its unlock offer shows the coin price
		TItem item = Make<TItem>("item", select);
		item.lockitem = MenuLockPanel<LockedItem>("lockitem", item);
		item.lockitemToggleItem = Make<ToggleItem>("lockitemToggleItem", item);
		item.selectedFlags.Add(MenuLabel(item, "selected"));
		select.itemPrefab = item;
		return select.gameObject;
	}

	static GameObject BuildLevelSelectPanel()
	{
		LevelSelect select = Make<LevelSelect>("LevelSelectPanel");
		// nothing in src calls InitLevels: the panel fills itself each time it is shown
		select.gameObject.AddComponent<Widget>().showMessage = "InitLevels";
		select.maker = Make<LevelListMaker>("maker", select);
		// the level icon template; LevelListMaker names its clones copyLevel_<i>
		LevelIcon icon = Make<LevelIcon>("copyLevel", select.maker);
		icon.lockimage = Make<Image>("lockimage", icon);
		MenuLabel(icon.lockimage, "locked");
		select.maker.copyLevel = icon.gameObject;
		select.levelTaskInfoToggleItem = Make<ToggleItem>("levelTaskInfoToggleItem", select);
		select.levelTaskMultiRewardFlag = MenuLabel(select, "double reward");
		select.levelTaskMultiRewardUnlock = MenuLockPanel<UnlockTypePanel>("levelTaskMultiRewardUnlock", select);
		// the price of doubling a level's reward (an inspector value in the game)
		select.levelTaskMultiRewardUnlock.SetUnlockType(GDEDataExtensions.TryGetCustom<GDEUnLockItemData>("carPaintUnlock"));
		return select.gameObject;
	}

	static GameObject BuildHighScorePanel()
	{
		HighScore table = Make<HighScore>("HighScorePanel");
		table.itemParent = MenuChild("itemParent", table);
		for (int i = 1; i <= 5; i++)
		{
			HighScoreItem row = Make<HighScoreItem>("row" + i, table.itemParent);
			// the new-record highlight: shown at full size at once, hidden at size 0
			UITween flag = Label("newRecordFlag", row, "NEW RECORD").gameObject.AddComponent<UITween>();
			flag.tweenPosition = false;
			flag.tweenScale = true;
			flag.hideScale = Vector3.zero;
			row.selectedFlagUItween.Add(flag);
		}
		// what the editor's GetItems collected
		table.GetItems();
		return table.gameObject;
	}

	static GameObject BuildLeaderBoardPanel()
	{
		GeneralLeaderBoard board = Make<GeneralLeaderBoard>("GeneraLeaderBoardPanel");
		// nothing in src calls FreshInfos: the board fills itself each time it is shown
		board.showMessage = "FreshInfos";
		// the modes whose best scores are summed (all with high-score rows in the data)
		board.targetModes.AddRange(new[] { GDEGameModeDataKeys.NormalMode, GDEGameModeDataKeys.TrackMode, GDEGameModeDataKeys.EndLessMode, GDEGameModeDataKeys.ChallengeMode });
		board.itemParent = MenuChild("itemParent", board);
		for (int i = 1; i <= 5; i++)
		{
			GeneralLeaderBoardItem row = Make<GeneralLeaderBoardItem>("row" + i, board.itemParent);
			// one score per mode and lane: one-way then two-way
			row.modeScoreText = new List<Text>();
			foreach (GDEGameModeDataKeys mode in board.targetModes)
			{
				row.modeScoreText.Add(Make<Text>(mode + "OneWay", row));
				row.modeScoreText.Add(Make<Text>(mode + "TwoWay", row));
			}
		}
		board.GetItems();
		return board.gameObject;
	}

	static GameObject BuildAchievementPanel()
	{
		Achievement panel = Make<Achievement>("AchievementPanel");
		// nothing in src calls FreshInfo: the list fills itself each time it is shown
		panel.showMessage = "FreshInfo";
		panel.itemParent = Make<VerticalLayoutGroup>("itemParent", panel);
		// the row template, one clone per achievement
		panel.itemPrefab = Make<AchievementItem>("item", panel);
		panel.itemPrefab.achievement = panel;
		// the row's claim button: its tween hides it on a locked row and takes it away once claimed
		Button claim = LabelButton("claim", panel.itemPrefab, "CLAIM");
		claim.onClick.AddListener(panel.itemPrefab.OnClaim);
		UITween claimTween = OutOfView(claim, null);
		claimTween.showTargetPosition = claimTween.hidePosition;
		panel.itemPrefab.uitweenObjectList.Add(claim.gameObject);
		panel.itemPrefab.GetUITweens();
		// claim all, shown while a reward waits
		Button claimAll = LabelButton("claimAllButton", panel, "CLAIM ALL");
		claimAll.onClick.AddListener(panel.ClaimAllAchievement);
		panel.claimAllButton = claimAll.gameObject;
		// a claim credits its coins through these, with the "+N" popup
		panel.rewardRespones = MenuReward("rewardRespones", panel);
		panel.totalRewardRespones = MenuReward("totalRewardRespones", panel);
		return panel.gameObject;
	}

	static RewardResponses MenuReward(string name, Component parent)
	{
		RewardResponses reward = Make<RewardResponses>(name, parent);
		reward.cashAnim = Make<GetRewardAnim>("cashAnim", reward);
		Make<Text>("text", reward.cashAnim);
		return reward;
	}

	/// <summary>An unlock panel whose coin price label shows while the coin unlock is offered.</summary>
	static T MenuLockPanel<T>(string name, Component parent) where T : UnlockTypePanel
	{
		T panel = Make<T>(name, parent);
		Transform coinRoot = MenuChild("coinUnlockRoot", panel);
		panel.coinUnlockRoot = coinRoot.gameObject;
		panel.coinPriceText = Make<Text>("coinPriceText", coinRoot);
		Press(coinRoot.gameObject, panel.UnLockByCashBuy);
		return panel;
	}

	static Transform MenuChild(string name, Component parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go.transform;
	}

	/// <summary>A marker the code turns on and off, shown as its text.</summary>
	static GameObject MenuLabel(Component parent, string text)
	{
		Text label = Make<Text>(text, parent);
		label.text = text;
		return label.gameObject;
	}
}
