/*
 * Shows a gantt model's project baselines in an editable grid and writes the edits back to the
 * model. InitData builds a keyed TrackingDataTable with six columns, binds it to the grid, adds a
 * grid column for each table column, then loads the existing baselines newest first and accepts
 * the changes. SaveValues reads that table: it removes each key in its DeletedKeys list, then adds
 * or updates every Added or Modified row that has a key, and sets BaselinesUpdated when anything
 * was written. InitData must run before SaveValues, because SaveValues uses the table that
 * InitData creates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Api;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Properties;
using System.Linq;

namespace IS.Gantt.Dialogs.EditControls
{
    /// <summary>
    /// edits project baselines
    /// </summary>
    public class ucProjectBaselines : ucTableEditBase
    {
        /// <summary>
        /// Icons for the baseline types. The constructor creates them, the type combo column is
        /// filled from them, and Dispose releases them.
        /// </summary>
        protected ImageList m_ImlBaselineTypes;
        /// <summary>
        /// SaveValues sets this to true when there are deleted keys or any added or modified keyed
        /// row is written back. This class never sets it back to false.
        /// </summary>
        public bool BaselinesUpdated { get; private set; }

        public ucProjectBaselines()
        {
            InitializeComponent();
            // The key column holds each baseline's key. The table is built on it and it is kept
            // hidden in the grid.
            KeyColumnName = "Key"; //no UI for this column
            m_ImlBaselineTypes = BuiltInResourceProviderExtensions.CreateProjectBaselineTypesImageList(BuiltIn.Icons);
        }

        public override void InitData( GanttControl ganttControl , FoundationItemText item )
        {
            base.InitData(ganttControl,item);
            ProjectSettings attributes = (ProjectSettings)m_Item;
            // A repeated InitData call replaces the table from the previous call, so the old one
            // is disposed first.
            if(null!=m_DataTable)
                m_DataTable.Dispose();

            //setup the data table dynamically

            m_DataTable = new TrackingDataTable<string>();
            DataColumn col;
            col = m_DataTable.Columns.Add(KeyColumnName , typeof(string) );
            // The key must be unique and non-null, so two baselines with the same key cannot both
            // stay in the table.
            col.Unique = true;
            col.AllowDBNull = false;
            col.DefaultValue = "";

            col = m_DataTable.Columns.Add("SnapshotDate" , typeof(DateTime) );
            col.DefaultValue = DateTime.MinValue;

            // The column is typed as object but holds ProjectBaselineTypes values. SaveValues
            // casts the value back to that enum.
            col = m_DataTable.Columns.Add("BaselineType" , typeof(object) );
            col.DefaultValue = ProjectBaselineTypes.Draft;

            col= m_DataTable.Columns.Add("Text" , typeof(string) );
            col.DefaultValue = "";

            col = m_DataTable.Columns.Add("Description" , typeof(string) );
            col.DefaultValue = "";
            
            col = m_DataTable.Columns.Add("Visible" , typeof(bool) );
            col.DefaultValue = false;

            //setup the grid
            GRD.AutoGenerateColumns = false;
            GRD.Columns.Clear();
            // Auto sizing is switched on after the columns are added: Mono sizes on each add before the
            // new row has the new cell.
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            
            // With AutoGenerateColumns off, binding creates no grid columns. Each column added
            // below finds its table column through DataPropertyName.
            BindGridToTable();

            DataGridViewTextBoxColumn colKey = new DataGridViewTextBoxColumn();
            colKey.Name = "Key";
            colKey.DataPropertyName = KeyColumnName;
            colKey.HeaderText = Resources.ColumnHeader_Key;
            colKey.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colKey.MinimumWidth = 160;
            colKey.Visible = false;
            colKey.SortMode = DataGridViewColumnSortMode.NotSortable;
            colKey.ReadOnly = true;
            GRD.Columns.Add(colKey);

            DataGridViewTextBoxColumn colSnapshotDate = new DataGridViewTextBoxColumn();
            colSnapshotDate.Name = "SnapshotDate";
            colSnapshotDate.DataPropertyName = "SnapshotDate";
            colSnapshotDate.ValueType = typeof(DateTime);
            colSnapshotDate.HeaderText = Resources.ColumnHeader_Date;
            colSnapshotDate.SortMode = DataGridViewColumnSortMode.Automatic;
            // The snapshot date is display only. SaveValues never passes it back to the model.
            colSnapshotDate.ReadOnly = true;
            colSnapshotDate.MinimumWidth = 100;
            GRD.Columns.Add(colSnapshotDate);
            colSnapshotDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            //add in the type combo column
            DataGridViewImageComboBoxColumn col2 = new DataGridViewImageComboBoxColumn();
            col2.Name = "BaselineType";
            //add text and values
            ComboBoxHelpers.FillFromEnumEx(col2,typeof( ProjectBaselineTypes ), m_ImlBaselineTypes);
            col2.DataPropertyName = "BaselineType";
            col2.ValueType = typeof(ProjectBaselineTypes);
            col2.HeaderText = Resources.ColumnHeader_Type;
            // Cells show only the selected image and text, without a drop-down button, until they
            // are edited.
            col2.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            
            col2.MinimumWidth = 96;
            GRD.Columns.Add(col2);

            DataGridViewTextBoxColumn colText = new DataGridViewTextBoxColumn();
            colText.Name = "Text";
            colText.DataPropertyName = "Text";
            colText.HeaderText = Resources.ColumnHeader_Text;
            colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colText.SortMode = DataGridViewColumnSortMode.Automatic;
            colText.ReadOnly = false;
            colText.MinimumWidth = 160;
            GRD.Columns.Add(colText);

            DataGridViewTextBoxColumn colDescr = new DataGridViewTextBoxColumn();
            colDescr.Name = "Description";
            colDescr.DataPropertyName = "Description";
            colDescr.HeaderText = Resources.ColumnHeader_Description;
            colDescr.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colDescr.SortMode = DataGridViewColumnSortMode.Automatic;
            colDescr.ReadOnly = false;
            colDescr.MinimumWidth = 160;
            GRD.Columns.Add(colDescr);

            DataGridViewCheckBoxColumn colVisible = new DataGridViewCheckBoxColumn();
            colVisible.Name = "Visible";
            colVisible.DataPropertyName = "Visible";
            colVisible.HeaderText = Resources.ColumnHeader_Visible;
            colVisible.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            colVisible.SortMode = DataGridViewColumnSortMode.NotSortable;
            colVisible.ReadOnly = false;
            colVisible.FillWeight = 80;
            GRD.Columns.Add(colVisible);
            // Auto sizing is switched on only now that all six columns exist, as the comment above
            // requires.
            GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            //add data to the table
            if(null!=m_GanttControl.Model.ProjectBaselines)
            {
                // BeginLoadData suspends constraint checks while the rows are added, so the unique
                // key check runs again at EndLoadData.
                m_DataTable.BeginLoadData();
                // Rows are added newest snapshot first. The sortable columns still let the user
                // re-sort them later.
                m_GanttControl.Model.ProjectBaselines.OrderByDescending(bl=>bl.SnapshotDate).ForEach(bl=>
                    {
                        DataRow row = m_DataTable.NewRow();

                        row[KeyColumnName] = bl.Key ; 
                        row["SnapshotDate"] = bl.SnapshotDate ;
                        row["BaselineType"] = bl.BaselineType;
                        row["Text"] = bl.Text;
                        row["Description"] = bl.Description;
                        row["Visible"] = bl.Visible;

                        //add the new row to the table
                        try
                        {
                            // Any exception from adding a row is swallowed, and that baseline is
                            // simply left out of the grid.
                            m_DataTable.Rows.Add(row);
                        }
                        catch
                        {
                        }
                    });
                try
                {
                    // A constraint failure found when loading ends, such as a duplicate key, is
                    // reported in a message box rather than thrown.
                    m_DataTable.EndLoadData();
                }
                catch(Exception ex)
                {
                    Helpers.ErrMsgBox(ex.Message);
                }
                try
                {
                    // The loaded rows are accepted against the key column. SaveValues later writes
                    // back only rows whose state is Added or Modified.
                    m_DataTable.AcceptChanges(KeyColumnName);
                }
                catch(Exception ex)
                {
                    Helpers.ErrMsgBox(ex.Message);
                }
            }

            //now finish off the grid
            GRD.AllowUserToAddRows = false;
            GRD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            GRD.AllowUserToResizeColumns = true;
        }

        public override bool SaveValues(bool FinalSave)
        {
            GRD.Update();

            //only need to update if we have new stuff or have updated something
            if (!IsNew && !IsModified)
                return true;
            
            // The model has no collection yet, so one is created here. Remove and
            // AddOrUpdateBaseline below need a collection to work on.
            if(null==m_GanttControl.Model.ProjectBaselines)
            {
                m_GanttControl.Model.ProjectBaselines = new ProjectBaselineCollection(m_GanttControl.Model, true);
            }

            // Deletions alone are enough to count as an update, even when no row is written back.
            if (m_DataTable.DeletedKeys.Count > 0)
                BaselinesUpdated = true;
            // Each deleted key is removed from the model before the remaining rows are applied.
            m_DataTable.DeletedKeys.ForEach(key =>
            {
                m_GanttControl.Model.ProjectBaselines.Remove(key);
            });

            //could be new , updated or deleted
            foreach (DataRow row in m_DataTable.Rows)
            {
                //skip rows that were not added or modified
                if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified)
                    continue;
                // Rows without a key cannot be matched to a baseline, so they are skipped.
                if (null==row[KeyColumnName] || DBNull.Value==row[KeyColumnName])
                    continue;
                
                BaselinesUpdated = true; // some row was modified

                string key = row[KeyColumnName, DataRowVersion.Current].SafeString();
                if( row.RowState == DataRowState.Modified)
                {
                    //then check if key was changed
                    string oldKey = row[KeyColumnName, DataRowVersion.Original].SafeString();
                    // When the current key differs from the original one, the baseline stored
                    // under the current key is removed. The row is then written again by the call
                    // below.
                    if (oldKey != key)
                    {
                        //then delete that baseline
                        m_GanttControl.Model.ProjectBaselines.Remove(key);
                    }
                }
                // Only the type, text, description and visibility are written. For example, a row
                // whose Text was edited from "Plan A" to "Plan B" updates the baseline under its
                // key with the new text. Visible is read with false as its fallback.
                m_GanttControl.Model.ProjectBaselines.AddOrUpdateBaseline(key, (ProjectBaselineTypes)row["BaselineType"], row["Text"].SafeString(), row["Description"].SafeString(), row["Visible"].SafeBool(false));
            }
            // Returns true on every path. Exceptions from the model calls are not caught here.
            return true;

        }


        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// On disposing, this also releases the baseline type image list created in the
        /// constructor, then hands off to the base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                if(m_ImlBaselineTypes != null)
                {
                    m_ImlBaselineTypes.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProjectBaselines));
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ucProjectBaselines
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucProjectBaselines";
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
