// Stand-in for DevExpress.Xpf.Bars.BarManager, written from the XAML of this tree (003_CoreGUI):
// a dock panel that shows its Bars as tool bars above its content. Items kept in Items are shown
// where a bar (or sub item) links them by name.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public enum GlyphSize
    {
        Default,
        Small,
        Large
    }

    public class BarManager : DockPanel
    {
        public static readonly DependencyProperty ToolbarGlyphSizeProperty =
            DependencyProperty.Register(nameof(ToolbarGlyphSize), typeof(GlyphSize), typeof(BarManager), new PropertyMetadata(GlyphSize.Default));

        private readonly ToolBarTray tray = new ToolBarTray();

        public BarManager()
        {
            SetDock(tray, Dock.Top);
            Children.Add(tray);
            Bars.CollectionChanged += OnBarsChanged;
        }

        public ObservableCollection<Bar> Bars { get; } = new ObservableCollection<Bar>();

        public ObservableCollection<FrameworkElement> Items { get; } = new ObservableCollection<FrameworkElement>();

        public GlyphSize ToolbarGlyphSize
        {
            get { return (GlyphSize)GetValue(ToolbarGlyphSizeProperty); }
            set { SetValue(ToolbarGlyphSizeProperty, value); }
        }

        private void OnBarsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            tray.ToolBars.Clear();
            foreach (Bar bar in Bars)
            {
                tray.ToolBars.Add(bar);
            }
        }

        /// <summary>Once the markup is read, puts each linked item into the bar or sub item linking it.</summary>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            foreach (Bar bar in Bars)
            {
                AddLinkedItems(bar.ItemLinks, bar.Items);
            }
            foreach (BarSubItem subItem in Items.OfType<BarSubItem>())
            {
                AddLinkedItems(subItem.ItemLinks, subItem.Items);
            }
        }

        private void AddLinkedItems(Collection<BarItemLink> links, ItemCollection target)
        {
            foreach (BarItemLink link in links)
            {
                FrameworkElement item = Items.FirstOrDefault(i => i.Name == link.BarItemName);
                // An item stands in one place only; a second link to it is skipped.
                if (item != null && item.Parent == null && !target.Contains(item))
                {
                    target.Add(item);
                }
            }
        }
    }
}
