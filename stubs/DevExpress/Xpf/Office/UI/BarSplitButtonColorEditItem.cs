// Stand-in for DevExpress.Xpf.Office.UI.BarSplitButtonColorEditItem, written from the XAML of
// this tree (003_CoreGUI): a bar edit item with its label, command and command parameter.
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Office.UI
{
    public class BarSplitButtonColorEditItem : BarEditItem
    {
    }
}
