using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{    /// <summary>
     /// This is a class meant to be extended and provide for the most basic
     /// functionality needed for a cell in the EnhancedScroller.
     /// </summary>
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        /// <summary>
        /// The type of the cell that handles different size of cell
        /// </summary>
        public string cellIdentifier;

        /// <summary>
        /// An optional index to aid in displaying the cell in the scroller
        /// This could be useful if different referenced prefabs are possible for cells
        /// and the scroller needs to know which cell art to display.
        /// </summary>
        public int cellIndex;

        /// <summary>
        /// The index into the data row that this cell is set to display
        /// </summary>
        [System.NonSerialized]
        public int dataIndex;

        /// <summary>
        /// Whether or not this cell is active (set to display in the scroller)
        /// </summary>
        [System.NonSerialized]
        public bool active = false;

        /// <summary>
        /// Set by BuyCarControl.GetCellView for each cell it hands out, and used by the cell to
        /// jump the scroller to itself.
        /// </summary>
        [System.NonSerialized]
        public EnhancedScroller parentEnhancedScroller;

        /// <summary>
        /// Allows the cell to refresh the view (gameobjects) to show new data
        /// </summary>
        public virtual void RefreshCellView()
        {
            // Handle updating the view here
        }
    }
}
