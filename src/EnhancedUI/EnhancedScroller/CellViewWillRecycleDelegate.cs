namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// This delegate is used to pass onCellViewWillRecycle
    /// callbacks with MonoBehaviour scripts.
    /// </summary>
    public delegate void CellViewWillRecycleDelegate(EnhancedScrollerCellView cellView);
}
