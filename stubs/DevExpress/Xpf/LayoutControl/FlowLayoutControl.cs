// Stand-in for DevExpress.Xpf.LayoutControl.FlowLayoutControl, written from the XAML of this tree
// (003_CoreGUI), which binds ItemsSource: a plain items control that lays its items out in rows
// that wrap.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.LayoutControl
{
    public class FlowLayoutControl : ItemsControl
    {
        public FlowLayoutControl()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }
    }
}
