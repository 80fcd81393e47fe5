using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// EventTrigger that takes pointer callbacks from code.
/// </summary>
public class EventTriggerCallback : EventTrigger
{
	public void AddPointerEventListener(EventTriggerType type, UnityAction<PointerEventData> callback)
	{
		Entry entry = new Entry();
		entry.eventID = type;
		entry.callback.AddListener(data => callback(data as PointerEventData));
		triggers.Add(entry);
	}
}
