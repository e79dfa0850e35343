using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IS.Foundation;

namespace IS.Gantt
{
    /// <summary>
    /// The columns of a view, keyed by the item property they show. SetDefault remembers the
    /// current settings as the view's default layout; IsDefault tells whether they are still the
    /// same, so unchanged layouts need not be stored.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GanttDataColumnCollection : FoundationItemCollection<GanttDataColumn>
    {
        #region Fields

        private int? m_DefaultHash;

        #endregion

        #region Constructors

        public GanttDataColumnCollection()
        {
        }

        public GanttDataColumnCollection(IModelContext context)
            : base(context, false)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// All columns in display order (by Position), as a snapshot.
        /// </summary>
        public IEnumerable<GanttDataColumn> SortedColumns
        {
            get { lock (SyncObject) { return Items.OrderBy(t => t.Position).ToList(); } }
        }

        /// <summary>
        /// The visible columns in display order.
        /// </summary>
        public IEnumerable<GanttDataColumn> SortedVisibleColumns
        {
            get { return SortedColumns.Where(t => t.Visible); }
        }

        /// <summary>
        /// The column that shows the outline, or null.
        /// </summary>
        public GanttDataColumn TreeColumn
        {
            get { lock (SyncObject) { return Items.FirstOrDefault(t => t.IsTreeColumn); } }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a column behind the existing ones and returns it; when the key is taken, the
        /// column already there is returned.
        /// </summary>
        public GanttDataColumn Add(string key, string caption, int width, bool isTreeColumn = false)
        {
            lock (SyncObject)
            {
                var column = new GanttDataColumn(ModelContext) { Key = key, Caption = caption, Width = width, IsTreeColumn = isTreeColumn, Position = Count };
                Add(column);
                return FindItemByKey(key);
            }
        }

        public void SetDefault()
        {
            m_DefaultHash = SettingsHash();
        }

        /// <summary>
        /// False when SetDefault was never called (e.g. for loaded columns) or a setting changed since.
        /// </summary>
        public bool IsDefault()
        {
            return m_DefaultHash == SettingsHash();
        }

        private int SettingsHash()
        {
            lock (SyncObject)
            {
                return Items.Aggregate(17, (hash, column) => hash.CombineHash(column.SettingsHash()));
            }
        }

        #endregion
    }
}
