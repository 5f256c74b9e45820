// Stand-in for the DevExpress bar items, written from the XAML of this tree (003_CoreGUI): plain
// WPF buttons (BarButtonItem) and toggle buttons (BarCheckItem) that run their Command with their
// CommandParameter, a labelled slot holding an editor's settings and command (BarEditItem; it
// shows its label only, no editor) and a drop-down menu of linked items (BarSubItem).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    public class BarButtonItem : Button
    {
    }

    public class BarCheckItem : ToggleButton
    {
    }

    public class BarEditItem : ContentControl
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(BarEditItem), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(BarEditItem), new PropertyMetadata(null));

        public static readonly DependencyProperty EditSettingsProperty =
            DependencyProperty.Register(nameof(EditSettings), typeof(BaseEditSettings), typeof(BarEditItem), new PropertyMetadata(null));

        public static readonly DependencyProperty EditWidthProperty =
            DependencyProperty.Register(nameof(EditWidth), typeof(double), typeof(BarEditItem), new PropertyMetadata(double.NaN));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public BaseEditSettings EditSettings
        {
            get { return (BaseEditSettings)GetValue(EditSettingsProperty); }
            set { SetValue(EditSettingsProperty, value); }
        }

        public double EditWidth
        {
            get { return (double)GetValue(EditWidthProperty); }
            set { SetValue(EditWidthProperty, value); }
        }
    }

    public class BarSubItem : MenuItem
    {
        public Collection<BarItemLink> ItemLinks { get; } = new Collection<BarItemLink>();
    }

    /// <summary>Names the item of the bar manager that a bar or sub item shows.</summary>
    public class BarItemLink
    {
        public string BarItemName { get; set; }
    }

    public class BarButtonItemLink : BarItemLink
    {
    }

    public class BarCheckItemLink : BarItemLink
    {
    }

    public class BarEditItemLink : BarItemLink
    {
    }

    public class BarSubItemLink : BarItemLink
    {
    }

    public class BarSplitButtonEditItemLink : BarItemLink
    {
    }
}
