// Stand-in for DevExpress.Xpf.Editors.ToggleSwitch, written from the XAML of this tree
// (003_CoreGUI), which binds IsChecked and handles Checked/Unchecked: a plain WPF toggle button.
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Editors
{
    public class ToggleSwitch : ToggleButton
    {
    }
}
