using UnityEngine;
using milaTor.Widget;

/// <summary>
/// The top bar of the garage (coins, shop and first-purchase buttons); one per scene.
/// </summary>
public class TopBarW : Widget
{
	public static TopBarW instance;
	public GameObject firstPuechaseButton;

	protected override void Awake()
	{
		instance = this;
		base.Awake();
	}

	public void OnFirstPuechaseClick()
	{
		WidgetManager.Instance.Push(WidgetName.FirstPuechasePanel);
	}
}
