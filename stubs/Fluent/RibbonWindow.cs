// Stand-in for Fluent.RibbonWindow, written from its caller in this tree (004_PrivaraWindows
// WindowCache): a plain WPF window.
using System.Windows;

namespace Fluent
{
    public class RibbonWindow : Window
    {
    }
}
