using System;
using System.Collections.Generic;
using System.Data;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// DataTable that remembers the keys of the rows deleted since the last
    /// AcceptChanges(keyColumnName), so an editor can remove those items from the model when it
    /// saves. Rows added after that point and deleted again are not remembered.
    /// </summary>
    public class TrackingDataTable<T> : DataTable
    {
        private string m_KeyColumnName;
        private readonly List<T> m_DeletedKeys = new List<T>();

        /// <summary>
        /// Keys of the deleted rows, in the order they were deleted.
        /// </summary>
        public List<T> DeletedKeys
        {
            get { return m_DeletedKeys; }
        }

        /// <summary>
        /// Makes the current rows the unchanged state, starts tracking deletions by the given key
        /// column and forgets the keys deleted before.
        /// </summary>
        public void AcceptChanges(string keyColumnName)
        {
            m_KeyColumnName = keyColumnName;
            m_DeletedKeys.Clear();
            AcceptChanges();
        }

        /// <summary>
        /// Deletes every row, so that the keys of the unchanged rows are tracked as deleted.
        /// </summary>
        public void ClearWithTracking()
        {
            foreach (DataRow row in Select(null, null, DataViewRowState.CurrentRows))
                row.Delete();
        }

        protected override void OnRowDeleting(DataRowChangeEventArgs e)
        {
            if (!string.IsNullOrEmpty(m_KeyColumnName) && e.Row.RowState != DataRowState.Added
                && e.Row.HasVersion(DataRowVersion.Original))
            {
                object key = e.Row[m_KeyColumnName, DataRowVersion.Original];
                if (key != null && key != DBNull.Value)
                {
                    T typedKey = (T)Convert.ChangeType(key, typeof(T));
                    if (!m_DeletedKeys.Contains(typedKey))
                        m_DeletedKeys.Add(typedKey);
                }
            }
            base.OnRowDeleting(e);
        }
    }
}
