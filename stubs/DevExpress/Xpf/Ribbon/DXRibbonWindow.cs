// Stand-in for DevExpress.Xpf.Ribbon.DXRibbonWindow, written from its callers in this tree
// (004_PrivaraWindows PrivaraRibbonWindow and WindowCache): a plain WPF window.
using System.Windows;

namespace DevExpress.Xpf.Ribbon
{
    public class DXRibbonWindow : Window
    {
    }
}
