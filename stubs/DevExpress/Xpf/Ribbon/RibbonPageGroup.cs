// Stand-in for DevExpress.Xpf.Ribbon RibbonPage, RibbonPageGroup and RibbonPageGroupCollection,
// written from the callers in this tree (003_CoreGUI MoveGroupAction): a group knows the page
// whose Groups collection holds it.
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace DevExpress.Xpf.Ribbon
{
    public class RibbonPage : ItemsControl
    {
        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
            ItemsSource = Groups;
        }

        public RibbonPageGroupCollection Groups { get; private set; }
    }

    public class RibbonPageGroup : HeaderedItemsControl
    {
        public RibbonPage Page { get; internal set; }
    }

    public class RibbonPageGroupCollection : ObservableCollection<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        public RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Page = page;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Page = null;
            base.RemoveItem(index);
        }
    }
}
