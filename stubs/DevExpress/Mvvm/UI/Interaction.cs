// Stand-in for DevExpress.Mvvm.UI Interaction.Behaviors, written from the XAML of this tree
// (003_CoreGUI): an attached collection of behaviours, each attached to the element that holds
// the collection. Collection and behaviours are Freezables, so bindings on a behaviour resolve
// against the element's DataContext.
using System;
using System.Collections.Specialized;
using System.Windows;

namespace DevExpress.Mvvm.UI
{
    public static class Interaction
    {
        // Registered under another name so that XAML fills the collection through GetBehaviors.
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject element)
        {
            var behaviors = (BehaviorCollection)element.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(element);
                element.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }

    public class BehaviorCollection : FreezableCollection<Behavior>
    {
        private readonly DependencyObject owner;

        public BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Behavior behavior in e.OldItems)
                {
                    behavior.Detach();
                }
            }
            if (e.NewItems != null && owner != null)
            {
                foreach (Behavior behavior in e.NewItems)
                {
                    behavior.Attach(owner);
                }
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection(null);
        }
    }

    public abstract class Behavior : Freezable
    {
        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        internal void Detach()
        {
            if (AssociatedObject != null)
            {
                OnDetaching();
                AssociatedObject = null;
            }
        }

        protected abstract void OnAttached();

        protected abstract void OnDetaching();

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }
}
