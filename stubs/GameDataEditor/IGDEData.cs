// Stand-in for the GameDataEditor runtime: IGDEData, the base of every generated record class.
using System.Collections.Generic;

namespace GameDataEditor
{
	public abstract class IGDEData
	{
		protected string _key;

		public string Key { get { return _key; } }

		public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

		public abstract void LoadFromSavedData(string dataKey);
	}
}
