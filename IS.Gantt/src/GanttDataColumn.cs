using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using IS.Foundation;

namespace IS.Gantt
{
    /// <summary>
    /// One column of the data grid: the item property it shows (its Key), how the value is shown
    /// and edited, and where the column sits. Left, DesiredWidth and ColumnHeaderBounds are worked
    /// out while painting and are not stored. The stored settings are the read/write properties
    /// that XML writes; binary serialization, CopyTo and the default check of the collection use
    /// the same set.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GanttDataColumn : FoundationItem
    {
        #region Fields

        private static readonly PropertyInfo[] s_StoredProperties = typeof(GanttDataColumn)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.DeclaringType == typeof(GanttDataColumn) && p.CanRead && p.CanWrite && !p.IsDefined(typeof(XmlIgnoreAttribute), true))
            .ToArray();

        #endregion

        #region Constructors

        public GanttDataColumn()
        {
        }

        public GanttDataColumn(IModelContext context)
            : base(context)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GanttDataColumn(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Entries are matched to the stored properties by name; unknown ones are skipped.
            foreach (SerializationEntry entry in info)
            {
                s_StoredProperties.FirstOrDefault(p => p.Name == entry.Name)?.SetValue(this, entry.Value);
            }
        }

        #endregion

        #region Stored settings

        public string Caption { get; set; }
        public int Width { get; set; } = 64;
        public int MinWidth { get; set; } = 16;
        /// <summary>
        /// The column grows to the widest text drawn in it (DesiredWidth).
        /// </summary>
        public bool AutoMinWidth { get; set; }
        /// <summary>
        /// The display order; SortedColumns orders by it.
        /// </summary>
        public int Position { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>
        /// The column that shows the outline (indent, expand buttons and tree lines).
        /// </summary>
        public bool IsTreeColumn { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowResize { get; set; } = true;
        public GanttSortDirections SortDirection { get; set; }
        public bool CanEdit { get; set; } = true;
        public GanttEditTypes EditType { get; set; }
        public bool AllowNull { get; set; } = true;
        public string DisplayFormatString { get; set; }
        public string EditFormatString { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;
        public bool ShowValueForTaskItem { get; set; } = true;
        public bool ShowValueForMilestone { get; set; } = true;
        public bool ShowValueForGroupItem { get; set; } = true;
        public bool ShowValueForResourceItem { get; set; } = true;
        public bool EditValueForTaskItem { get; set; } = true;
        public bool EditValueForMilestone { get; set; } = true;
        public bool EditValueForGroupItem { get; set; } = true;
        public bool EditValueForResourceItem { get; set; } = true;

        /// <summary>
        /// The type an edited value is converted to before it is written to the item.
        /// </summary>
        [XmlIgnore]
        public Type ValueType { get; set; } = typeof(string);

        /// <summary>
        /// ValueType as "full name, assembly name" for XML and binary storage.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ValueTypeName
        {
            get { return ValueType == null ? null : ValueType.FullName + ", " + ValueType.Assembly.GetName().Name; }
            set { ValueType = string.IsNullOrEmpty(value) ? null : Type.GetType(value, false); }
        }

        #endregion

        #region Runtime values

        /// <summary>
        /// The value a new item gets for this column's property; null or DBNull for none.
        /// </summary>
        [XmlIgnore]
        public object DefaultValue { get; set; }

        /// <summary>
        /// The entries of a drop-down column.
        /// </summary>
        [XmlIgnore]
        public List<ValueListItem> ValueList { get; } = new List<ValueListItem>();

        [XmlIgnore]
        public int Left { get; set; }

        /// <summary>
        /// The widest content drawn during the last paint (rebuilt on every paint).
        /// </summary>
        [XmlIgnore]
        public int DesiredWidth { get; set; }

        [XmlIgnore]
        public Rectangle ColumnHeaderBounds { get; set; }

        #endregion

        #region Methods

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            foreach (var p in s_StoredProperties)
            {
                info.AddValue(p.Name, p.GetValue(this));
            }
        }

        /// <summary>
        /// Copies the settings, the default value and the value list into the target column.
        /// </summary>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            base.CopyTo(retval, targetContext);
            var target = (GanttDataColumn)retval;
            foreach (var p in s_StoredProperties)
            {
                p.SetValue(target, p.GetValue(this));
            }
            target.DefaultValue = DefaultValue;
            if (!ReferenceEquals(target, this))
            {
                target.ValueList.Clear();
                target.ValueList.AddRange(ValueList);
            }
            return retval;
        }

        /// <summary>
        /// A hash over the key and the stored settings.
        /// </summary>
        internal int SettingsHash()
        {
            return s_StoredProperties.Aggregate(m_Key.SafeHash(), (hash, p) => hash.CombineHash(p.GetValue(this).SafeHash()));
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Caption) ? m_Key : Caption;
        }

        #endregion
    }
}
