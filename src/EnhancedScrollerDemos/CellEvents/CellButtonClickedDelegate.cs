namespace EnhancedScrollerDemos.CellEvents
{
	/// <summary>
	/// This delegate sets the onClick callback for
	/// the button in the cell.
	/// </summary>
    public delegate void CellButtonIntegerClickedDelegate(int value);

	/// <summary>
	/// This delegate sets the onClick callback for
	/// the button in the cell.
	/// </summary>
    public delegate void CellButtonTextClickedDelegate(string value);
}
