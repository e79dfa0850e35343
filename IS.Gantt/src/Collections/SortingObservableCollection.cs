namespace IS.Gantt.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Maintains an observable collection sorted by a certain key.
    /// </summary>
    [Serializable]
    public class SortingObservableCollection<T, TKey> : ObservableCollection<T>
        where T : class, INotifyPropertyChanged
    {
        /// <summary>
        /// The comparer orders the keys and keySelector reads an item's key. The key is read again
        /// on every search, so an item whose key changes gets moved by item_PropertyChanged.
        /// </summary>
        private readonly IComparer<TKey> comparer;
        private readonly Func<T, TKey> keySelector;

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <value>
        /// The value of the element at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// The element at the specified index.
        /// </returns>
        /// <exception cref="System.NotSupportedException">Cannot directly modify an index in a sorted collection.</exception>
        public new T this[int index]
        {
            get
            {
                return base[index];
            }
            // Setting an item by index is refused because the new item could land out of order.
            // Use Remove and then Add instead.
            set
            {
                throw new NotSupportedException("Cannot directly modify an index in a sorted collection.");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortingObservableCollection&lt;T,TKey&gt;"/> class.
        /// </summary>
        /// <param name="comparer">The comparer.</param>
        /// <param name="keySelector">The key selector.</param>
        public SortingObservableCollection(IComparer<TKey> comparer, Func<T, TKey> keySelector)
            :base()
        {
            this.comparer = comparer;
            this.keySelector = keySelector;
        }

        /// <summary>
        /// Inserts the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        /// <exception cref="System.NotSupportedException">Cannot directly insert into an ordered list, as it would potentially break the order</exception>
        public new void Insert(int index, T item)
        {
            throw new NotSupportedException("Cannot directly insert into an ordered list, as it would potentially break the order");
        }

        /// <summary>
        /// Moves the item at the specified index to the specified new index.
        /// </summary>
        /// <param name="oldIndex">The old index.</param>
        /// <param name="newIndex">The new index.</param>
        /// <exception cref="System.NotSupportedException">Cannot alter the order of the list</exception>
        public new void Move(int oldIndex, int newIndex)
        {
            throw new NotSupportedException("Cannot alter the order of the list");
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public new void Add(T item)
        {
            // Items with an equal key go after the ones already present, so equal keys stay in
            // insertion order. For example, adding key 3 to keys [1,3,3,5] inserts at index 3.
            var idx = this.SearchForIndex(this, item);

            base.Insert(idx, item);

            // The collection subscribes after the item is in place, so later key changes re-sort
            // it. Adding the same instance twice subscribes twice.
            item.PropertyChanged += this.item_PropertyChanged;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public new void Clear()
        {
            // Handlers are detached before the items are dropped, so cleared items no longer call
            // back into this collection.
            foreach (var item in this)
            {
                item.PropertyChanged -= this.item_PropertyChanged;
            }

            base.Clear();
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// if item was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1" />; otherwise, false. This method also returns false if <paramref name="item" /> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public new bool Remove(T item)
        {
            // The handler is detached even when the item is not in the collection; the method then
            // returns false.
            item.PropertyChanged -= this.item_PropertyChanged;

            return base.Remove(item);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public new void RemoveAt(int index)
        {
            // The item is read before removal so its handler can be detached.
            var item = this[index];
            item.PropertyChanged -= this.item_PropertyChanged;

            base.RemoveAt(index);
        }

        /// <summary>
        /// Handles the PropertyChanged event of the item control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as T;
            int oldIndex = this.IndexOf(item);

            // The item is moved only when it is now out of order next to a neighbour. For example,
            // with keys [1,4,6], if the 4 becomes 7 it now compares greater than the next key, 6,
            // so it moves.
            if (this.Count > 1 &&
                ((oldIndex > 0 && this.Compare(item, this[oldIndex - 1]) < 0) ||
                (oldIndex < this.Count - 1 && this.Compare(item, this[oldIndex + 1]) > 0)))
            {
                // only need to do something if more than 1 element in collection and to rearrange
                var tmp = this.ToList();
                // The item is left out of the snapshot so the search does not find its own key.
                // The resulting index is a position in the list without the item, which matches
                // MoveItem's remove-then-insert semantics. With [1,6] and key 7 the search gives
                // 2, so MoveItem(1,2) yields [1,6,7].
                tmp.RemoveAt(oldIndex);

                int newIndex = this.SearchForIndex(tmp, item);
                if (oldIndex != newIndex)
                {
                    // base.MoveItem bypasses the blocked public Move and raises one Move
                    // notification instead of a remove and an add.
                    base.MoveItem(oldIndex, newIndex);
                }
            }
        }

        /// <summary>
        /// Compares the values x and y using keySelector and the comparer.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// An value less than, equal to or greater than zero if x in less than, equal to or greater than y.
        /// </returns>
        private int Compare(T x, T y)
        {
            return this.comparer.Compare(this.keySelector(x), this.keySelector(y));
        }

        /// <summary>
        /// Searches for the index.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="item">The item.</param>
        /// <returns>index to place to item at</returns>
        private int SearchForIndex(IList<T> items, T item)
        {
            // The keys are rebuilt from the items on each call, because an item's key can change
            // after insertion. The binary search below assumes `items` is already in comparer
            // order.
            var actuals = new List<TKey>();
            foreach (var item2 in items)
            {
                actuals.Add(this.keySelector(item2));
            }

            // With duplicate keys, BinarySearch may return any one of the equal entries, so the
            // forward scan below is needed.
            int idx = actuals.BinarySearch(this.keySelector(item), this.comparer);

            if (idx >= 0)
            {
                /* scan forward to end up after any items with the same key, because
                 * this collection doesn't support duplicates
                 */
                bool repeat;
                do
                {
                    // For keys [1,3,3,5] and key 3, a hit at 1 or 2 both end at 3, after the last
                    // 3.
                    idx++;

                    repeat = idx < actuals.Count && this.comparer.Compare(actuals[idx], this.keySelector(item)) == 0;
                } while (repeat);
            }
            else
            {
                // doesn't exist, but index of the next higher item is returned as ~index
                idx = ~idx;
            }

            return idx;
        }
    }

    /// <summary>
    /// Maintains an observable collection sorted by a certain key.
    /// </summary>
    [Serializable]
    public class SortingObservableCollection<T> : SortingObservableCollection<T, T> where T : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SortingObservableCollection&lt;T,TKey&gt;"/> class.
        /// </summary>
        /// <param name="comparer">The comparer.</param>
        /// <param name="keySelector">The key selector.</param>
        public SortingObservableCollection(IComparer<T> comparer) : base(comparer, i => i)
        {
        }
    }
}
