// Stand-in for DevExpress.Xpf.Bars CollectionAction and ICollectionAction, written from the caller
// in this tree (003_CoreGUI MoveGroupAction): an action on an element and a target collection,
// run through Execute.
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Bars
{
    public interface ICollectionAction
    {
        IList Collection { get; }

        object Element { get; }
    }

    public abstract class CollectionAction : DependencyObject, ICollectionAction
    {
        public IList Collection { get; set; }

        public object Element { get; set; }

        public void Execute(DependencyObject context)
        {
            ExecuteCore(context);
        }

        protected abstract void ExecuteCore(DependencyObject context);
    }
}
