namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is used to pass onScrollerScrollingChanged
    /// callbacks with MonoBehaviour scripts.
    /// </summary>
    public delegate void ScrollerScrollingChangedDelegate(EnhancedScroller scroller, bool scrolling);
}
