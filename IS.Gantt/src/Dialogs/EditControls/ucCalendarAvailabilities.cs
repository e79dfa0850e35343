/*
 * Edits the time-bounded availabilities of a resource's calendar in a grid bound to a tracked
 * DataTable. InitData builds the table's columns and the grid's columns. It then copies each
 * availability of the resource's ResourceCalendar into a row and accepts the changes. Two radio
 * buttons filter the visible rows into available (Units above 0.5) and unavailable (Units below
 * 0.5), and they set the Units default for rows the user adds. SaveValues replaces the calendar's
 * availabilities with every non-deleted row, and creates a calendar first when the resource has
 * none and there are rows. The radio handler is attached only at the end of InitData, because
 * SetFilter writes to the table.
 */
using IS.Foundation;
using IS.Gantt.Extensions;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.EditControls
{
    public class ucCalendarAvailabilities : ucTableEditBase
    {
        private IContainer components;

        private TableLayoutPanel tblOptions;

        private RadioButton radAvailable;

        private RadioButton radUnavailable;

        public Label lblHint;

        /// <summary>
        /// The grid event handlers are hooked here, but the radio CheckedChanged handler waits for
        /// InitData. Checking radAvailable here therefore runs no filtering, and ShowHints only
        /// sets the hint for the default choice.
        /// </summary>
        public ucCalendarAvailabilities()
        {
            this.InitializeComponent();
            this.GRD.BringToFront();
            this.GRD.RowValidating += new DataGridViewCellCancelEventHandler(this.GRD_RowValidating);
            this.GRD.CellFormatting += new DataGridViewCellFormattingEventHandler(this.GRD_CellFormatting);
            this.radAvailable.Checked = true;
            this.ShowHints();
        }

        /// <summary>
        /// Formats the first two grid columns, StartDate and EndDate, with DateTime.ToString().
        /// Values that IsDefined rejects keep the grid's own formatting.
        /// </summary>
        private void GRD_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 2)
            {
                DateTime value = ObjectExtensions.SafeDateTime(this.GRD.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                if (value.IsDefined())
                {
                    e.Value = value.ToString();
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Puts an error message on the EndDate cell and on the row when both dates pass IsDefined
        /// and the end is not after the start, for example when start and end are equal. Before the
        /// check, a missing start falls back to MinValue and a missing end to MaxValue.
        /// </summary>
        private void GRD_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow row = this.GRD.Rows[e.RowIndex];
            if (row != null)
            {
                DateTime startDate = ObjectExtensions.SafeDateTime(row.Cells["StartDate"].Value, DateTime.MinValue);
                DateTime endDate = ObjectExtensions.SafeDateTime(row.Cells["EndDate"].Value, DateTime.MaxValue);
                if (startDate.IsDefined() && endDate.IsDefined() && endDate <= startDate)
                {
                    row.Cells["EndDate"].ErrorText = Properties.Resources.Message_EnddateMustBeLaterThanStartdate;
                    row.ErrorText = Properties.Resources.Message_EnddateMustBeLaterThanStartdate;
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Only radAvailable is wired. Because the two buttons form a pair, its CheckedChanged
        /// fires whenever the choice flips in either direction.
        /// </summary>
        private void radAvailable_CheckedChanged(object sender, EventArgs e)
        {
            this.SetFilter();
            this.ShowHints();
        }

        /// <summary>
        /// Shows a green hint for the available view and a salmon one for the unavailable view,
        /// with texts from the resources.
        /// </summary>
        private void ShowHints()
        {
            if (this.radAvailable.Checked)
            {
                this.lblHint.BackColor = Color.PaleGreen;
                this.lblHint.Text = Properties.Resources.CalendarAvailableHint;
                return;
            }
            
            this.lblHint.BackColor = Color.LightSalmon;
            this.lblHint.Text = Properties.Resources.CalendarUnavailableHint;
        }

        /// <summary>
        /// Filters the table's default view by Units and sets the Units default so that a row added
        /// in the current view stays visible there: 1 passes Units&gt;0.5 and 0 passes
        /// Units&lt;0.5. A row with Units of exactly 0.5 matches neither filter, so it is hidden in
        /// both views, but SaveValues still writes it.
        /// </summary>
        private void SetFilter()
        {
            this.GRD.Update();
            if (this.radAvailable.Checked)
            {
                this.m_DataTable.DefaultView.RowFilter = "Units>0.5";
                this.m_DataTable.Columns["Units"].DefaultValue = 1;
            }
            else
            {
                this.m_DataTable.DefaultView.RowFilter = "Units<0.5";
                this.m_DataTable.Columns["Units"].DefaultValue = 0;
            }
            this.GRD.Update();
        }

        /// <summary>
        /// Rebuilds the table and the grid for the given item. The item is cast to ResourceItem, so
        /// any other item type throws here.
        /// </summary>
        public override void InitData(GanttControl ganttControl, FoundationItemText item)
        {
            base.InitData(ganttControl, item);
            ResourceItem resourceItem = (ResourceItem)item;
            // Disposes the table from an earlier call before it is replaced.
            if (this.m_DataTable != null)
            {
                this.m_DataTable.Dispose();
            }
            this.m_DataTable = new TrackingDataTable<string>();
            DataColumn dataColumn = this.m_DataTable.Columns.Add("StartDate", typeof(DateTime));
            dataColumn = this.m_DataTable.Columns.Add("EndDate", typeof(DateTime));
            dataColumn = this.m_DataTable.Columns.Add("AvailabilityMode", typeof(object));
            // New rows get the Hard mode, so the cast of AvailabilityMode in SaveValues finds an
            // enum value instead of DBNull.
            dataColumn.DefaultValue = Calendars.CalendarAvailabilityModes.Hard;
            dataColumn = this.m_DataTable.Columns.Add("Text", typeof(string));
            dataColumn = this.m_DataTable.Columns.Add("Units", typeof(double));
            // The filter is applied before binding, so the grid starts on the view that matches
            // the checked radio button.
            this.SetFilter();
            // The grid columns are built by hand so only these four appear. Units stays out of the
            // grid and only drives the filter.
            this.GRD.AutoGenerateColumns = false;
            this.GRD.Columns.Clear();
            // Auto sizing is switched on after the columns are added: Mono sizes on each add before the
            // new row has the new cell.
            this.GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.BindGridToTable();
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn.Name = "StartDate";
            dataGridViewTextBoxColumn.DataPropertyName = "StartDate";
            dataGridViewTextBoxColumn.HeaderText = Properties.Resources.ColumnHeader_StartDate;
            dataGridViewTextBoxColumn.ReadOnly = false;
            dataGridViewTextBoxColumn.Width = 124;
            dataGridViewTextBoxColumn.MinimumWidth = dataGridViewTextBoxColumn.Width;
            this.GRD.Columns.Add(dataGridViewTextBoxColumn);
            dataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2.Name = "EndDate";
            dataGridViewTextBoxColumn2.DataPropertyName = "EndDate";
            dataGridViewTextBoxColumn2.HeaderText = Properties.Resources.ColumnHeader_EndDate;
            dataGridViewTextBoxColumn2.ReadOnly = false;
            dataGridViewTextBoxColumn2.Width = 124;
            dataGridViewTextBoxColumn2.MinimumWidth = dataGridViewTextBoxColumn.Width;
            this.GRD.Columns.Add(dataGridViewTextBoxColumn2);
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            IS.Gantt.Dialogs.Controls.DataGridViewComboBoxColumnEx dataGridViewComboBoxColumn = new IS.Gantt.Dialogs.Controls.DataGridViewComboBoxColumnEx();
            dataGridViewComboBoxColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            dataGridViewComboBoxColumn.Name = "AvailabilityMode";
            dataGridViewComboBoxColumn.DataPropertyName = "AvailabilityMode";
            dataGridViewComboBoxColumn.HeaderText = Properties.Resources.ColumnHeader_Mode;
            // Fills the combo items from the CalendarAvailabilityModes enum. Sorting is off, so
            // the items keep the order that FillFromEnumEx gives.
            ComboBoxHelpers.FillFromEnumEx(dataGridViewComboBoxColumn, typeof(Calendars.CalendarAvailabilityModes));
            dataGridViewComboBoxColumn.Sorted = false;
            dataGridViewComboBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewComboBoxColumn.ReadOnly = false;
            dataGridViewComboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.GRD.Columns.Add(dataGridViewComboBoxColumn);
            dataGridViewComboBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3.Name = "Text";
            dataGridViewTextBoxColumn3.DataPropertyName = "Text";
            dataGridViewTextBoxColumn3.HeaderText = Properties.Resources.ColumnHeader_Text;
            dataGridViewTextBoxColumn3.ReadOnly = false;
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.GRD.Columns.Add(dataGridViewTextBoxColumn3);
            this.GRD.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // BeginLoadData suspends notifications and constraints while the rows are added. Any
            // failure from EndLoadData below is shown in a message box.
            this.m_DataTable.BeginLoadData();
            if (resourceItem.Calendar is Calendars.ResourceCalendar resourceCalendar)
            {
                foreach (Calendars.Availability availability in resourceCalendar.Availabilities)
                {
                    DataRow dataRow = this.m_DataTable.NewRow();
                    dataRow["StartDate"] = availability.StartDate;
                    // An availability without a defined end is stored as DateTime.MinValue.
                    // SaveValues turns that value back into DateTime.MaxValue, an open end.
                    if (availability.EndDate.IsDefined())
                    {
                        dataRow["EndDate"] = availability.EndDate;
                    }
                    else
                    {
                        dataRow["EndDate"] = DateTime.MinValue;
                    }

                    dataRow["AvailabilityMode"] = availability.AvailabilityMode;
                    dataRow["Units"] = availability.Units;
                    dataRow["Text"] = ((FoundationItemText)availability).Text;
                    try
                    {
                        this.m_DataTable.Rows.Add(dataRow);
                    }
                    catch
                    {
                    }
                }
            }
            try
            {
                this.m_DataTable.EndLoadData();
            }
            catch (Exception exception)
            {
                Helpers.ErrMsgBox(exception.Message);
            }
            try
            {
                // AcceptChanges makes the loaded rows Unchanged rather than Added, so only the
                // user's later edits count as changes.
                this.m_DataTable.AcceptChanges();
            }
            catch (Exception exception2)
            {
                Helpers.ErrMsgBox(exception2.Message);
            }
            this.GRD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            this.GRD.AllowUserToResizeColumns = true;
            // Attached last, after the table exists, because SetFilter writes to m_DataTable.
            this.radAvailable.CheckedChanged += new EventHandler(this.radAvailable_CheckedChanged);
        }

        /// <summary>
        /// Writes the rows back to the resource's calendar and returns true on every path.
        /// </summary>
        public override bool SaveValues(bool FinalSave)
        {
            this.GRD.Update();
            // There is nothing to write when the item is neither new nor modified.
            if (!this.IsNew && !this.IsModified)
            {
                return true;
            }
            ResourceItem resourceItem = this.m_Item as ResourceItem;
            if (!(resourceItem.Calendar is Calendars.ResourceCalendar resourceCalendar))
            {
                // A resource with no ResourceCalendar and no rows needs no calendar. Otherwise a
                // new calendar is created that inherits from the model's default calendar. It is
                // added to the model's calendar list and becomes the resource's calendar through
                // its key.
                if (this.m_DataTable.Rows.Count == 0)
                {
                    return true;
                }
                resourceCalendar = new Calendars.ResourceCalendar(this.m_GanttControl.Model);
                resourceCalendar.InheritedCalendarKey = this.m_GanttControl.Model.DefaultCalendar.Key;
                this.m_GanttControl.Model.CalendarList.Add(resourceCalendar);
                resourceItem.CalendarKey = resourceCalendar.Key;
            }
            else
            {
                // An existing calendar is emptied first, so the rows replace all of its
                // availabilities instead of adding to them.
                resourceCalendar.ClearAvailabilities();
            }
            // Loops over the table itself, not the filtered view, so rows from both the available
            // and the unavailable view are saved.
            foreach (DataRow dataRow in this.m_DataTable.Rows)
            {
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    DateTime dateTime = ObjectExtensions.SafeDateTime(dataRow["StartDate"], DateTime.MinValue);
                    DateTime endDate = DateTime.MaxValue;
                    // A stored MinValue end means no end, so endDate stays MaxValue.
                    if (ObjectExtensions.SafeDateTime(dataRow["EndDate"]) != DateTime.MinValue)
                    {
                        endDate = ObjectExtensions.SafeDateTime(dataRow["EndDate"], DateTime.MaxValue);
                    }
                    Calendars.CalendarAvailabilityModes calendarAvailabilityModes = (Calendars.CalendarAvailabilityModes)dataRow["AvailabilityMode"];
                    double units = ObjectExtensions.SafeDouble(dataRow["Units"]);
                    string text = ObjectExtensions.SafeString(dataRow["Text"]);
                    // A row is written only when at least one date is defined and the end is after
                    // the start. A row whose end equals its start is left out.
                    if ((dateTime.IsDefined() || endDate.IsDefined()) && endDate > dateTime)
                    {
                        try
                        {
                            resourceCalendar.AddAvailability(dateTime, endDate, units, calendarAvailabilityModes, text, -1);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the designer controls: the two radio buttons share the first row of tblOptions,
        /// and the hint label spans both columns of the second row. Texts and positions come from
        /// the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ucCalendarAvailabilities));
            this.tblOptions = new TableLayoutPanel();
            this.radAvailable = new RadioButton();
            this.radUnavailable = new RadioButton();
            this.lblHint = new Label();
            ((ISupportInitialize)this.m_BindingSource).BeginInit();
            this.tblOptions.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.tblOptions, "tblOptions");
            this.tblOptions.Controls.Add(this.radAvailable, 0, 0);
            this.tblOptions.Controls.Add(this.radUnavailable, 1, 0);
            this.tblOptions.Controls.Add(this.lblHint, 0, 1);
            this.tblOptions.Name = "tblOptions";
            componentResourceManager.ApplyResources(this.radAvailable, "radAvailable");
            this.radAvailable.Checked = true;
            this.radAvailable.Name = "radAvailable";
            this.radAvailable.TabStop = true;
            this.radAvailable.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.radUnavailable, "radUnavailable");
            this.radUnavailable.Name = "radUnavailable";
            this.radUnavailable.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.lblHint, "lblHint");
            this.lblHint.BackColor = Color.PaleGreen;
            this.tblOptions.SetColumnSpan(this.lblHint, 2);
            this.lblHint.Name = "lblHint";
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tblOptions);
            base.Name = "ucCalendarAvailabilities";
            base.Controls.SetChildIndex(this.tblOptions, 0);
            ((ISupportInitialize)this.m_BindingSource).EndInit();
            this.tblOptions.ResumeLayout(false);
            this.tblOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
