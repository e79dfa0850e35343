/*
 * Describes one change to one item for a notification: which item it is, what kind of change it
 * was, and, for progress or status changes, the old and new values. IsValid and IsDegraded judge
 * the record from ChangeType and those fields. ToString builds a one-line text from the same
 * fields.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IS.Gantt.CommandApi
{
    public class NotificationDataItem
    {
        /// <summary>
        /// Added is 0 and the rest follow in declared order. ChangeType is written to JSON by name
        /// through StringEnumConverter.
        /// </summary>
        public enum ChangeTypes
        {
            Added = 0,
            Modified,
            Deleted,
            ProgressChange,
            StatusChange
        }

        public string ItemType { get; set; }
        public string ItemKey { get; set; }
        public string ItemName { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ChangeTypes ChangeType { get; set; }
        public bool IsChangeRoot { get; set; }

        public string Description { get; set; }

        public string ModifiedProperty { get; set; }
        public string ValueType { get; set; }
        public IComparable PreviousValue { get; set; }
        public IComparable NewValue { get; set; }

        /// <summary>
        /// Added, Modified and Deleted need a non-empty ItemKey. ProgressChange and StatusChange
        /// need both values present. A number cast to the enum outside the declared members falls
        /// to the default case and counts as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                switch (ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                    case NotificationDataItem.ChangeTypes.Modified:
                    case NotificationDataItem.ChangeTypes.Deleted:
                        return !String.IsNullOrEmpty(ItemKey);
                    case NotificationDataItem.ChangeTypes.ProgressChange:
                    case NotificationDataItem.ChangeTypes.StatusChange:
                        return PreviousValue != null && NewValue != null;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// True only for a progress or status change where both values are set and the new value
        /// compares lower than the previous one. For example, previous 80 and new 50 gives true.
        /// CompareTo is called on NewValue, so the two values must be of mutually comparable types.
        /// </summary>
        public bool IsDegraded
        {
            get
            {
                if (ChangeType == NotificationDataItem.ChangeTypes.ProgressChange ||
                    ChangeType == NotificationDataItem.ChangeTypes.StatusChange)
                {
                    if (PreviousValue != null && NewValue != null)
                    {
                        return NewValue.CompareTo(PreviousValue) < 0;
                    }
                }
                return false;
            }
        }

        public NotificationDataItem()
        {
        }

        /// <summary>
        /// Takes the runtime type's simple name, so a subclass of GanttItem reports its own name.
        /// The item must not be null.
        /// </summary>
        public NotificationDataItem(GanttItem item, ChangeTypes changeType)
        {
            ItemType = item.GetType().Name;
            ItemName = item.Text;
            ItemKey = item.Key;
            ChangeType = changeType;
        }

        public NotificationDataItem(string typeName, string text, string key, NotificationDataItem.ChangeTypes changeType)
        {
            ItemType = typeName;
            ItemName = text;
            ItemKey = key;
            ChangeType = changeType;
        }

        /// <summary>
        /// Falls back to ItemKey when ItemName is null or empty. For example, type Task, no name,
        /// key T1 and Modified give "Task: T1, Modified". A degraded progress change to 50 appends
        /// "(Degraded to 50)" with no space before it.
        /// </summary>
        public override string ToString()
        {
            string s = ItemName;
            if (String.IsNullOrEmpty(s))
            {
                s = ItemKey;
            }
            s = ItemType + ": " + s;
            s += ", " + ChangeType.ToString();
            if (IsDegraded)
            {
                s += "(Degraded to " + NewValue + ")";
            }
            return s;
        }
    }
}
