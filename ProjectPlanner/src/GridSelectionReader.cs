using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using IS.Gantt.Dialogs.Controls;
using IS.Foundation;

namespace ProjectPlanner
{
    /// <summary>Additional values for DataGridViewSelectedCellCollection, including design-time enum setting</summary>
    public enum GridSelectionReaderScopes : int
    {
        /// <summary>The rows selected by the user</summary>
        SelectedRows = 0,
        /// <summary>All rows in the DataGridView, regardless of selection</summary>
        AllRows = 1,
    }

    /// <summary>A fake SqlDataReader for copying/reporting the selection in a DataGridView</summary>
    public class GridSelectionReader : DisposableObject
    {
        protected GanttDataGridView m_CrmGrid;
        protected GridSelectionReaderScopes m_Scope = GridSelectionReaderScopes.SelectedRows;

        /// <summary>get/set the scope of rows to read, the selected rows or all rows</summary>
        public GridSelectionReaderScopes Scope
        {
            get { return m_Scope; }
            set { m_Scope = value; }
        }

        /// <summary>Return the number of rows currently selected in our datagrid</summary>
        public int SelectionCount { get { return m_CrmGrid.SelectedRows.Count; } }

        private int m_CurrentLine;
        private int m_TotalRows;

        private int m_SelectionEnumeratorRowIndex = -1;
        private bool m_EOF;
        protected DataGridViewRowCollection m_Rows;

        private bool m_FirstRead = true;

        private AsyncCallback m_SqlReaderCallback;
        protected Task m_Task;
        protected CancellationTokenSource m_TokenSource;
       
        /// <summary>Percent complete 0-100, returns 0 when total isn't known (<0)</summary>
        public int PercentDone
        {
            get
            {
                // A total of zero or less means there is nothing to measure, so progress stays at
                // 0.
                if (m_TotalRows <= 0)
                    return 0;

                // Ratio as a percentage before rounding, e.g. 25 of 200 rows read gives 12.5. A
                // total of zero or less returns 0 above, so this never divides by zero.
                return ((double)m_CurrentLine / (double)m_TotalRows * 100.0).SafeInt().SafeProgressValue();
            }
        }

        /// <summary>Back door to access the reader's current line value</summary>
        public int CurrentRow { get { return m_CurrentLine; } }

        /// <summary>Back door to access the reader's total rows value</summary>
        public int TotalRows { get { return m_TotalRows; } }

        /// <summary>Returns TotalRows value as formatted string, or "?" if total rows unknown (-1)</summary>
        public string TotalRowsFormatted { get { return m_TotalRows < 0 ? "?" : m_TotalRows.ToString("n0"); } }

        private SqlCommand m_Command;
        private bool m_HasExecuted = false;
        private bool m_FinalizeReadCalled = false;

        protected SqlDataReader m_Reader;

        /// <summary>get/set the data filter, to only return the comma delimited data columns specified</summary>
        public string ColumnFilter { get { return m_ColumnFilter; } set { m_ColumnFilter = value; } }

        /// <summary>Comma delimited list of the data columns to return</summary>
        protected string m_ColumnFilter = "";

        /// <summary>The last captured error</summary>
        protected string m_LastError = "";

        protected object[] m_Values;
        protected Dictionary<string, int> m_ColumnMap;
        protected Dictionary<int, string> m_TypeMap;


        /// <summary>Tests if last operation to call a Cancel method, also works if using async reads</summary>
        public bool IsCancelled
        {
            get
            {
                if (m_TokenSource != null)
                    return m_TokenSource.IsCancellationRequested;

                return false;
            }
        }

        /// <summary>Expose the LastError property publically</summary>
        public string LastError { get { return m_LastError; } set { m_LastError = value; } }

        public bool HasRows
        {
            get
            {
                // Once EOF is set, this stays false until the next InitRead resets state.
                if (m_EOF)
                    return false;

                // When reading grid rows directly, this is true only after Read has positioned on
                // a row, not before the first Read.
                if (m_Reader == null)
                    return (m_SelectionEnumeratorRowIndex >= 0);

                return true;
            }
        }

        public GridSelectionReader(GanttDataGridView grid)
        {
            m_CrmGrid = grid;
            m_Rows = m_CrmGrid.Rows;
            m_TokenSource = new CancellationTokenSource();
        }

        /// <summary>Convenience constructor using a reader scope enum in arg2</summary>
        public GridSelectionReader(GanttDataGridView grid, GridSelectionReaderScopes scope)
        {
            m_CrmGrid = grid;
            m_Scope = scope;
            m_Rows = m_CrmGrid.Rows;
            m_TokenSource = new CancellationTokenSource();
        }

        private void ResetState()
        {
            m_LastError = "";
            m_SelectionEnumeratorRowIndex = -1;
            m_CurrentLine = 0;
            m_EOF = false;
            m_FirstRead = true;

            // A grid with every cell selected is read as AllRows. This overrides Scope for this
            // and all later reads, because nothing switches it back.
            if (m_CrmGrid.AreAllCellsSelected(true))
                m_Scope = GridSelectionReaderScopes.AllRows;

            // The total is taken once, at initialisation, so rows selected or added later do not
            // change PercentDone or TotalRowsFormatted.
            if (m_Scope == GridSelectionReaderScopes.AllRows)
                m_TotalRows = m_CrmGrid.RowCount;
            else
                m_TotalRows = m_CrmGrid.SelectedRows.Count;

            if (m_Reader != null)
            {
                // Disposing here means a result reader left over from an earlier pass is never
                // reused by a new pass.
                m_Reader.Dispose();
                m_Reader = null;
            }
        }

        /// <summary>Initializes the reader, then after reading this object's Read() method,
        /// call FinalizeRead to put it back in its prior state</summary>
        public void InitRead()
        {
            this.ResetState();

            m_HasExecuted = true;
            
            // Disable user interaction with our grid whilst its busy
            m_CrmGrid.Enabled = false;
            
            // Initialize and prepare our column map
            List<string> FilterArray = m_ColumnFilter.Split(',').Select(p => p.Trim().ToUpperInvariant()).Where(p => p.Length > 0).ToList();
       
            m_ColumnMap = new Dictionary<string, int>(m_CrmGrid.Columns.Count);
            m_TypeMap = new Dictionary<int, string>(m_CrmGrid.Columns.Count);

            int i = 0;
            foreach (DataGridViewColumn c in m_CrmGrid.Columns)
            {
                // Filter names are matched case-insensitively against DataPropertyName, e.g. "
                // startdate , Owner" matches StartDate and OWNER. An empty filter keeps every
                // column.
                if ((FilterArray.Count == 0) || FilterArray.Contains(c.DataPropertyName.ToUpperInvariant()))
                {
                    // Dictionary.Add throws if two kept columns share a DataPropertyName,
                    // including two that are both empty.
                    m_ColumnMap.Add(c.DataPropertyName, i);

                    if (c.ValueType == null)
                        m_TypeMap.Add(i, typeof(string).FullName);
                    else
                        m_TypeMap.Add(i, c.ValueType.FullName);

                    // The index advances for kept and excluded columns alike, so a map ordinal is
                    // the grid column position and lines up with the cell index used in Read. With
                    // columns A,B,C and filter "C,A", A maps to 0 and C to 2.
                    i++;
                }
                else
                {
                    // Exclude this column
                    i++;
                }
            }
            
        }


        public void InitReadAsync(AsyncCallback CallBack)
        {
            this.ResetState();

            m_HasExecuted = true;
            
            // Disable user interaction with our grid whilst its busy
            m_CrmGrid.Enabled = false;

            // Initialize and prepare our column map
            List<string> FilterArray = m_ColumnFilter.Split(',').Select(p => p.Trim().ToUpperInvariant()).Where(p => p.Length > 0).ToList();
       
            m_ColumnMap = new Dictionary<string, int>(m_CrmGrid.Columns.Count);
            m_TypeMap = new Dictionary<int, string>(m_CrmGrid.Columns.Count);

            int i = 0;
            foreach (DataGridViewColumn c in m_CrmGrid.Columns)
            {
                if ((FilterArray.Count == 0) || FilterArray.Contains(c.DataPropertyName.ToUpperInvariant()))
                {
                    m_ColumnMap.Add(c.DataPropertyName, i);

                    if (c.ValueType == null)
                        m_TypeMap.Add(i, typeof(string).FullName);
                    else
                        m_TypeMap.Add(i, c.ValueType.FullName);

                    i++;
                }
                else
                {
                    // Exclude this column
                    i++;
                }
            }


            // The callback runs as a task on the current scheduler, tied to this reader's token.
            // If Cancel was already called, the task is cancelled before the callback runs.
            m_Task = Task.Factory.StartNew(() => CallBack(m_Task), m_TokenSource.Token, TaskCreationOptions.None, TaskScheduler.Current);

        }

        /// <summary>Cancel read operations, may be waiting for responses, may take time to cancel</summary>
        public void Cancel()
        {
            if (m_TokenSource != null)
                m_TokenSource.Cancel();
        }

        /// <summary>finish read operations, re-enables the object whose reader we have seized temporarily</summary>
        public void FinalizeRead()
        {
            // Errors while disposing are ignored. The fields are cleared either way, so a second
            // FinalizeRead does not dispose the objects again.
            try
            {
                if (m_Reader != null) 
                    m_Reader.Dispose();

                if (m_Command != null)
                    m_Command.Dispose();
            }
            catch(Exception)
            {
            }
            finally
            {
                m_Reader = null;
                m_Command = null;
            }

            // This undoes the Enabled = false set in InitRead, and it runs even if disposing
            // failed.
            m_CrmGrid.Enabled = true;            
            m_FinalizeReadCalled = true;
        }

        /// <summary>returns true if our current line marker has remaining rows to process</summary>
        public bool Read()
        {
            try
            {
                // If the token has been cancelled, don't do anything
                if (m_TokenSource.IsCancellationRequested)
                {
                    try
                    {
                        if (m_Reader != null)
                            m_Reader.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        m_Reader = null;
                    }

                    // EOF is set so that HasRows reports false after a cancelled read.
                    m_EOF = true;
                    return false;
                }

                if (m_Reader != null)
                {
                    if (m_Scope == GridSelectionReaderScopes.SelectedRows)
                    {
                        // A negative index means no selected row has been matched yet. For the
                        // first selected row the reader skips the rows before it, then is read
                        // once at the step below.
                        if (m_SelectionEnumeratorRowIndex < 0)
                        {
                            m_SelectionEnumeratorRowIndex = m_Rows.GetFirstRow(DataGridViewElementStates.Selected);
                            if (m_SelectionEnumeratorRowIndex < 0)
                            {
                                m_EOF = true;
                                return false;
                            }

                            for (int j = 0; j < m_SelectionEnumeratorRowIndex; j++)
                            {
                                if (!m_Reader.Read())
                                {
                                    m_EOF = true;
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            int i = m_Rows.GetNextRow(m_SelectionEnumeratorRowIndex, DataGridViewElementStates.Selected);
                            if (i <= 0)
                            {
                                m_EOF = true;

                                if (m_Reader != null)
                                    m_Reader.Close();

                                return false;
                            }

                            // bump the reader as well, we're only matching a row in the result set here so
                            // don't need to process the values from the reader (that's done by an Exporter 
                            // creating this reader for its sql source feed)
                            for (int j = 0; j < (i - m_SelectionEnumeratorRowIndex - 1); j++)
                            {
                                if (!m_Reader.Read())
                                {
                                    m_EOF = true;
                                    return false;
                                }
                            }

                            m_SelectionEnumeratorRowIndex = i;
                        }
                    }

                    if (m_Reader.Read())
                    {
                        // On the first row, the column and type maps are rebuilt from the result
                        // schema. This replaces the maps built from the grid columns, and the type
                        // names become database type names.
                        if (m_FirstRead)
                        {
                            m_ColumnMap = new Dictionary<string, int>(m_Reader.FieldCount);
                            m_TypeMap = new Dictionary<int, string>(m_Reader.FieldCount);

                            for (int i = 0; i < m_Reader.FieldCount; i++)
                            {
                                m_ColumnMap.Add(m_Reader.GetName(i), i);
                                m_TypeMap.Add(i, m_Reader.GetDataTypeName(i));
                            }

                            m_FirstRead = false;
                        }
                                        
                        // A new array for each row, so an array returned earlier by GetValues
                        // keeps the values of its own row.
                        m_Values = new object[m_Reader.FieldCount];
                        m_Reader.GetValues(m_Values);
                        m_CurrentLine++;
                        
                        return true;
                    }
                    
                    m_Reader.Close();
                    return false;
                }

                // Reader not initialised yet -- in this case we're directly enumerating the cells
                if (m_Scope == GridSelectionReaderScopes.SelectedRows)
                    m_SelectionEnumeratorRowIndex = m_Rows.GetNextRow(m_SelectionEnumeratorRowIndex, DataGridViewElementStates.Selected);
                else
                {
                    // If scope is entire table, just need to increment the enumerator by one each time (zero based)
                    ++m_SelectionEnumeratorRowIndex;
                    // -1 marks the end of all rows, and the check below relies on it.
                    if (m_SelectionEnumeratorRowIndex >= m_Rows.Count)
                        m_SelectionEnumeratorRowIndex = -1;
                }

                if (m_SelectionEnumeratorRowIndex >= 0)
                {
                    // Every cell is copied regardless of ColumnFilter. The filter only limits
                    // which names GetValue(string) can resolve.
                    DataGridViewCellCollection Cells = m_Rows[m_SelectionEnumeratorRowIndex].Cells;
                    m_Values = new object[Cells.Count];

                    for (int i = 0; i < Cells.Count; i++)
                        m_Values[i] = Cells[i].Value;

                    m_CurrentLine++;

                    return true;
                }

                // EOF, return false and we're done!
                return false;
                
            }
            catch (Exception e)
            {
                // The exception is kept only as a message. A false return looks the same as
                // reaching the end, so callers must check LastError to tell them apart.
                m_LastError = e.Message;
                return false;
            }
        }

        /// <summary>returns and array of all current values at the internal row marker properly</summary>
        public object[] GetValues()
        {
            return m_Values;
        }

        /// <summary>references the value array using provided ordinal</summary>
        public object GetValue(int ordinal)
        {
            return m_Values[ordinal];
        }

        /// <summary>gets the value from an array matching the column name provided</summary>
        public object GetValue(string ColumnName)
        {
            // Throws KeyNotFoundException for a column excluded by ColumnFilter or absent from the
            // current map. The name lookup is case-sensitive.
            return m_Values[m_ColumnMap[ColumnName]];
        }

        /// <summary>returns the name of the type with the provided ordinal</summary>
        public string GetTypeName(int ordinal)
        {
            return m_TypeMap[ordinal];
        }

        /// <summary>Cleanup delegate manages dispose</summary>
        protected override void CleanupManagedResources()
        {
            // Disposing after InitRead without FinalizeRead still re-enables the grid and releases
            // the command and reader.
            if (m_HasExecuted && !(m_FinalizeReadCalled))
                this.FinalizeRead();

            if (m_Reader != null)
            {
                m_Reader.Dispose();
                m_Reader = null;
            }

        }

        protected override void CleanupUnmanagedResources()
        {
            // This only drops the references. The grid and its rows are not disposed here.
            m_Rows = null;
            m_CrmGrid = null;
        }
    }
}
