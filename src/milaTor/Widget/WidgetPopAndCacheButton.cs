using System.Collections.Generic;
using UnityEngine;

namespace milaTor.Widget
{
	/// <summary>
	/// Button back to the garage from the widgets: it keeps the ids of the stacked panels and pops
	/// them all; Garage.OnPlay pushes the kept panels again.
	/// </summary>
	public class WidgetPopAndCacheButton : MonoBehaviour
	{
		static List<WidgetName> cacheWidgets = new List<WidgetName>();

		public void OnClick()
		{
			cacheWidgets.Clear();
			WidgetManager manager = WidgetManager.Instance;
			while (manager.nowStackSize > 0)
			{
				cacheWidgets.Insert(0, manager.GetTopWidget().Id);
				manager.Pop();
			}
		}

		/// <summary>
		/// Whether panels are kept; with push, they are pushed at once.
		/// </summary>
		public static bool CheckPushCacheWidgets(bool push)
		{
			bool hasCache = cacheWidgets.Count > 0;
			if (hasCache && push)
			{
				PushCacheWidgets();
			}
			return hasCache;
		}

		public static void PushCacheWidgets()
		{
			WidgetName[] ids = cacheWidgets.ToArray();
			cacheWidgets.Clear();
			WidgetManager.Instance.PushWidgets(false, true, ids);
		}
	}
}
