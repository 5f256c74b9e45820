// Stand-in for DevExpress.Xpf.Bars.Bar and BarDockInfo, written from the XAML of this tree
// (003_CoreGUI): a plain WPF tool bar holding the items placed in it or linked to it.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public enum BarContainerType
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public class BarDockInfo
    {
        public BarContainerType ContainerType { get; set; }
    }

    public class Bar : ToolBar
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(nameof(Caption), typeof(string), typeof(Bar), new PropertyMetadata(null));

        public static readonly DependencyProperty UseWholeRowProperty =
            DependencyProperty.Register(nameof(UseWholeRow), typeof(bool), typeof(Bar), new PropertyMetadata(false));

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public bool UseWholeRow
        {
            get { return (bool)GetValue(UseWholeRowProperty); }
            set { SetValue(UseWholeRowProperty, value); }
        }

        public BarDockInfo DockInfo { get; set; }

        public Collection<BarItemLink> ItemLinks { get; } = new Collection<BarItemLink>();
    }
}
