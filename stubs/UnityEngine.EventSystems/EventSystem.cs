// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI): current system and the selected object.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		public GameObject firstSelectedGameObject;
		GameObject m_Selected;
		bool m_Selecting;

		public GameObject currentSelectedGameObject { get { return m_Selected; } }
		public bool alreadySelecting { get { return m_Selecting; } }

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

		// The old selection gets OnDeselect, the new one OnSelect.
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (m_Selecting || selected == m_Selected) return;
			m_Selecting = true;
			ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
			m_Selected = selected;
			ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
			m_Selecting = false;
		}

		// No pointer device exists headless, so no pointer is over any UI object.
		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int pointerId) { return false; }

		protected override void Start() { if (firstSelectedGameObject != null) SetSelectedGameObject(firstSelectedGameObject); }
		protected override void OnEnable() { current = this; }
		protected override void OnDisable() { if (current == this) current = null; }
	}
}
