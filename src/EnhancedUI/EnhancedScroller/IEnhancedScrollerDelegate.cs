using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Delegate for the EnhancedScroller
    /// </summary>
    public interface IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Returns the number of cell views required
        /// </summary>
        /// <param name="scroller">The scroller requesting the data</param>
        /// <returns>The number of cell views</returns>
        int GetNumberOfCells(EnhancedScroller scroller);

        /// <summary>
        /// Returns the size of a particular cell view
        /// </summary>
        /// <param name="scroller">The scroller requesting the data</param>
        /// <param name="dataIndex">The index of the cell view's context, or -1 if it is a header or footer view</param>
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        /// <summary>
        /// Returns a cell to the scroller
        /// </summary>
        /// <param name="scroller">The scroller requesting the cell</param>
        /// <param name="dataIndex">The index of the cell view's context, or -1 if it is a header or footer view</param>
        /// <param name="cellIndex">The index of the list position of the cell</param>
        /// <returns>The cell for the scroller to use</returns>
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }
}
