using UnityEngine;

/// <summary>
/// Opens an inspector fold group on the field that follows; EndFlagAttribute closes it.
/// </summary>
public class BeginFlagAttribute : PropertyAttribute
{
	public string group;

	public BeginFlagAttribute(string group)
	{
		this.group = group;
	}
}
