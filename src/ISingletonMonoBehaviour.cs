/// <summary>
/// Reports whether this object is the singleton instance.
/// </summary>
internal interface ISingletonMonoBehaviour
{
	bool isSingletonObject { get; }
}
