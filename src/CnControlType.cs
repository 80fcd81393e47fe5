/// <summary>
/// The control scheme of the race: throttle by the vertical axis, or always accelerating (the
/// vertical axis only brakes).
/// </summary>
public class CnControlType
{
	public enum Type
	{
		Buttons,
		ButtonsWithAutoAccelerate,
	}

	public static Type nowControlType = Type.Buttons;
}
