/*
 * Extends ObservableCollection so that batches of items can be added, removed or replaced through
 * the inner Items list without one notification per item. At most one Reset notification follows,
 * through NotifyChanges.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Core
{
    public class ObservableCollectionExtended<T> : ObservableCollection<T>
    {
        public ObservableCollectionExtended() : base()
        {
        }

        public ObservableCollectionExtended(IEnumerable<T> collection) : base(collection)
        {
        }

        public ObservableCollectionExtended(List<T> list) : base(list)
        {
        }
        /// <summary>
        /// With notify false, bindings see nothing until NotifyChanges is called; a null range
        /// still raises the notification when notify is true.
        /// </summary>
        public void AddRange(IEnumerable<T> range, bool notify)
        {
            if (range != null)
            {
                foreach (var item in range)
                    this.Items.Add(item);
            }
            if (notify)
                NotifyChanges();
        }

        public void RemoveRange(IEnumerable<T> range, bool notify)
        {
            if (range != null)
            {
                // Remove drops only the first equal item for each entry in range.
                foreach (var item in range)
                    this.Items.Remove(item);
            }

            if (notify)
                NotifyChanges();
        }

        public void Reset(IEnumerable<T> range, bool notify)
        {
            // The clear itself is silent; listeners learn of it only through the notification from
            // AddRange.
            this.Items.Clear();
            this.AddRange(range, notify);
        }

        /// <summary>
        /// Raises Count, the indexer "Item[]" and a Reset change, so views rebuild from the whole
        /// list.
        /// </summary>
        public void NotifyChanges()
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
