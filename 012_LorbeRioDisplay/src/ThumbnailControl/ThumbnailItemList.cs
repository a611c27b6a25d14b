/*
 * Keeps an ordered list of thumbnail items and tells subscribers about every change through the
 * Changed event. Each mutating method edits the list inside lock(this) and raises Changed only
 * afterwards, so handlers run without holding the lock. Clear and Dispose dispose each item, but
 * the single-item and predicate removals only take items out of the list. A nested enumerator lets
 * foreach walk the live list by index.
 */
using System;
using System.Collections.Generic;

namespace LorbeRio.Display.ThumbnailControl
{
    public class ThumbnailItemList : IDisposable
    {
        List<ThumbnailItem> m_Items = new List<ThumbnailItem>();
        public event ChangeDelegate Changed;

        /// <summary>
        /// Handlers are detached before the items are disposed, so teardown raises no Changed
        /// event, unlike Clear.
        /// </summary>
        public void Dispose()
        {
            Changed = null;
            foreach (ThumbnailItem it in m_Items)
                it.Dispose();
            m_Items.Clear();
        }

        /// <summary>
        /// Public, so it also forwards whatever caller and flags it is given.
        /// </summary>
        public void OnChanged(object caller, ChangeEventArgs args)
        {
            if (Changed != null)
                Changed(caller, args);
        }

        public int Add(ThumbnailItem item)
        {
            int index;
            // Count is read and the item appended under one lock, so the returned index is the
            // slot the item landed in, for example 3 when the list held three items.
            lock (this)
            {
                index = m_Items.Count;
                m_Items.Add(item);
            }
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemAdded));
            return index;
        }

        public void Insert(int position, ThumbnailItem item)
        {
            lock (this) m_Items.Insert(position, item);
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemAdded));
        }

        public void Clear()
        {
            lock (this)
            {
                foreach (ThumbnailItem it in m_Items)
                {
                    it.Dispose();
                }
                m_Items.Clear();
            }
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemRemoved));
        }

        /// <summary>
        /// Returns how many items matched. Changed is raised with ItemRemoved even when that count
        /// is zero, and the removed items are not disposed.
        /// </summary>
        public int RemoveAll(Predicate<ThumbnailItem> match)
        {
            int val = 0;
            lock (this)
            {
                val = m_Items.RemoveAll(match);
            }
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemRemoved));
            return val;
        }

        public void RemoveAt(int position)
        {
            lock (this) m_Items.RemoveAt(position);
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemRemoved));
        }

        public void Remove(ThumbnailItem item)
        {
            lock (this) m_Items.Remove(item);
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemRemoved));
        }

        public int IndexOf(ThumbnailItem item)
        {
            return m_Items.IndexOf(item);
        }

        /// <summary>
        /// Reordering is reported with the ItemAdded flag, the same flag Add uses.
        /// </summary>
        public void Sort(IComparer<ThumbnailItem> comparer)
        {
            lock (this)
            {
                m_Items.Sort(comparer);
            }
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemAdded));
        }

        /// <summary>
        /// The index counts positions after the item is taken out, so moving A in [A,B,C] to index
        /// 2 gives [B,C,A]. An item not already present is simply inserted.
        /// </summary>
        public void MoveItem(ThumbnailItem item, int index)
        {
            lock (this)
            {
                m_Items.Remove(item);
                m_Items.Insert(index, item);
            }
            OnChanged(this, new ChangeEventArgs(ChangeEventArgs.ChangeFlagEnum.ItemAdded));
        }

        public ThumbnailItem this[int index]
        {
            get { return this.m_Items[index]; }
        }

        public int Count { get { return this.m_Items.Count; } }

        /// <summary>
        /// Provides the GetEnumerator, MoveNext and Current members that foreach looks for, so no
        /// IEnumerable interface is needed.
        /// </summary>
        public class Enumerator
        {
            int nIndex;
            ThumbnailItemList m_List;

            /// <summary>
            /// Create an instance of this object
            /// </summary>
            public Enumerator(ThumbnailItemList list)
            {
                this.m_List = list;
                // Starts before the first item so that the first MoveNext lands on index 0.
                this.nIndex = -1;
            }

            /// <summary>
            /// Move to the next value in the enumerator
            /// </summary>
            public bool MoveNext()
            {
                this.nIndex++;
                // Reads the live count on each step without taking the lock, so items added during
                // a loop are visited.
                return (this.nIndex < m_List.m_Items.Count);
            }

            /// <summary>
            /// Get the current value of the enumerator
            /// </summary>
            public ThumbnailItem Current
            {
                get
                {
                    return this.m_List.m_Items[this.nIndex];
                }
            }
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }
    }
}
