using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace IS.Gantt.Controller
{
    /// <summary>
    /// Orders items by the values of the grid's sort columns, the first column first. A column
    /// sorts by the item property named like its key, unless m_FieldMap maps the key to another
    /// property. Items equal in every sort column keep the default order of GanttItem.CompareTo.
    /// </summary>
    public abstract class GenericSortComparerBase : IComparer<GanttItem>
    {
        /// <summary>
        /// Column key to item property name, for keys that differ from the property.
        /// </summary>
        protected readonly Dictionary<string, string> m_FieldMap = new Dictionary<string, string>();

        private readonly GanttDataColumn[] m_SortColumns;

        protected GenericSortComparerBase(GanttDataColumn[] sortColumns)
        {
            m_SortColumns = sortColumns ?? new GanttDataColumn[0];
        }

        /// <summary>
        /// Null arguments or the same instance compare equal, like the other item comparers.
        /// </summary>
        public int Compare(GanttItem x, GanttItem y)
        {
            if (x == null || y == null || x == y)
                return 0;

            foreach (GanttDataColumn column in m_SortColumns)
            {
                if (column.SortDirection == GanttSortDirections.None)
                    continue;
                string property;
                if (!m_FieldMap.TryGetValue(column.Key, out property))
                    property = column.Key;

                int result = CompareValues(GetValue(x, property), GetValue(y, property));
                if (result != 0)
                    return column.SortDirection == GanttSortDirections.Descending ? -result : result;
            }
            return x.CompareTo(y);
        }

        private static object GetValue(GanttItem item, string property)
        {
            PropertyInfo info = item.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
            return info?.GetValue(item, null);
        }

        /// <summary>
        /// Null sorts first; values that cannot be compared with each other sort by their text.
        /// </summary>
        private static int CompareValues(object a, object b)
        {
            if (a == null)
                return b == null ? 0 : -1;
            if (b == null)
                return 1;
            if (a is IComparable && a.GetType() == b.GetType())
                return Comparer.Default.Compare(a, b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }
}
