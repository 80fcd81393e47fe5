using UnityEngine;
using milaTor.Widget;

/// <summary>
/// A widget that covers the top bar: the top bar hides while this widget is shown and comes back
/// when it hides.
/// </summary>
public class WidgetConflictTopBar : Widget
{
	public override void Show(bool IsPlayTween = true)
	{
		base.Show(IsPlayTween);
		if (TopBarW.instance != null)
		{
			TopBarW.instance.Hide(IsPlayTween);
		}
	}

	public override void Hide(bool IsPlayTween = true)
	{
		base.Hide(IsPlayTween);
		if (TopBarW.instance != null)
		{
			TopBarW.instance.Show(IsPlayTween);
		}
	}
}
