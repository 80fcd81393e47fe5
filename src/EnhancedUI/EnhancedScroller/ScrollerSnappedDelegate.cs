namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is used to pass onScrollerSnapped
    /// callbacks with MonoBehaviour scripts.
    /// </summary>
    public delegate void ScrollerSnappedDelegate(EnhancedScroller scroller, int cellIndex, int dataIndex);
}
