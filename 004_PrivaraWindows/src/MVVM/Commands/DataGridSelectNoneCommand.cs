/*
 * Command bound to a DataGrid that clears its selection, enabled only while the grid has a
 * selected item.
 */
using System.Windows.Controls;

namespace Privara.Windows.MVVM.Commands
{
    public class DataGridSelectNoneCommand : CommandBase
    {
        public readonly DataGrid SourceDataGrid;

        public DataGridSelectNoneCommand(System.Windows.Controls.DataGrid dg)
            : base()
        {
            SourceDataGrid = dg;
        }

        public override bool CanExecute(object parameter)
        {
            bool result = false;
            if (SourceDataGrid != null)
            {
                result = SourceDataGrid.SelectedItem != null;
            }

            return result;
        }

        public override void Execute(object parameter)
        {
            if (SourceDataGrid != null)
            {
                SourceDataGrid.UnselectAll();
                // After UnselectAll the SelectedItem is null, so raising CanExecuteChanged lets
                // bound controls re-query and show the command as disabled.
                this.RaiseCanExecuteChanged();
            }
        }
    }
}
