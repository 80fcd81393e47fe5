// Stand-in for UnityEngine (engine core): LayerMask with a fixed table of the layers the scripts name.
namespace UnityEngine
{
	public struct LayerMask
	{
		/// <summary>
		/// Only 13 layer slots are named here, whereas Unity has 32 from project settings.
		/// </summary>
		static readonly string[] names =
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Racer", "TrafficNpc", "ChallengeNpc", "RoadCollision", "NpcMaker",
		};
		int mask;
		public int value { get { return mask; } set { mask = value; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < names.Length; i++) if (names[i] == layerName && layerName != "") return i;
			return -1;
		}
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}
}
