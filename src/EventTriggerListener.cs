using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer down / up of a UI object, handed to delegates with the object.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onDown;
	public VoidDelegate onUp;

	/// <summary>
	/// The listener of go, added when it has none.
	/// </summary>
	public static EventTriggerListener Get(GameObject go)
	{
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
		if (listener == null)
		{
			listener = go.AddComponent<EventTriggerListener>();
		}
		return listener;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null)
		{
			onDown(gameObject);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onUp != null)
		{
			onUp(gameObject);
		}
	}
}
