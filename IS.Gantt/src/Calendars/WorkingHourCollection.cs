using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using IS.Gantt.Collections;
using Is = IS.Foundation.KsFoundationExtensions;
using ISG = IS.Gantt;
using Newtonsoft.Json;
using IS.Foundation;

namespace IS.Gantt.Calendars
{
    /// <summary>
    /// A collection of WorkingHours. Sorted by Start Time of each working hour
    /// </summary>
    [Serializable]
    [DataContract]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [JsonArray]
    public class WorkingHourCollection : SortingObservableCollection<WorkingHour>
    {
        /// <summary>
        /// Sum of EndHour - StartHour over all intervals. It is only valid while
        /// TotalHoursCacheDirty is false.
        /// </summary>
        [NonSerialized]
        protected double TotalHoursCache = 0;

        /// <summary>
        /// Deserialization does not run field initializers, so this flag comes back false.
        /// FinalizeDeSerialization sets it to true again.
        /// </summary>
        [NonSerialized]
        protected bool TotalHoursCacheDirty = true;

        public WorkingHourCollection() : base(new WorkingHourComparerByTime())
        {
        }

        #region Checking Methods

        /// <summary>
        /// Checks the passed item against every existing interval and merges or removes overlapping intervals.
        /// </summary>
        /// <param name="item"></param>
        private void CheckOverlaps(WorkingHour item)
        {
            // The scan repeats after every merge because the widened item can now overlap
            // intervals that were already passed. Each Remove also invalidates the foreach
            // enumerator, so every change breaks out and restarts.
            bool found = false;
            do
            {
                found = false;
                // Test ob der Interval innerhalb eines vorhandenen Intervalls liegt.
                foreach (WorkingHour existingItem in this)
                {
                    // Touching intervals count as overlapping. Item 12-14 against existing 8-12
                    // merges to 8-14.
                    if ((existingItem != item) && ((item.EndHour >= existingItem.StartHour && item.EndHour <= existingItem.EndHour)
                        || (item.StartHour >= existingItem.StartHour && item.StartHour <= existingItem.EndHour)
                        || (item.StartHour <= existingItem.StartHour && item.EndHour >= existingItem.EndHour)))
                    {
                        // Test ob der Interval 100% innerhalb eines vorhandenen Intervalls liegt. Den hinzugesomme löschen. 
                        if (item.StartHour >= existingItem.StartHour && item.EndHour <= existingItem.EndHour)
                        {
                            // The new item lies entirely inside an existing one, so it is dropped.
                            // found stays false, so the scan ends here.
                            this.Remove(item);
                            break;
                        }
                        // Test ob in dem Interval der neu eingefügt wird, ein bereits vorher vorhandenes Intervall liegt
                        else if (existingItem.StartHour >= item.StartHour && existingItem.EndHour <= item.EndHour)
                        {
                            // An existing interval lies entirely inside the new item, so it is
                            // dropped and the scan restarts.
                            this.Remove(existingItem);
                            found = true;
                            break;
                        }
                        else
                        {
                            // Test ob Anfangszeit älter ist als Endzeit einer vorhandenen WorkingHour
                            if (item.StartHour < existingItem.StartHour)
                            {
                                // Item starts earlier and ends inside the existing interval. Item
                                // 7-9 with existing 8-12 becomes 7-12.
                                item.EndHour = existingItem.EndHour;
                                this.Remove(existingItem);
                                found = true;
                                break;
                            }

                            // Test ob Endzeit jünger ist als Anfangszeit einer vorhandenen WorkingHour
                            if (item.EndHour > existingItem.EndHour)
                            {
                                // Item starts inside the existing interval and ends later. Item
                                // 10-14 with existing 8-12 becomes 8-14.
                                item.StartHour = existingItem.StartHour;
                                this.Remove(existingItem);
                                found = true;
                                break;
                            }

                            found = false;
                        }
                    }
                }
            } while (found);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the total amount of working hours for a day in this collection
        /// </summary>
        /// <returns></returns>
        public double TotalHours()
        {
            // The cached sum is returned until an insert, remove, set, clear or hour change marks
            // it dirty.
            if (!TotalHoursCacheDirty)
                return TotalHoursCache;

            double total = 0;

            foreach (WorkingHour item in this)
            {
                // 8-12 and 13-17 give 4 + 4 = 8.
                total += item.EndHour - item.StartHour;
            }

            TotalHoursCache = total;
            TotalHoursCacheDirty = false;

            return total;
        }

        /// <summary>
        /// Call this method after deserialization has finished to reset TotalHoursCacheDirty
        /// </summary>
        public void FinalizeDeSerialization()
        {
            // Forces the next TotalHours call to recompute, since the flag was not restored by
            // deserialization.
            TotalHoursCacheDirty = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (WorkingHour item in this)
                WatchItem(item, true);
        }

        /// <summary>
        /// Starts or stops listening to hour changes of an item so the cached total is marked dirty.
        /// </summary>
        private void WatchItem(WorkingHour item, bool watch)
        {
            item.PropertyChanged -= Item_PropertyChanged;
            if (watch)
                item.PropertyChanged += Item_PropertyChanged;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TotalHoursCacheDirty = true;
        }
        #endregion

        #region Overrides
        protected override void InsertItem(int index, WorkingHour item)
        {
            // Zero-length and reversed intervals are rejected before anything is inserted, so 9-9
            // throws.
            if (item.EndHour <= item.StartHour)
            {
                throw new ArgumentException("EndHour must be greater than StartHour");
            }

            // The item is inserted first so CheckOverlaps can compare it with the others.
            // CheckOverlaps may then remove it again if an existing interval already covers it.
            base.InsertItem(index, item);
            WatchItem(item, true);
            CheckOverlaps(item);
            // Set after merging, because merging changes the item's hours and removes other items.
            TotalHoursCacheDirty = true;
        }

        protected override void RemoveItem(int index)
        {
            WatchItem(this[index], false);
            base.RemoveItem(index);
            TotalHoursCacheDirty = true;
        }

        protected override void SetItem(int index, WorkingHour item)
        {
            WatchItem(this[index], false);
            base.SetItem(index, item);
            WatchItem(item, true);
            TotalHoursCacheDirty = true;
        }

        protected override void ClearItems()
        {
            foreach (WorkingHour item in this)
                WatchItem(item, false);
            base.ClearItems();
            TotalHoursCacheDirty = true;
        }
        #endregion

        #region IS Library Extensions
        /// <summary>
        /// Adds all items from the source to this collection using Add()
        /// </summary>
        /// <param name="source"></param>
        public void AddRange(IEnumerable<WorkingHour> source)
        {
            // A null source adds nothing.
            if (source == null)
                return;

            // Each item goes through Add, so validation and merging run per item. An invalid item
            // throws partway through and leaves the earlier ones added.
            source.ForEach(s => { Add(s); });
        }

        /// <summary>
        /// Adds all items from the source to this collection using Add() with a clone
        /// </summary>
        /// <param name="source"></param>
        public void AddRangeCloned(IEnumerable<WorkingHour> source)
        {
            if (source == null)
                return;

            // Merging edits an item's hours in place, so cloning keeps the caller's objects
            // unchanged.
            source.ForEach(s => { Add(s.Clone() as WorkingHour); });
        }
        #endregion
    }
}
