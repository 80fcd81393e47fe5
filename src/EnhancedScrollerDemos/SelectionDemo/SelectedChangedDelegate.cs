using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SelectionDemo
{
	/// <summary>
	/// This delegate is used to pass onSelected
	/// callbacks with MonoBehaviour scripts.
	/// </summary>
    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);

	/// <summary>
	/// This delegate is used to pass onSelectedChanged
	/// callbacks with MonoBehaviour scripts.
	/// </summary>
	public delegate void SelectedChangedDelegate(bool val);
}
