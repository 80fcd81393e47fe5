/*
 * Drives the two-option button panel for the card in focus. Start wires both buttons to
 * targetModeItem. Each frame, Update hides the panel when there is no card, a house ad, or a key
 * listed in hideInSpecialitemKey. Otherwise it redraws the lock and select flags and shows the
 * panel only for targetModeItem. When focus moves, nowItem keeps the old card until the panel has
 * nearly reached its hidden value and no drag is running, so the panel hides before its contents
 * switch.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;

public class ModeOrEnvironmentItemOptionButtons<T1, T2, T3, T4> : MonoBehaviour
where T1 : ModeOrEnvironmentItem<T1, T2, T3, T4>
where T2 : IGDEData, IGDEPropertyIcon, IGDEPropertyUnLockItem, IGDEPropertyIsunlock, IGDEPropertyShowName, new()
where T3 : ModeOrEnvironmentItemOptionButtons<T1, T2, T3, T4>
where T4 : ModeOrEnvironmentSelect<T1, T2, T3, T4>
{
	public SelectTypeRotation selectTypRotation;
	public T1 nowItem;
	public T1 targetModeItem;
	public ToggleItem panelToggleItem;

	public Button optionOneButton;
	public GameObject optionOneLockFlag;
	public GameObject optionOneSelectItem;

	public Button optionTwoButton;
	public GameObject optionTwoLockFlag;
	public GameObject optionTwoSelectItem;
	public List<string> hideInSpecialitemKey = new List<string>();
	public bool showPanelInLockState = true;

	public bool showSelectFlagInLockState = true;
	void Start()
	{
		optionOneButton.onClick.AddListener(OnOptionOne);
		optionTwoButton.onClick.AddListener(OnOptionTwo);
	}
	void Update()
	{
		if (nowItem == null || nowItem.isHouseAdItem || CheckHideInSpecialItemKeys(nowItem.data.Key))
		{
			panelToggleItem.Toggle(false, false);
		}
		else
		{
			// Show is false while nowItem still differs from targetModeItem, which starts hiding
			// the panel; showPanelInLockState false also keeps the panel hidden for a locked card.
			FreshInfo<T1, T2, T3, T4>(nowItem, nowItem == targetModeItem && (showPanelInLockState || targetModeItem.data.isunlock));
		}
		if(targetModeItem != null)
		{
			// The switch waits until the panel is within targetSpeed * 0.1 of hideValue; with
			// targetSpeed 10, that is 1 unit.
			if(nowItem != targetModeItem 
			   && !selectTypRotation.draging
			   && Vector3.Distance(panelToggleItem.nowValue, panelToggleItem.hideValue) 
			   < panelToggleItem.targetSpeed * 0.1f)
			{
				nowItem = targetModeItem;
			}
		}
	}

	public void FreshInfo<TItem, TData, TButtons, TSelect>(TItem item, bool show)
		where TItem : ModeOrEnvironmentItem<TItem, TData, TButtons, TSelect>
		where TData : IGDEData, IGDEPropertyIcon, IGDEPropertyUnLockItem, IGDEPropertyIsunlock, IGDEPropertyShowName, new()
		where TButtons : ModeOrEnvironmentItemOptionButtons<TItem, TData, TButtons, TSelect>
		where TSelect : ModeOrEnvironmentSelect<TItem, TData, TButtons, TSelect>
	{
		panelToggleItem.Toggle(show, false);
		FreshInfo<TItem, TData, TButtons, TSelect>(item);

	}

	public void FreshInfo<TItem, TData, TButtons, TSelect>(TItem item) 
		where TItem : ModeOrEnvironmentItem<TItem, TData, TButtons, TSelect>
		where TData : IGDEData, IGDEPropertyIcon, IGDEPropertyUnLockItem, IGDEPropertyIsunlock, IGDEPropertyShowName, new()
		where TButtons : ModeOrEnvironmentItemOptionButtons<TItem, TData, TButtons, TSelect>
		where TSelect : ModeOrEnvironmentSelect<TItem, TData, TButtons, TSelect>
	{
		if(item != null)
		{
			// A lock flag shows when the card or that option is locked. A select flag shows for
			// the current option only on an unlocked card, and, when showSelectFlagInLockState is
			// false, only if that option is also unlocked.
			UnlockTypePanel.ToggleOjectActive(optionOneLockFlag, 
				!item.data.isunlock || !item.optionOneUnlock);
			UnlockTypePanel.ToggleOjectActive(optionTwoLockFlag, 
				!item.data.isunlock || !item.optionTwoUnlock);
			UnlockTypePanel.ToggleOjectActive(optionOneSelectItem, 
				item.data.isunlock && (showSelectFlagInLockState || item.optionOneUnlock) && item.InOptionOne);
			UnlockTypePanel.ToggleOjectActive(optionTwoSelectItem, 
				item.data.isunlock && (showSelectFlagInLockState || item.optionTwoUnlock) && !item.InOptionOne);
		}
	}

	public bool CheckHideInSpecialItemKeys(string key)
	{
		bool result = false;
		for(int i = 0; i < hideInSpecialitemKey.Count; i ++)
		{
			// Any listed substring of the key hides the panel; an empty list hides nothing.
			if(key.Contains(hideInSpecialitemKey[i]))
			{
				result = true;
				break;
			}
		}
		return result;
	}
	public void OnOptionOne()
	{
		// Clicks go to targetModeItem, not nowItem, so they act on the focused card even while the
		// panel still shows the previous one.
		targetModeItem.OnOptionOne();
	}
	
	public void OnOptionTwo()
	{
		targetModeItem.OnOptionTwo();
	}

}
