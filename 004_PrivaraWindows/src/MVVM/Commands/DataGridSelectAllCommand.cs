/*
 * Command bound to a DataGrid that selects every row, enabled only when the grid exists and uses
 * multi-row Extended selection.
 */
using System.Windows;
using System.Windows.Controls;

namespace Privara.Windows.MVVM.Commands
{
    public class DataGridSelectAllCommand : CommandBase
    {
        public readonly DataGrid SourceDataGrid;

        public DataGridSelectAllCommand(System.Windows.Controls.DataGrid dg)
            : base()
        {
            // A null grid is accepted; the command then stays disabled and Execute does nothing.
            SourceDataGrid = dg;
        }

        public override bool CanExecute(object parameter)
        {
            bool result = false;
            if (SourceDataGrid != null)
            {
                // A grid in Single selection mode leaves the command disabled.
                result = SourceDataGrid.SelectionMode == DataGridSelectionMode.Extended;
            }

            return result;
        }

        public override void Execute(object parameter)
        {
            if (SourceDataGrid != null)
            {
                SourceDataGrid.SelectAll();
            }
        }
    }
}
