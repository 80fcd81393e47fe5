using UnityEngine;

/// <summary>
/// Closes the inspector fold group that BeginFlagAttribute opened.
/// </summary>
public class EndFlagAttribute : PropertyAttribute
{
	public string group;

	public EndFlagAttribute(string group)
	{
		this.group = group;
	}
}
