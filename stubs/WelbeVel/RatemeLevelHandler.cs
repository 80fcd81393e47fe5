// Stand-in for WelbeVel Rateme (the maker's rate-this-game prompt): shows no prompt, logs the level and calls back at once.
using System;
using UnityEngine;

namespace WelbeVel.Rateme
{
	public class RatemeLevelHandler
	{
		static readonly RatemeLevelHandler instance = new RatemeLevelHandler();

		public static RatemeLevelHandler GetInstance()
		{
			return instance;
		}

		public void CompleteLevel(string levelKey, Action onDone)
		{
			Debug.Log("Rateme: level " + levelKey + " complete (no prompt)");
			if (onDone != null) onDone();
		}
	}
}
