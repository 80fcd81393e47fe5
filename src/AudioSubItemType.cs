/*
 * Marks whether an audio sub-item refers to a clip or to another item.
 */
using UnityEngine;

public enum AudioSubItemType
{
	Clip,
	Item
}
