/*
 * Wraps a given DataGrid in a command that selects all of its rows, enabled only while the grid
 * exists and allows multi-row selection.
 */
using System.Windows.Controls;

namespace Core.GUI.MVVM.Commands
{
    public class DataGridSelectAllCommand : CommandBase
    {
        public readonly DataGrid SourceDataGrid;

        public DataGridSelectAllCommand(DataGrid dg)
        {
            SourceDataGrid = dg;
        }

        /// <summary>
        /// Returns false for a null grid and for any selection mode other than Extended, so
        /// select-all is offered only when several rows may be selected.
        /// </summary>
        public  override bool CanExecute(object parameter)
        {
            bool canExecute = false;
            if (SourceDataGrid is not null)
            {
                canExecute = SourceDataGrid.SelectionMode == DataGridSelectionMode.Extended;
            }
            return canExecute;
        }

        public override void Execute(object parameter)
        {
            if (SourceDataGrid is not null)
            {
                SourceDataGrid.SelectAll();
            }
        }
    }
}
