/*
 * Shows the Gantt control's tasks in the inherited grid, with columns built in code, and wraps
 * each cell edit in the task's BeginEdit/EndEdit pair. When a changed cell is validated, the row's
 * task is stored in CurrentTask and BeginEdit is called. CellEndEdit later commits that task with
 * a shift mode chosen by the edited column, then clears CurrentTask. When a duration editor opens,
 * EditingControlShowing keeps a reference to it so CellEndEdit can copy its duration type and
 * value onto the task before committing. InitData must run after m_GanttControl is set, since it
 * binds to its Tasks and rebuilds every column.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Dialogs;


namespace ProjectPlanner
{
	public class ucTasks : ucGridView
	{
		#region Объявления
		private System.Windows.Forms.ImageList imlTaskStates;
		private System.Windows.Forms.ImageList imlTaskPriorities;
		/// <summary>
		/// Set when a duration editor opens and cleared only in CellEndEdit while a task edit is
		/// pending; CellEndEdit reads it to copy the detected duration type and duration onto the
		/// task.
		/// </summary>
		private IS.Gantt.Dialogs.Controls.DurationInputBox durationInputBox;
		/// <summary>
		/// Task whose BeginEdit was called in GRD_CellValidating; GRD_CellEndEdit commits it and
		/// sets it back to null, so it is non-null only between those two events.
		/// </summary>
		private TaskItem CurrentTask;

		private System.ComponentModel.IContainer components;


		#endregion

		#region Конструктор
		public ucTasks()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Create our two small image lists that we will use for the Status and Priority fields
			imlTaskStates = IS.Gantt.BuiltInResourceProviderExtensions.CreateTaskStatesImageList(IS.Gantt.BuiltIn.Icons);
			// These image lists are not added to components, so Dispose frees them explicitly.
			imlTaskPriorities = IS.Gantt.BuiltInResourceProviderExtensions.CreateTaskPrioritiesImageList(IS.Gantt.BuiltIn.Icons);


			// Initialize the custom DataGridView settings
			GRD.AutoGenerateColumns = false;
			GRD.AllowUserToAddRows = false;
			GRD.AllowUserToResizeRows = false;

			// We want to customize editing
			GRD.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(GRD_EditingControlShowing);
			// CellValidating is not subscribed here because the class overrides the base handler
			// GRD_CellValidating instead.
			GRD.CellFormatting += new DataGridViewCellFormattingEventHandler(GRD_CellFormatting);
			GRD.CellBeginEdit += new DataGridViewCellCancelEventHandler(GRD_CellBeginEdit);
			GRD.CellEndEdit += new DataGridViewCellEventHandler(GRD_CellEndEdit);
		}
		#endregion

		#region GRD_EditingControlShowing
		private void GRD_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// This event occurs when the user attempts to edit a cell and the editing control
			// is about to be shown.
			if (e.Control is IS.Gantt.Dialogs.Controls.DurationInputBoxEditingControl)
			{
				// Only editors for duration cells are kept; other editors leave the field
				// unchanged.
				durationInputBox = GRD.EditingControl as IS.Gantt.Dialogs.Controls.DurationInputBox;
			}
		}
		#endregion

		#region GRD_CellFormatting
		private void GRD_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Formatting fires for every painted cell, so only the Duration column is configured
			// here.
			if (GRD.Columns[e.ColumnIndex].Name == "Duration")
			{
				// A negative row index means a header cell, which has no bound task.
				if (e.RowIndex < 0)
					return;

				TaskItem task = (TaskItem)GRD.Rows[e.RowIndex].DataBoundItem;
				var duraCell = (IS.Gantt.Dialogs.Controls.DataGridViewDurationTextBoxCell)GRD.Rows[e.RowIndex].Cells[e.ColumnIndex];
				if (duraCell != null && task != null)
				{
					// The duration type belongs to each task, so the shared column cannot hold it;
					// each cell is set up from its own row just before it is displayed.
					duraCell.DurationType = task.DurationType;
					duraCell.RoundToGranularity = false;
					duraCell.AutomaticDurationType = true;
					duraCell.GanttControl = m_GanttControl;
				}
			}
		}
		#endregion

		#region GRD_CellValidating
		protected override void GRD_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// The base validation runs first; a task edit is opened only when the cell value was
			// actually changed, so moving through cells without typing never calls BeginEdit.
			base.GRD_CellValidating(sender, e);
			if (GRD.IsCurrentCellDirty)
			{
				if (GRD.Rows[e.RowIndex] != null)
				{
					// The "as" cast leaves CurrentTask null for rows not bound to a TaskItem, and
					// CellEndEdit then does nothing.
					CurrentTask = GRD.Rows[e.RowIndex].DataBoundItem as TaskItem;
					if (CurrentTask != null)
					{
						CurrentTask.BeginEdit();
					}
				}
			}
		}
		#endregion

		#region GRD_CellBeginEdit
		void GRD_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			TaskItem task = (TaskItem)GRD.Rows[e.RowIndex].DataBoundItem;
			switch (GRD.Columns[e.ColumnIndex].Name)
			{
				case "StartDate":
				case "EndDate":
				case "Duration":
					// Milestones cannot have their start, end or duration edited in the grid; any
					// other column stays editable for them.
					if (task.IsMilestone)
					{
						e.Cancel = true;	// Disable editing cells
					}
					break;
			}
		}
		#endregion

		#region GRD_CellEndEdit
		void GRD_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (CurrentTask != null)
			{
				if (durationInputBox != null)
				{
					durationInputBox.AutomaticDurationType = true;
					// The duration is assigned to itself after turning on AutomaticDurationType so
					// the box works out the duration type again from the entered value before it
					// is read below.
					durationInputBox.Duration = durationInputBox.Duration;	// Recalculate based on auto-detection
					// The type is copied before the duration, so the task already carries the
					// detected type when its new duration is set.
					CurrentTask.DurationType = durationInputBox.DurationType;
					CurrentTask.Duration = durationInputBox.Duration;
					durationInputBox = null;
				}

				// Editing the end date commits with EndDateChanged; start date and duration edits
				// both commit with StartDateChanged; every other column uses the plain EndEdit
				// overload.
				switch (GRD.Columns[e.ColumnIndex].Name)
				{
					case "EndDate":
						CurrentTask.EndEdit(false, GanttItem.TaskShiftModes.EndDateChanged, true);
						break;
					case "StartDate":
						CurrentTask.EndEdit(false, GanttItem.TaskShiftModes.StartDateChanged, true);
						break;
					case "Duration":
						CurrentTask.EndEdit(false, GanttItem.TaskShiftModes.StartDateChanged, true);
						break;
					default:
						CurrentTask.EndEdit();
						break;
				}
				CurrentTask = null;     // Reset state
			}
		}
		#endregion

		#region InitData
		/// <summary>
		/// Initialize the DataGridView control with the TaskItems provided
		/// </summary>
		public override void InitData()
		{
			// This will auto-setup the grid
			this.DataSource = null;
			// Clearing the source first forces a full rebind, even when the same Tasks collection
			// is assigned again.
			this.DataSource = m_GanttControl.Tasks;

			// Now we add special columns that we want to show in the grid
			// (remember also to handle the events when those fields change, as we need to call the EndEdit() method)
			DataGridViewTextBoxColumn clm;

			// Previous columns are removed, so the order of the Add calls below is the display
			// order.
			GRD.Columns.Clear();

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "Text";
			clm.DataPropertyName = "Text";
			clm.HeaderText = Properties.Resources.ColumnHeader_Text;
			clm.Width = 240;
			GRD.Columns.Add(clm);

			IS.Gantt.Dialogs.Controls.DataGridViewImageComboBoxColumn clmPriority = new IS.Gantt.Dialogs.Controls.DataGridViewImageComboBoxColumn();
			clmPriority.Name = "Priority";
			// The combo items come from the TaskPriorities enum, each shown with an image from
			// imlTaskPriorities; the cell value is bound to the task's Priority property.
			IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmPriority, typeof(TaskItem.TaskPriorities), imlTaskPriorities);
			clmPriority.DataPropertyName = "Priority";
			clmPriority.HeaderText = Properties.Resources.ColumnHeader_Priority;
			// With DisplayStyle Nothing the cell is drawn without a drop-down button.
			clmPriority.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			GRD.Columns.Add(clmPriority);

			DataGridViewComboBoxColumn clmComboTaskType = new DataGridViewComboBoxColumn();
			clmComboTaskType.Name = "TaskType";
			IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmComboTaskType, typeof(TaskItem.TaskTypes));
			clmComboTaskType.DataPropertyName = "TaskType";
			clmComboTaskType.HeaderText = Properties.Resources.ColumnHeader_TaskType;
			clmComboTaskType.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			GRD.Columns.Add(clmComboTaskType);

			IS.Gantt.Dialogs.Controls.DataGridViewImageComboBoxColumn clmStatus = new IS.Gantt.Dialogs.Controls.DataGridViewImageComboBoxColumn();
			clmStatus.Name = "Status";
			IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmStatus, typeof(TaskItem.TaskStates), imlTaskStates);
			clmStatus.DataPropertyName = "Status";
			clmStatus.HeaderText = Properties.Resources.ColumnHeader_Status;
			clmStatus.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			GRD.Columns.Add(clmStatus);

			IS.Gantt.Dialogs.Controls.DataGridViewNumericUpDownColumn clmNumber = new IS.Gantt.Dialogs.Controls.DataGridViewNumericUpDownColumn();
			clmNumber.Name = "PercentDone";
			// Bound to PercentDonePercent, not PercentDone; the spinner allows whole numbers from
			// 0 to 100 and steps by 5.
			clmNumber.DataPropertyName = "PercentDonePercent";
			clmNumber.ValueType = typeof(double);
			clmNumber.HeaderText = Properties.Resources.ColumnHeader_PercentDone;
			clmNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
			clmNumber.ReadOnly = false;
			clmNumber.Minimum = decimal.Zero;
			clmNumber.Maximum = 100;
			clmNumber.DecimalPlaces = 0;
			clmNumber.ThousandsSeparator = false;
			clmNumber.Increment = 5;
			clmNumber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			GRD.Columns.Add(clmNumber);

			DataGridViewCheckBoxColumn clmCheckBox = new DataGridViewCheckBoxColumn();
			clmCheckBox.Name = "IsMilestone";
			clmCheckBox.DataPropertyName = "IsMilestone";
			clmCheckBox.HeaderText = Properties.Resources.ColumnHeader_IsMilestone;
			GRD.Columns.Add(clmCheckBox);

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "StartDate";
			clm.DataPropertyName = "StartDate";
			clm.HeaderText = Properties.Resources.ColumnHeader_StartDate;
			GRD.Columns.Add(clm);

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "EndDate";
			clm.DataPropertyName = "EndDate";
			clm.HeaderText = Properties.Resources.ColumnHeader_EndDate;
			GRD.Columns.Add(clm);

			IS.Gantt.Dialogs.Controls.DataGridViewDurationTextBoxColumn clmDuration = new IS.Gantt.Dialogs.Controls.DataGridViewDurationTextBoxColumn();
			clmDuration.Name = "Duration";
			clmDuration.DataPropertyName = "Duration";
			clmDuration.ValueType = typeof(TimeSpan);
			clmDuration.HeaderText = Properties.Resources.ColumnHeader_Duration;
			clmDuration.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			GRD.Columns.Add(clmDuration);

			clm = AddTextColumn("ComputedWorkHours", Properties.Resources.ColumnHeader_TotalWork, 120, true, false);
			clm.ValueType = typeof(double);
			clm.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			clm.DefaultCellStyle.Format = "n2";

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "EarliestStartDate";
			clm.DataPropertyName = "EarliestStartDate";
			clm.HeaderText = Properties.Resources.ColumnHeader_EarliestStartDate;
			clm.Width = 110;
			// When an edited cell is emptied, DateTime.MinValue is written to the task's earliest
			// date.
			clm.DefaultCellStyle.DataSourceNullValue = DateTime.MinValue;
			GRD.Columns.Add(clm);

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "LatestStartDate";
			clm.DataPropertyName = "LatestStartDate";
			clm.HeaderText = Properties.Resources.ColumnHeader_LatestStartDate;
			// Latest dates use DateTime.MaxValue as their empty value, while earliest dates use
			// MinValue.
			clm.DefaultCellStyle.DataSourceNullValue = DateTime.MaxValue;
			clm.Width = 110;
			clm.DefaultCellStyle.DataSourceNullValue = DateTime.MaxValue;
			GRD.Columns.Add(clm);

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "EarliestEndDate";
			clm.DataPropertyName = "EarliestEndDate";
			clm.HeaderText = Properties.Resources.ColumnHeader_EarliestEndDate;
			clm.Width = 110;
			clm.DefaultCellStyle.DataSourceNullValue = DateTime.MinValue;
			GRD.Columns.Add(clm);

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "LatestEndDate";
			clm.DataPropertyName = "LatestEndDate";
			clm.HeaderText = Properties.Resources.ColumnHeader_LatestEndDate;
			clm.DefaultCellStyle.DataSourceNullValue = DateTime.MaxValue;
			clm.Width = 110;
			clm.DefaultCellStyle.DataSourceNullValue = DateTime.MaxValue;
			GRD.Columns.Add(clm);

			DataGridViewComboBoxColumn clmComboRules = new DataGridViewComboBoxColumn();
			clmComboRules.Name = "StartDateRule";
			// Both rule columns list the same DateRules values; they differ only in the property
			// they bind to.
			IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmComboRules, typeof(DateRules));
			clmComboRules.DataPropertyName = "StartDateRule";
			clmComboRules.HeaderText = Properties.Resources.ColumnHeader_StartDateRule;
			clmComboRules.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			GRD.Columns.Add(clmComboRules);

			DataGridViewComboBoxColumn clmComboRules2 = new DataGridViewComboBoxColumn();
			clmComboRules2.Name = "EndDateRule";
			IS.Gantt.Dialogs.ComboBoxHelpers.FillFromEnumEx(clmComboRules2, typeof(DateRules));
			clmComboRules2.DataPropertyName = "EndDateRule";
			clmComboRules2.HeaderText = Properties.Resources.ColumnHeader_EndDateRule;
			clmComboRules2.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			GRD.Columns.Add(clmComboRules2);

			// Cost calculation
			AddCostColumns();
			clm = AddTextColumn("ComputedCost", Properties.Resources.ColumnHeader_TotalCost, 120, true, false);
			clm.ValueType = typeof(decimal);
			clm.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			clm.DefaultCellStyle.Format = "n2";

			// AssignedResources,WorkPoints,
			AddTextColumn("ComputedAssignedResources", Properties.Resources.ColumnHeader_AssignedResources, 120, false, true);
			AddTextColumn("ComputedWorkPoints", Properties.Resources.ColumnHeader_WorkPoints, 120, false, true);

			clm = new DataGridViewTextBoxColumn();
			clm.Name = "Description";
			clm.DataPropertyName = "Description";
			clm.HeaderText = Properties.Resources.ColumnHeader_Description;
			clm.Width = 240;
			// Description is bound to the data but stays hidden until the column is made visible.
			clm.Visible = false;
			GRD.Columns.Add(clm);

			EnableControls();
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The image lists were created in the constructor and are not owned by components,
				// so they are disposed here as well.
				if (this.imlTaskStates != null)
				{
					this.imlTaskStates.Dispose();
				}
				if (this.imlTaskPriorities != null)
				{
					this.imlTaskPriorities.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.SuspendLayout();
			// 
			// ucTasks
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "ucTasks";
			this.Size = new System.Drawing.Size(607, 481);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers
		protected override void mnuNew_Click(object sender, EventArgs e)
		{
			base.mnuNew_Click(sender, e);

			if (m_GanttControl != null)
			{
				Program.CursorWait();
				TaskEditDialog frm = new TaskEditDialog();
				// The dialog is opened with no existing item.
				frm.Edit(m_GanttControl, null);
				frm.ShowDialog(this);
				// The baseline change is reported to the main form's controller only when the user
				// confirmed the dialog and it reports that baselines were updated.
				if (frm.OkPressed)
				{
					if (frm.BaselinesUpdated)
						Program.fMainForm.GanttControl.Controller.OnBaselinesChanged();
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				frm.Dispose();
				frm = null;
			}
		}

		protected override void mnuEdit_Click(object sender, EventArgs e)
		{
			base.mnuEdit_Click(sender, e);

			// Edit the selected item(s)
			GanttItem gitem;
			// Only the current row is edited, and only when a Gantt control is attached and the
			// row is bound to a GanttItem; otherwise nothing happens.
			if (m_GanttControl != null && GRD.CurrentRow != null && (gitem = (GRD.CurrentRow.DataBoundItem as GanttItem)) != null)
			{
				Program.CursorWait();
				m_GanttControl.EditItem(gitem);
				// After the edit the same item is selected again.
				this.SelectGanttItem(gitem);
			}
		}

		#endregion
	}
}
