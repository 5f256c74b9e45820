/*
 * Keeps a set of non-null, distinct items in the order they were added, and exposes it both as an
 * ISet and as an indexable list. Each item is a node in a linked list, which fixes order and
 * enumeration. A dictionary maps each item to its node, so membership and removal by value are
 * hash lookups. Two more dictionaries cache item-to-index and index-to-item; appends update them
 * in place, while inserts before the end and removals only set a dirty flag, and each index-based
 * read first calls RecalculatePositionHashes to rebuild them by walking the list. Set operations
 * are built on Add, Remove and Contains, so they share the same ordering and null rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;

namespace Core.Structures
{
    public class PRIVARAHashSet<T> : ISet<T>, IList<T>, System.Collections.IList
    {
        private const string ValueCannotBeNull = "item cannot be null";
        private const string OtherCannotBeNull = "other cannot be null";
        private const string IndexIsNotValid = "index is not valid";
        private const string ValueIsNotX = "item is not {0}";

        /// <summary>
        /// Maps each item to its list node; its key count is the set's Count, and it alone answers
        /// Contains and duplicate checks.
        /// </summary>
        private readonly IDictionary<T, LinkedListNode<T>> dict;
        /// <summary>
        /// Holds the order used by enumeration, CopyTo and the positional walks in Add_Internal and
        /// RemoveAt.
        /// </summary>
        private readonly LinkedList<T> list;
        /// <summary>
        /// Index caches, valid only while needToReloadPositions is false, except that appends keep
        /// them current directly.
        /// </summary>
        private readonly IDictionary<int, T> positionToElement;
        private readonly IDictionary<T, int> elementToPosition;

        /// <summary>
        /// Set when a change shifts indices; cleared by RecalculatePositionHashes or when the set
        /// becomes empty.
        /// </summary>
        private bool needToReloadPositions;

        public PRIVARAHashSet()
        {
            dict = new Dictionary<T, LinkedListNode<T>>();
            list = new LinkedList<T>();
            positionToElement = new Dictionary<int, T>();
            elementToPosition = new Dictionary<T, int>();

            needToReloadPositions = false;
        }

        public PRIVARAHashSet(IEnumerable<T> e) : this()
        {
            // Items pass through Add, so nulls and repeats in e are dropped, and a null e leaves
            // the set empty.
            addEnumerable(e);
        }

        private void addEnumerable(IEnumerable<T> e)
        {
            if (e is not null)
            {
                foreach (var item in e)
                {
                    Add(item);
                }
            }
        }

        public bool Add(T item) { return Add_Internal(item); }
        /// <summary>
        /// Returns false and leaves the set unchanged for a null item, an item already present, or
        /// an index outside 0..Count; a null index or one equal to Count appends.
        /// </summary>
        private bool Add_Internal(T item, int? index = null)
        {
            if (item is null)
            {
                return false;
            }

            if (dict.ContainsKey(item))
            {
                return false;
            }
            LinkedListNode<T> node = null;
            if (index == null || index == Count)
            {
                node = list.AddLast(item);
                dict[item] = node;

                // dict already holds the new item, so Count - 1 is its index: adding to a set of 3
                // gives Count 4 and position 3. An append moves no other item, so the caches stay
                // in step without a rebuild.
                elementToPosition[item] = Count - 1;
                positionToElement[Count - 1] = item;
            }
            else
            {
                if (index == 0)
                {
                    // Brings the caches up to date before the list changes; the flag set below
                    // then marks them stale again, since every later item shifts by one.
                    RecalculatePositionHashes();

                    node = list.AddFirst(item);
                    dict[item] = node;

                    needToReloadPositions = true;
                }
                else if (index > 0 && index < Count)
                {
                    RecalculatePositionHashes();

                    // Walks to the node now at index and inserts before it, so the new item takes
                    // that index; inserting x at 2 into a, b, c gives a, b, x, c.
                    int i = 0;
                    node = list.First;
                    while (i != index)
                    {
                        node = node.Next;
                        i++;
                    }

                    node = list.AddBefore(node, item);
                    dict[item] = node;

                    needToReloadPositions = true;
                }
                else
                {
                    return false;
                }
            }
            
            return true;
        }

        public void ExceptWith(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            foreach (var item in other)
            {
                Remove(item);
            }
        }

        public void IntersectWith(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // Removes from a snapshot, because removing while enumerating the linked list would
            // invalidate its enumerator.
            T[] arr = new T[Count];
            CopyTo(arr, 0);
            foreach (var e in arr)
            {
                // Enumerable Contains scans other once for each element of this set.
                if (!other.Contains(e))
                {
                    Remove(e);
                }
            }
        }

        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // For this = {1, 2} and other = [1, 2, 2, 5], the distinct items give containedCount 2
            // and notContainedCount 1, so the result is true.
            int containedCount = 0;
            int notContainedCount = 0;
            foreach (var item in other.Distinct())
            {
                if (Contains(item))
                {
                    containedCount++;
                }
                else
                {
                    notContainedCount++;
                }
            }

            // Every element of this set must appear in other, and other must hold at least one
            // extra item. Duplicates in other are counted once.
            return containedCount == Count && notContainedCount > 0;
        }

        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // other is enumerated more than once here, once for the count and again for each
            // Contains call. Duplicates in other are counted once.
            int otherCount = other.Distinct().Count();
            // A proper superset must be strictly larger than other's distinct items; {1, 2}
            // against [1, 2] stops here with false.
            if (Count <= otherCount)
            {
                return false;
            }

            int containedCount = 0;
            int notContainedCount = 0;
            foreach (var item in this)
            {
                if (other.Contains(item))
                {
                    containedCount++;
                }
                else
                {
                    notContainedCount++;
                }
            }

            // containedCount equal to otherCount means every distinct item of other was found
            // here: {1, 2, 3} against [1, 1, 2] gives 2 == 2 with one extra item, so true.
            return containedCount == otherCount && notContainedCount > 0;
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // An empty set is a subset of any other, including an empty one.
            foreach (var item in this)
            {
                if (!other.Contains(item))
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // Duplicates in other are harmless, and an empty other makes this true.
            foreach (var item in other)
            {
                if (!Contains(item))
                {
                    return false;
                }
            }

            return true;
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // Stops at the first shared item; an empty other or an empty set gives false.
            foreach (var item in other)
            {
                if (Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        public bool SetEquals(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // Equal counts plus every item of other being contained implies equality, with
            // duplicates in other counted once.
            int otherCount = other.Distinct().Count();
            if (Count != otherCount)
            {
                return false;
            }
            else
            {
                return IsSupersetOf(other);
            }
        }

        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            T[] arr = new T[Count];
            CopyTo(arr, 0);
            // The HashSet copy lets shared items be crossed off other in one pass, and other is
            // enumerated only once.
            HashSet<T> otherSet = new HashSet<T>(other);
            foreach (var e in arr)
            {
                if (otherSet.Contains(e))
                {
                    Remove(e);
                    otherSet.Remove(e);
                }
            }
            // Items found only in other are appended after the surviving items of this set, in the
            // HashSet's enumeration order; Add drops a null.
            foreach (var e in otherSet)
            {
                Add(e);
            }
        }

        public void UnionWith(IEnumerable<T> other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(OtherCannotBeNull);
            }

            // New items go to the end in other's order, and items already present keep their
            // position.
            foreach (var item in other)
            {
                Add(item);
            }
        }

        public int Count
        {
            get { return dict.Count; }
        }

        public bool IsReadOnly
        {
            get { return dict.IsReadOnly; }
        }

        public T this[int index]
        {
            get
            {
                // An index out of range, including a negative one, returns default(T) instead of
                // throwing.
                RecalculatePositionHashes();
                if (positionToElement.TryGetValue(index, out var e))
                {
                    return e;
                }
                else
                {
                    return default(T);
                }
            }
            set
            {
                if (value is null) { throw new ArgumentNullException(ValueCannotBeNull); }
                if (Count == 0) { throw new ArgumentException(IndexIsNotValid); }

                if (index >= 0 && index < Count)
                {
                    T old = this[index];
                    // When value already sits at another index it is removed first, so the set
                    // keeps one copy; writing the item already at index does nothing.
                    if (Contains(value))
                    {
                        if (ReferenceEquals(this[index], value) || this[index].Equals(value))
                        {
                            return;
                        }

                        Remove(value);
                    }

                    Insert(index, value);
                    // The element that held this index before the write is the one to drop.
                    Remove(old);
                }
                else
                {
                    throw new ArgumentException(IndexIsNotValid);
                }
            }
        }
        object System.Collections.IList.this[int index]
        {
            get { return this[index]; }
            set
            {
                if (value is null) { throw new ArgumentNullException(ValueCannotBeNull); }

                // Any value of type T is accepted, including derived types.
                if (value is T)
                {
                    // Conversions is the Visual Basic runtime helper; it turns the object into T
                    // so the typed setter and its checks are reused.
                    this[index] = Conversions.ToGenericParameter<T>(value);
                }
                else
                {
                    throw new ArgumentException(string.Format(ValueIsNotX, typeof(T).FullName));
                }
            }
        }

        bool System.Collections.IList.IsReadOnly => dict.IsReadOnly;

        public bool IsFixedSize
        {
            get { return false; }
        }

        int System.Collections.ICollection.Count => Count;

        public object SyncRoot
        {
            // Returns the instance itself as the lock object for callers that synchronise on
            // SyncRoot.
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return true; }
        }

        public void Clear()
        {
            // All four maps are emptied together; if the flag is still set, it only triggers a
            // rebuild over an empty list.
            dict.Clear();
            list.Clear();

            positionToElement.Clear();
            elementToPosition.Clear();
        }

        public bool Contains(T item)
        {
            return dict.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Copies in list order, so array positions match indices; the array needs room for
            // Count items from arrayIndex.
            list.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            LinkedListNode<T> node = null;
            if (!dict.TryGetValue(item, out node))
            {
                return false;
            }
            dict.Remove(item);
            list.Remove(node);
            // Any removal may shift later indices, so the caches are marked stale rather than
            // patched.
            needToReloadPositions = true;

            // Emptying the set resets the caches directly, so the next read needs no rebuild.
            if (Count == 0)
            {
                positionToElement.Clear();
                elementToPosition.Clear();
                needToReloadPositions = false;
            }

            return true;
        }

        private void RecalculatePositionHashes()
        {
            if (needToReloadPositions)
            {
                // Rebuilds both caches in one pass over the list, numbering from 0, so the first
                // index read after a change costs O(n) and later reads are dictionary lookups.
                positionToElement.Clear();
                elementToPosition.Clear();

                int count = 0;
                for (var node = list.First; node is not null; node = node.Next)
                {
                    elementToPosition[node.Value] = count;
                    positionToElement[count] = node.Value;

                    count++;
                }
                needToReloadPositions = false;
            }
        }
        public void Add_ICollection(T item)
        {
            this.Add(item);
        }
        void ICollection<T>.Add(T item)
        {
            this.Add_ICollection(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates in list order; changing the set during enumeration makes the linked list
            // enumerator throw.
            return list.GetEnumerator();
        }

        public System.Collections.IEnumerator IEnumerable_GetEnumerator()
        {
            return (System.Collections.IEnumerator)list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => IEnumerable_GetEnumerator();

        public int IndexOf(T item)
        {
            // Unlike Contains, a null item throws here rather than reporting absence.
            if (item is null) { throw new ArgumentNullException(ValueCannotBeNull); }

            RecalculatePositionHashes();
            int i = -1;
            if (elementToPosition.TryGetValue(item, out i))
            {
                return i;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Failures are silent: an index below 0 or above Count, a null item or a duplicate leaves
        /// the set unchanged with no exception.
        /// </summary>
        public void Insert(int index, T item) { Add_Internal(item, index); }

        public void RemoveAt(int index)
        {
            // Rebuilt first so that the last-item branch below trims cache entries that are
            // current.
            RecalculatePositionHashes();

            LinkedListNode<T> node = null;
            T removed = default(T);

            if (Count > 0)
            {
                if (index == 0)
                {
                    removed = list.First.Value;
                    list.RemoveFirst();
                    dict.Remove(removed);

                    needToReloadPositions = true;
                }
                else if (index == Count - 1)
                {
                    removed = list.Last.Value;
                    list.RemoveLast();
                    dict.Remove(removed);

                    // Dropping only the tail entries keeps the caches accurate, yet the flag is
                    // still set below, so the next read rebuilds them anyway.
                    elementToPosition.Remove(removed);
                    positionToElement.Remove(index);

                    needToReloadPositions = true;
                }
                else if (index > 0 && index < Count)
                {
                    // Walks from the head to the node at index; index 0 and the last index are
                    // handled above and never get here.
                    int i = 0;
                    node = list.First;
                    while (i != index)
                    {
                        node = node.Next;
                        i++;
                    }

                    dict.Remove(node.Value);
                    list.Remove(node);

                    needToReloadPositions = true;
                }
                else
                {
                    // A negative index, or one at or past Count, ends here.
                    throw new ArgumentException(IndexIsNotValid);
                }

                if (Count == 0)
                {
                    positionToElement.Clear();
                    elementToPosition.Clear();
                    needToReloadPositions = false;
                }
            }
            else
            {
                throw new ArgumentException(IndexIsNotValid);
            }
        }

        public int Add(object item)
        {
            // Returns the new item's index, Count - 1 since Add_Internal appends, or -1 for null,
            // a value not of type T or a duplicate, without throwing.
            if (item is not null && item is T)
            {
                if (Add_Internal(Conversions.ToGenericParameter<T>(item)))
                {
                    // Goes through the object overload of IndexOf, which converts again and
                    // rebuilds the caches only if a rebuild is pending.
                    return IndexOf(item);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        public bool Contains(object item)
        {
            // Null or a value of another type is reported as absent rather than rejected.
            if (item is not null && item is T)
            {
                return Contains(Conversions.ToGenericParameter<T>(item));
            }
            else
            {
                return false;
            }
        }

        void System.Collections.IList.Clear() { Clear(); }

        public int IndexOf(object item)
        {
            if (item is not null && item is T)
            {
                return IndexOf(Conversions.ToGenericParameter<T>(item));
            }
            else
            {
                return -1;
            }
        }

        public void Insert(int index, object item)
        {
            if (item is null) { throw new ArgumentNullException(ValueCannotBeNull); }
            RecalculatePositionHashes();

            if (item is T)
            {
                // Passes to the typed Insert, so an out-of-range index or a duplicate is ignored
                // silently.
                Insert(index, Conversions.ToGenericParameter<T>(item));
            }
            else
            {
                throw new ArgumentException(string.Format(ValueIsNotX, typeof(T).FullName));
            }
        }

        public void Remove(object item)
        {
            // Unlike Contains(object), null or a value of another type throws here, while a T that
            // is not present is ignored.
            if (item is null) { throw new ArgumentNullException(ValueCannotBeNull); }

            if (item is T)
            {
                Remove(Conversions.ToGenericParameter<T>(item));
            }
            else
            {
                throw new ArgumentException(string.Format(ValueIsNotX, typeof(T).FullName));
            }
        }

        void System.Collections.IList.RemoveAt(int index) { RemoveAt(index); }

        /// <summary>
        /// Copies in list order into an untyped Array through the linked list's non-generic
        /// ICollection implementation.
        /// </summary>
        public void CopyTo(Array array, int index) { ((System.Collections.ICollection)list).CopyTo(array, index); }
    }
}
