// Stand-in for the DevExpress grid views (DataViewBase, TableView, TreeListView), written from the
// callers in this tree (003_CoreGUI): plain elements that hold the settings the XAML gives them.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public abstract class DataViewBase : Control
    {
    }

    public class TableView : DataViewBase
    {
    }

    /// <summary>Names the row fields that link a child row (ParentFieldName) to its parent (KeyFieldName).</summary>
    public class TreeListView : DataViewBase
    {
        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }
    }
}
