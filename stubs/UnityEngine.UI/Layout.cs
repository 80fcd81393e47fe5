// Stand-in for UnityEngine.UI layout (Unity UI): VerticalLayoutGroup as plain state; no layout pass runs.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class VerticalLayoutGroup : UIBehaviour
	{
		public float spacing { get; set; }
	}
}
