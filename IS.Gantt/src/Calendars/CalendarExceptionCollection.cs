using System;
using System.Collections.Generic;
using System.Linq;
using IS.Foundation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace IS.Gantt.Calendars
{
  /// <summary>
  /// Collection of CalendarException objects, indexed by date.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [DataContract]
  public class CalendarExceptionCollection : FoundationObservableCollection<CalendarException>
  {
    /// <summary>
    /// Snapshot taken by ResetModified; Modified compares the live hash against it, so edits that
    /// leave the combined hash unchanged (e.g. undoing a change) read as unmodified.
    /// </summary>
    private Int32 m_UnmodifiedHash;
    private Int32 CurrentHash
    {
      // Recomputed on every read by walking all items, so Modified costs time proportional to the
      // collection size.
      get { return KsFoundationExtensions.CombineHash(17, this); }
    }

    /// <summary>
    /// Gets whether the collection has been modified.
    /// </summary>
    public bool Modified
    {
      get { return CurrentHash != m_UnmodifiedHash; }
    }

    /// <summary>
    /// Resets the Modified flag on the collection.
    /// </summary>
    public void ResetModified()
    {
      m_UnmodifiedHash = CurrentHash;
    }

    /// <summary>
    /// The cache keeps one entry per date; a later item for the same date replaces the earlier
    /// entry.
    /// </summary>
    private void AddItemToKeyCache(CalendarException item)
    {
      if (DateCache.ContainsKey(item.Date))
      {
        DateCache[item.Date] = item;
      }
      else
      {
        DateCache.Add(item.Date, item);
      }
    }

    private void RemoveItemFromCache(CalendarException item)
    {
      if (DateCache.ContainsKey(item.Date))
      {
        DateCache.Remove(item.Date);
      }
    }

    /// <summary>
    /// Rebuilt from the list itself, which is the source of truth. Add throws if two items in the
    /// list share a date.
    /// </summary>
    private void RebuildDateCache()
    {
      if (DateCache == null)
      {
        DateCache = new Dictionary<DateTime, CalendarException>();
      }
      else
      {
        DateCache.Clear();
      }
      foreach (CalendarException ce in this)
      {
        DateCache.Add(ce.Date, ce);
      }
    }

    /// <summary>
    /// Not serialized, so after deserialization it must be rebuilt by OnDeserialized; the field
    /// initializer does not run then and the field may be null.
    /// </summary>
    [NonSerialized]
    private Dictionary<DateTime, CalendarException> DateCache = new Dictionary<DateTime, CalendarException>();

    [OnDeserialized]
    private void OnDeserialized(StreamingContext context)
    {
      RebuildDateCache();
    }

    /// <summary>
    /// Inserts an item into the collection at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index at which item should be inserted.</param>
    /// <param name="item">The item to insert.</param>
    protected override void InsertItem(int index, CalendarException item)
    {
      // Enforces one exception per date: an existing entry for this date is dropped before the new
      // item goes in.
      if (DateCache.ContainsKey(item.Date))
      {
        int existingIndex = IndexOf(DateCache[item.Date]);
        this.RemoveItemFromCache(item);
        this.RemoveItem(existingIndex);
        if (existingIndex < index)
        {
          index--;
        }
      }
      // The cache is updated before the base insert so that lookups made during change
      // notifications already see the item.
      AddItemToKeyCache(item);
      base.InsertItem(index, item);
    }

    /// <summary>
    /// Removes the element at the specified index of the collection.
    /// </summary>
    /// <param name="index">The zero-based index of the element to remove.</param>
    protected override void RemoveItem(int index)
    {
      CalendarException item = this[index];
      this.RemoveItemFromCache(item);
      base.RemoveItem(index);
    }

    /// <summary>
    /// Removes all elements from the collection.
    /// </summary>
    protected override void ClearItems()
    {
      DateCache.Clear();
      base.ClearItems();
    }

    /// <summary>
    /// Finds an exception in the collection for the specified date.
    /// </summary>
    /// <param name="Date">The date.</param>
    public CalendarException FindException(DateTime Date)
    {
      // Only the day part is used, so any time of day finds that date's exception. Keys are stored
      // as item.Date, so an exception whose Date carries a time is never found here.
      if (DateCache.ContainsKey(Date.Date))
      {
        return (CalendarException)DateCache[Date.Date];
      }
      else
        return null;
    }
  }
}
