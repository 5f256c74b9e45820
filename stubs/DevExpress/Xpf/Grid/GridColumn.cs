// Stand-in for DevExpress.Xpf.Grid.GridColumn, written from the XAML of this tree (003_CoreGUI):
// a text column showing the row property named by FieldName, hidden when Visible is false.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn : DataGridTextColumn
    {
        public static readonly DependencyProperty FieldNameProperty =
            DependencyProperty.Register(nameof(FieldName), typeof(string), typeof(GridColumn),
                new PropertyMetadata(null, (d, e) => ((GridColumn)d).Binding = new Binding((string)e.NewValue)));

        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register(nameof(Visible), typeof(bool), typeof(GridColumn),
                new PropertyMetadata(true, (d, e) => ((GridColumn)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }
    }
}
