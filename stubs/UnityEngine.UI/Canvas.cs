// Stand-in for Unity's canvas components (UnityEngine.UIModule): Canvas, CanvasGroup.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour { }

	public sealed class CanvasGroup : Behaviour
	{
		[SerializeField] float m_Alpha = 1f;

		public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}
}
