// Stand-in for DevExpress.Xpf.Grid.GridControl and TreeListControl, written from the callers in
// this tree (003_CoreGUI): plain WPF data grids with a View, the columns the XAML declares, a
// SelectedItemChanged event and property-change notification for derived controls. The rows are
// shown flat; a TreeListView does not nest them.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object oldItem, object newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; private set; }

        public object NewItem { get; private set; }
    }

    public abstract class GridDataControlBase : DataGrid, INotifyPropertyChanged
    {
        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register(nameof(View), typeof(DataViewBase), typeof(GridDataControlBase), new PropertyMetadata(null));

        protected GridDataControlBase()
        {
            AutoGenerateColumns = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            object oldItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldItem, SelectedItem));
        }
    }

    public class GridControl : GridDataControlBase
    {
    }

    public class TreeListControl : GridDataControlBase
    {
    }
}
