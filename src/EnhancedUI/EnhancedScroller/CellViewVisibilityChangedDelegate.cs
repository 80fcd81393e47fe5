namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is used to pass onCellViewVisibilityChanged
    /// callbacks with MonoBehaviour scripts.
    /// </summary>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
}
