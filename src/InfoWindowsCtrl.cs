/*
 * Shows a dialog prefab loaded from Resources and reports button presses to a caller object by
 * method name through SendMessage. AddInfo builds a message or yes/no dialog, and AddWatchADInfo
 * builds a buy-or-watch-ad offer. Each builder first destroys the dialog held in the static
 * sington field, so only the newest one stays up. Keyword panels choose which extra items show for
 * a message, and Update keeps the ad button in step with ad readiness every frame.
 */
using System;
using System.Collections.Generic;
using milaTor.Widget;
using ExtensityMethodLibrary;
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl : ZallalinComponent
{
	/// <summary>
	/// Items shown only when a message contains every keyword in keyWords; Serializable so the
	/// lists can be filled in the Inspector.
	/// </summary>
	[Serializable]
	public class SpecialTypePanel
	{
		public bool hideComanageMessageText;

		public List<string> keyWords = new List<string>();

		public List<GameObject> items = new List<GameObject>();

		/// <summary>
		/// Matches case-insensitively by upper-casing both sides, and every keyword must be a
		/// substring. For example, keywords {"ad","cash"} match "Not enough cash! Watch an ad" but
		/// not "Not enough cash!". An empty keyword list never matches.
		/// </summary>
		public bool CheckMatchKeyWords(string message)
		{
			if (keyWords.Count == 0)
			{
				return false;
			}
			message = message.ToUpper();
			for (int i = 0; i < keyWords.Count; i++)
			{
				if (!message.Contains(keyWords[i].ToUpper()))
				{
					return false;
				}
			}
			return true;
		}
	}

	public const string notenoughMoney = "Not enough cash!\nDo you wanna buy some?";

	public const string checkinternet = "Please check your internet connection";

	public const string notAdCheckinternet = "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.";

	/// <summary>
	/// The dialog currently on screen, replaced by each call to AddInfo or AddWatchADInfo.
	/// </summary>
	private static InfoWindowsCtrl sington;

	public Text info;

	public Text itemInfo;

	public Transform body;

	public UITween bgImage;

	/// <summary>
	/// Receives every callback by name through SendMessage; OnNo and Close skip their call when the
	/// name is empty.
	/// </summary>
	public GameObject messTarget;

	public string messFunction;

	public string noFunction;

	public GameObject ok;

	public GameObject yes;

	public GameObject no;

	public GameObject buyOBJ;

	public GameObject watchOBJ;

	public bool istip;

	public Text itembuyText;

	public Image buttonimage;

	public Sprite noad;

	public Sprite havead;

	public Sprite haveoil;

	public string watchadFunction;

	public string backcall;

	public bool isSingleButton;

	public List<SpecialTypePanel> specialInfoTypes = new List<SpecialTypePanel>();

	/// <summary>
	/// Each panel's items are passed to UnlockTypePanel.AddList with that panel's match result, and
	/// the two lists are then toggled on and off. The info text is hidden if any matching panel has
	/// hideComanageMessageText set.
	/// </summary>
	public void CheckSpecialInfoType(string message)
	{
		List<GameObject> activeItems = new List<GameObject>();
		List<GameObject> inactiveItems = new List<GameObject>();
		bool hideMessage = false;
		for (int i = 0; i < specialInfoTypes.Count; i++)
		{
			bool active = specialInfoTypes[i].CheckMatchKeyWords(message);
			UnlockTypePanel.AddList(ref activeItems, ref inactiveItems, specialInfoTypes[i].items, active);
			if (specialInfoTypes[i].hideComanageMessageText && active)
			{
				hideMessage = true;
			}
		}
		UnlockTypePanel.ToggleOjectActive(info, !hideMessage);
		UnlockTypePanel.ToggleOjectActive(activeItems, true);
		UnlockTypePanel.ToggleOjectActive(inactiveItems, false);
	}

	public void OnYes()
	{
		messTarget.SendMessage(messFunction);
		Destroy(gameObject);
	}

	public void OnNo()
	{
		// The object truth test also skips the call if messTarget has been destroyed since the
		// dialog opened.
		if (noFunction != string.Empty && messTarget)
		{
			messTarget.SendMessage(noFunction);
		}
		Destroy(gameObject);
	}

	public void PlayButton()
	{
		info.GetComponent<UITween>().Show();
	}

	/// <summary>
	/// Tip dialogs reveal only ok. The other dialogs reveal buy, watch, yes and no, though each
	/// builder has already deactivated the ones its dialog type does not use.
	/// </summary>
	public void PlayButton2()
	{
		if (istip)
		{
			ok.GetComponent<UITween>().Show();
			return;
		}
		buyOBJ.GetComponent<UITween>().Show();
		watchOBJ.GetComponent<UITween>().Show();
		yes.GetComponent<UITween>().Show();
		no.GetComponent<UITween>().Show();
	}

	/// <summary>
	/// Polls ad readiness every frame. In single-button mode it shows watchOBJ when an ad is ready
	/// and buyOBJ otherwise, moving the visible one to ok's anchored position. Otherwise only the
	/// sprite on buttonimage changes.
	/// </summary>
	private void Update()
	{
		if (ZallalinSDK.Instance().IsRewardAdReady())
		{
			if (isSingleButton)
			{
				watchOBJ.SetActive(true);
				buttonimage.sprite = haveoil;
				buyOBJ.SetActive(false);
				watchOBJ.GetComponent<RectTransform>().anchoredPosition = ok.GetComponent<RectTransform>().anchoredPosition;
			}
			else
			{
				buttonimage.sprite = havead;
			}
		}
		else if (isSingleButton)
		{
			buttonimage.sprite = noad;
			buyOBJ.SetActive(true);
			watchOBJ.SetActive(false);
			buyOBJ.GetComponent<RectTransform>().anchoredPosition = ok.GetComponent<RectTransform>().anchoredPosition;
		}
		else
		{
			buttonimage.sprite = noad;
		}
	}

	/// <summary>
	/// When no ad is ready, a tip dialog replaces sington. Close then still runs here, because
	/// Unity defers Destroy to the end of the frame. An empty watchadFunction makes this do
	/// nothing.
	/// </summary>
	public void OnWatchAd()
	{
		if (watchadFunction != string.Empty)
		{
			if (ZallalinSDK.Instance().IsRewardAdReady())
			{
				ZallalinSDK.Instance().WatchRewardAd(this);
				return;
			}
			AddInfo(gameObject, notAdCheckinternet, string.Empty, true);
			Close();
		}
	}

	public override void OnRewardAdCompleted()
	{
		Debug.Log("看广告成功执行事件：" + watchadFunction);
		messTarget.SendMessage(watchadFunction);
		Close();
	}

	public void Close()
	{
		if (backcall != string.Empty)
		{
			messTarget.SendMessage(backcall);
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Loads "Dialog", parents it under the object named "FWindow", resets scale and position and
	/// hides buy and watch; isTip picks ok over yes/no.
	/// </summary>
	public static void AddInfo(GameObject target, string info, string yesFunction = "", bool isTip = false, string nofunction = "", string iteminfo = "")
	{
		if (sington)
		{
			Destroy(sington.gameObject);
		}
		sington = ((GameObject)Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
		sington.info.GetComponent<UITween>().SetShow();
		sington.ok.GetComponent<UITween>().SetShow();
		sington.yes.GetComponent<UITween>().SetShow();
		sington.no.GetComponent<UITween>().SetShow();
		sington.watchOBJ.SetActive(false);
		sington.buyOBJ.SetActive(false);
		sington.bgImage.Show();
		sington.transform.parent = GameObject.Find("FWindow").transform;
		sington.transform.localScale = Vector3.one;
		sington.GetComponent<RectTransform>().anchoredPosition3D = Vector2.zero;
		sington.info.text = info;
		sington.messTarget = target;
		sington.messFunction = yesFunction;
		sington.noFunction = nofunction;
		sington.istip = isTip;
		if (sington.itemInfo)
		{
			sington.itemInfo.text = iteminfo;
		}
		sington.CheckSpecialInfoType(info);
		sington.PlayButton();
		sington.PlayButton2();
	}

	/// <summary>
	/// Hides yes, no and ok; ok stays in the hierarchy so Update can still copy its anchored
	/// position.
	/// </summary>
	public static InfoWindowsCtrl AddWatchADInfo(GameObject target, string info, string itemtext = "", string buyFunction = "", string watchadFunction = "", string backcall = "")
	{
		if (sington)
		{
			Destroy(sington.gameObject);
		}
		sington = ((GameObject)Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
		sington.info.GetComponent<UITween>().SetShow();
		sington.buyOBJ.GetComponent<UITween>().SetShow();
		sington.watchOBJ.GetComponent<UITween>().SetShow();
		sington.transform.parent = GameObject.Find("FWindow").transform;
		sington.transform.localScale = Vector3.one;
		sington.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
		sington.info.text = info;
		sington.itembuyText.text = itemtext;
		sington.messTarget = target;
		sington.messFunction = buyFunction;
		sington.watchadFunction = watchadFunction;
		sington.backcall = backcall;
		sington.yes.SetActive(false);
		sington.no.SetActive(false);
		sington.ok.SetActive(false);
		sington.bgImage.Show();
		sington.CheckSpecialInfoType(info);
		sington.PlayButton();
		sington.PlayButton2();
		return sington;
	}
}
