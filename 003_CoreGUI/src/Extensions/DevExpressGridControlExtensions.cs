using DevExpress.Xpf.Grid;
using System.Windows;

namespace Core.GUI.Extensions
{
    public static class DevExpressGridControlExtensions
    {
        /// <summary>
        /// Detaches MouseLeftButtonDown handlers from the grid and from its view. A null grid, or a
        /// grid without a view yet, is skipped without error.
        /// </summary>
        public static void RemoveAllHandlers(this GridControl gridControl)
        {
            if (gridControl != null)
            {
                //Remove standard event to direct user action from open edit mode
                gridControl.RemoveRoutedEventHandlers(GridControl.MouseLeftButtonDownEvent);
                //Removing standard event in grid and child object on direct user action
                if (gridControl.View != null)
                {
                    gridControl.View.RemoveRoutedEventHandlers(GridControl.MouseLeftButtonDownEvent);
                }
                if ((gridControl.View is TableView tableView))
                {
                    tableView.RemoveRoutedEventHandlers(GridControl.MouseLeftButtonDownEvent);
                }
            }
        }
    }
}
