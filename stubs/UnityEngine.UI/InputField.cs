// Stand-in for UnityEngine.UI.InputField (Unity UI): text with characterLimit, onValueChanged, onEndEdit.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		[System.Serializable]
		public class SubmitEvent : UnityEvent<string> { }
		[System.Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] string m_Text = "";
		[SerializeField] int m_CharacterLimit;
		[SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

		public Text textComponent;
		public Graphic placeholder;

		/// <summary>
		/// Nothing in this stub raises onEndEdit, while Unity raises it when editing ends.
		/// </summary>
		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
		public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Mathf.Max(0, value); text = m_Text; } }

		// Cut to characterLimit (0: none); the label shows it, the placeholder only while empty.
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
				if (textComponent != null) textComponent.text = v;
				if (placeholder != null) placeholder.enabled = v.Length == 0;
				if (v == m_Text) return;
				m_Text = v;
				m_OnValueChanged.Invoke(v);
			}
		}
	}
}
