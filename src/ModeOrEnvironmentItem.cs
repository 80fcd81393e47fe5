/*
 * Base for a selectable mode or environment card, where T1 is the concrete card type, T2 its data,
 * T3 its option-button panel and T4 the selector. InitData either turns the card into a house ad
 * when the data is empty, or fills its name, icon and lock panel. An unlocked card then enters
 * option one or option two. On purchase the lock panel calls UnlockSuccess or an option unlock
 * callback, which sets the matching flag, redraws the card and tells the selector.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;
using DG.Tweening;
using System;
public class ModeOrEnvironmentItem<T1, T2, T3, T4> : ZallalinComponent 
	where T1 : ModeOrEnvironmentItem<T1, T2, T3, T4>
where T2 : IGDEData, IGDEPropertyIcon, IGDEPropertyUnLockItem, IGDEPropertyIsunlock, IGDEPropertyShowName, new()
where T3 : ModeOrEnvironmentItemOptionButtons<T1, T2, T3, T4>
where T4 : ModeOrEnvironmentSelect<T1, T2, T3, T4>
{
	public T4 selector;
	public Button button;
	[SerializeField]
	private EventTriggerCallback _eventTrigger;
	public EventTriggerCallback eventTrigger
	{
		get
		{
			if(_eventTrigger == null)
			{
				_eventTrigger = gameObject.GetComponent<EventTriggerCallback>();
			}
			return _eventTrigger;
		}
	}
	protected virtual T1 item
	{
		get
		{
			// Looked up on every access, not cached, and null when this GameObject has no T1
			// component.
			return GetComponent<T1>();
		}
	}
	
	[SerializeField]
	private CanvasGroup _canvasGroup;
	public CanvasGroup canvasGroup
	{
		get
		{
			if (_canvasGroup == null)
			{
				_canvasGroup = GetComponent<CanvasGroup>();
			}
			if (_canvasGroup == null)
			{
				// When none exists, one is added and stored through the setter, so later reads
				// reuse it.
				canvasGroup = gameObject.AddComponent<CanvasGroup>();
			}
			return _canvasGroup;
		}
		set
		{
			_canvasGroup = value;
		}
	}
	public T2 data;
	[SerializeField]
	public bool upperCaseText;
	public Text showNameText;
	public Image icon;
	public LockedItem lockitem;
	public ToggleItem lockitemToggleItem;

	public bool isHouseAdItem;
	public List<UnityEngine.GameObject> normalItemElements = new List<UnityEngine.GameObject>();
	public List<UnityEngine.GameObject> houseAdItemElements = new List<UnityEngine.GameObject>();

	public List<GameObject> selectedFlags = new List<GameObject>();
	public List<GameObject> unSelectedFlags = new List<GameObject>();

	public bool NextActionAvailable
	{
		get
		{
			// True only for an unlocked card that is not a house ad and whose current option is
			// unlocked; for example, InOptionOne false with optionTwoUnlock true gives true.
			return !isHouseAdItem && data.isunlock && ((InOptionOne && optionOneUnlock) || (!InOptionOne && optionTwoUnlock));
		}
	}

	public string itemAnalyticsKeyWord;
	public string optionOneAnalyticsKeyWord;
	public string optionTwoAnalyticsKeyWord;

	#region Option One
	/// <summary>
	/// These default to false and null unless a subclass overrides them, so a fresh card enters
	/// option two when InitData runs.
	/// </summary>
	public virtual bool InOptionOne { get; set; }
	public virtual bool optionOneUnlock
	{
		get;
		set;
	}
	public virtual GDEUnLockItemData optionOneUnlockItem
	{
		get;
		set;
	}
	public virtual bool optionTwoUnlock
	{
		get;
		set;
	}
	public virtual GDEUnLockItemData optionTwoUnlockItem
	{
		get;
		set;
	}
	#endregion

	public T3 optionButtons;
	public virtual void InitData(T2 _data)
	{
		data = _data;
		isHouseAdItem = data.IsNullOrEmpty();
		UnlockTypePanel.ToggleOjectActive(normalItemElements, !isHouseAdItem);
		UnlockTypePanel.ToggleOjectActive(houseAdItemElements, isHouseAdItem);
		if(!isHouseAdItem)
		{
			if(showNameText != null)
			{
				showNameText.text = _data.showName;
				if(upperCaseText)
				{
					showNameText.text = showNameText.text.ToUpper();
				}
			}
			// The sprite is loaded from Resources at the path that UnlockTypePanel.GetIconPath
			// builds from the data.
			icon.sprite = Resources.Load<Sprite>(UnlockTypePanel.GetIconPath(data));
			icon.SetNativeSize();
			lockitem.SetUnlockData(data, UnlockSuccess);
			if(data.isunlock)
			{
				if(InOptionOne)
				{
					OnOptionOne();
				}
				else
				{
					OnOptionTwo();
				}
			}
			else
			{
				// A locked card tags its unlock with itemAnalyticsKeyWord; the option keywords are
				// only used once the card is unlocked.
				lockitem.SetUnlockAnalyticsAction(itemAnalyticsKeyWord);
			}
		}
		else
		{
			name = "House Ad";
			lockitem.SetAvailable(false);
		}
	}

	public virtual void UnlockSuccess()
	{
		// The flag is set before InitData so that the redraw takes the unlocked path and enters
		// the current option, and the selector is told last.
		Main.SellUnlockItems(data.unLockItem);
		data.isunlock = true;
		InitData(data);
		if(selector != null)
		{
			selector.UnlockSuccess(item);
		}
	}

	public virtual void OnOptionOne()
	{
		if(data.IsNullOrEmpty())
		{
			return;
		}
		// A locked card keeps its lock panel bound to the whole-card unlock and does not change
		// the chosen option.
		if(!data.isunlock)
		{
			lockitem.SetUnlockData(data, UnlockSuccess);
			return;
		}
		InOptionOne = true;
		if(optionOneUnlock)
		{
			lockitem.SetAvailable(false);
			optionButtons.FreshInfo<T1, T2, T3, T4>(item);
		}
		else
		{
			lockitem.SetAvailable(true);
			// The lock panel offers optionOneUnlockItem, and a purchase calls
			// UnlockOptionOneSuccess.
			lockitem.SetUnlockType(optionOneUnlockItem, UnlockOptionOneSuccess);
			lockitem.SetUnlockAnalyticsAction(optionOneAnalyticsKeyWord);
		}
	}
	
	public virtual void UnlockOptionOneSuccess()
	{
		optionOneUnlock = true;
		// Re-entering option one now takes the unlocked branch, hiding the lock panel before the
		// selector is notified.
		OnOptionOne();
		if(selector != null)
		{
			selector.UnlockOptionOneSuccess(item);
		}
	}
	
	public virtual void OnOptionTwo()
	{
		if(data.IsNullOrEmpty())
		{
			return;
		}
		if (!data.isunlock)
		{
			lockitem.SetUnlockData(data, UnlockSuccess);
			return;
		}
		InOptionOne = false;
		if(optionTwoUnlock)
		{
			lockitem.SetAvailable(false);
			optionButtons.FreshInfo<T1, T2, T3, T4>(item);
		}
		else
		{
			InOptionOne = false;
			lockitem.SetAvailable(true);
			lockitem.SetUnlockType(optionTwoUnlockItem, UnlockOptionTwoSuccess);
			lockitem.SetUnlockAnalyticsAction(optionTwoAnalyticsKeyWord);
		}
	}
	
	public virtual void UnlockOptionTwoSuccess()
	{
		optionTwoUnlock = true;
		OnOptionTwo();
		if(selector != null)
		{
			selector.UnlockOptionTwoSuccess(item);
		}
	}

	public void ToggleSelect(bool flag)
	{
		UnlockTypePanel.ToggleOjectActive(selectedFlags, flag);
		UnlockTypePanel.ToggleOjectActive(unSelectedFlags, !flag);
	}
}
