/*
 * Wraps a given DataGrid in a command that clears its selection, enabled only while the grid has a
 * selected item.
 */
using System.Windows.Controls;

namespace Core.GUI.MVVM.Commands
{
    public class DataGridSelectNoneCommand : CommandBase
    {
        public readonly DataGrid SourceDataGrid;

        public DataGridSelectNoneCommand(DataGrid dg)
        {
            SourceDataGrid = dg;
        }

        public override bool CanExecute(object parameter)
        {
            bool canExecute = false;
            if (SourceDataGrid is not null)
            {
                canExecute = SourceDataGrid.SelectedItem != null;
            }
            return canExecute;
        }

        public override void Execute(object parameter)
        {
            if (SourceDataGrid is not null)
            {
                SourceDataGrid.UnselectAll();
                // Clearing the selection makes CanExecute false, so the change is announced for
                // bound controls to re-query the command.
                RaiseCanExecuteChanged();
            }
        }
    }
}
