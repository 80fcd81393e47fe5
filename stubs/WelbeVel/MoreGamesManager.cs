// Stand-in for WelbeVel MoreGames (the maker's house-ads service): Show displays nothing, it logs and raises ShowEventHandler.
using UnityEngine;
using UnityEngine.Events;

namespace WelbeVel.MoreGames
{
	public class MoreGamesManager : MonoBehaviour
	{
		static MoreGamesManager instance;

		/// <summary>
		/// Raised when the house ads are shown (the race pauses on it).
		/// </summary>
		public UnityEvent ShowEventHandler = new UnityEvent();

		/// <summary>
		/// The one manager, on an object kept across scene loads; made again after the engine destroyed it.
		/// </summary>
		public static MoreGamesManager GetInstance()
		{
			if (instance == null)
			{
				var go = new GameObject("MoreGamesManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<MoreGamesManager>();
			}
			return instance;
		}

		public void Show()
		{
			Debug.Log("MoreGamesManager: Show (house ads show nothing)");
			ShowEventHandler.Invoke();
		}
	}
}
