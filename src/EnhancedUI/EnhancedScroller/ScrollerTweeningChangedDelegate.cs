namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is used to pass onScrollerTweeningChanged
    /// callbacks with MonoBehaviour scripts.
    /// </summary>
    public delegate void ScrollerTweeningChangedDelegate(EnhancedScroller scroller, bool tweening);
}
