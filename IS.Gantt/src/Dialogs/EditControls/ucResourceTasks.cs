/*
 * Lets the user edit which tasks a resource is assigned to, as rows of a tracking table bound to
 * the grid: task, proposed unit in percent, a read-only unit text and a responsible flag. InitData
 * rebuilds the table and its grid columns on every call. It then fills the rows either from the
 * tasks selected in the Gantt view (a new resource in task view) or from the resource's assigned
 * tasks. SaveValues writes the rows back to the resource, converting percent back to a fraction.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Api;
using IS.Gantt.Dialogs.Controls;
using System.Linq;

namespace IS.Gantt.Dialogs.EditControls
{
	public partial class ucResourceTasks : ucTableEditBase
	{
		public ucResourceTasks()
			: base()
		{
			InitializeComponent();

			// Names the table's key column; InitData uses it for the unique task column and for
			// AcceptChanges, and SaveValues reads task keys from it.
			KeyColumnName = "Task";
		}

		public override void InitData(GanttControl ganttControl, FoundationItemText item)
		{
			base.InitData(ganttControl, item);

			ResourceItem r = (ResourceItem)item;

			// InitData can run again on the same control, so the previous table is released before
			// a fresh one replaces it.
			if (m_DataTable != null)
				m_DataTable.Dispose();

			m_DataTable = new TrackingDataTable<string>();

			DataColumn column;

			column = m_DataTable.Columns.Add(KeyColumnName, typeof(string));
			// Each task may appear only once; inside BeginLoadData the uniqueness is checked at
			// EndLoadData, whose error is shown in a message box.
			column.Unique = true;
			column.AllowDBNull = false;
			column.DefaultValue = "";

			// Held in percent: a relation's ProposedUnit of 0.5 is loaded as 50 and saved back as
			// 50 / 100 = 0.5.
			column = m_DataTable.Columns.Add("ProposedUnit", typeof(double));
			column.DefaultValue = 100.0;

			column = m_DataTable.Columns.Add("Unit", typeof(string));
			column.DefaultValue = "-";

			column = m_DataTable.Columns.Add("Responsible", typeof(bool));
			column.DefaultValue = false;

			GRD.AutoGenerateColumns = false;
			GRD.Columns.Clear();
			BindGridToTable();

			DataGridViewComboBoxColumnEx cbCol = new DataGridViewComboBoxColumnEx();
			cbCol.DropDownStyle = ComboBoxStyle.DropDownList;
			cbCol.Name = "Task";
			cbCol.DataPropertyName = KeyColumnName;
			cbCol.HeaderText = Properties.Resources.ColumnHeader_Task;
			cbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			cbCol.MinimumWidth = 160;

			// Rows hold task keys, so the value member must yield the key of each ComboPair built
			// below, while the list shows task texts ordered by text.
			cbCol.DisplayMember = "StringValue";
			cbCol.ValueMember = "ObjectAsString";
			// The binding source is kept across InitData calls; only its data is replaced.
			if (bsTasks == null)
				bsTasks = new BindingSource();
			bsTasks.DataSource = m_GanttControl.Tasks.OrderBy(t => t.Text)
				.Select(t => new ComboPair(t.Text, t.Key)).ToList();
			cbCol.DataSource = bsTasks;

			cbCol.SortMode = DataGridViewColumnSortMode.NotSortable;
			cbCol.ReadOnly = false;
			cbCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			GRD.Columns.Add(cbCol);

			var nudCol = new DataGridViewNumericUpDownColumn();
			nudCol.Name = "ProposedUnit";
			nudCol.DataPropertyName = "ProposedUnit";
			nudCol.HeaderText = Properties.Resources.ColumnHeader_ProposedUnit;
			nudCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
			nudCol.SortMode = DataGridViewColumnSortMode.NotSortable;
			nudCol.ReadOnly = false;
			nudCol.Minimum = 0;
			nudCol.Maximum = Decimal.MaxValue;
			nudCol.DecimalPlaces = 2;
			nudCol.ThousandsSeparator = true;
			nudCol.MinimumWidth = 64;
			GRD.Columns.Add(nudCol);

			var tbCol = new DataGridViewTextBoxColumn();
			tbCol.Name = "Unit";
			tbCol.DataPropertyName = "Unit";
			tbCol.HeaderText = Properties.Resources.ColumnHeader_Unit;
			tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
			tbCol.SortMode = DataGridViewColumnSortMode.NotSortable;
			tbCol.ReadOnly = true; // only for display
			tbCol.MinimumWidth = 64;
			tbCol.DefaultCellStyle.BackColor = SystemColors.Control; // light grey to mark it readonly
			GRD.Columns.Add(tbCol);

			var chCol = new DataGridViewCheckBoxColumn();
			chCol.Name = "Responsible";
			chCol.DataPropertyName = "Responsible";
			chCol.HeaderText = Properties.Resources.ColumnHeader_Responsible;
			chCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
			chCol.SortMode = DataGridViewColumnSortMode.NotSortable;
			chCol.ReadOnly = false;
			chCol.FillWeight = 80;
			GRD.Columns.Add(chCol);

			// AcceptChanges runs before these rows are added, so they stay Added and SaveValues
			// writes them as new assignments. In the other branch it runs after loading, so
			// existing assignments count as unchanged and only the user's edits are saved.
			if (IsNew && m_GanttControl.ViewMode == GanttControl.ViewModes.Tasks)
			{
				m_DataTable.AcceptChanges(KeyColumnName); // primary key column

				m_DataTable.BeginLoadData();
				var selectedItems = m_GanttControl.SelectedItems;
				foreach (GanttItem gi in selectedItems)
				{
					// Other selected item types are ignored.
					if (gi.ItemType == GanttItemType.TaskItem)
					{
						DataRow row = m_DataTable.NewRow();

						row[KeyColumnName] = gi.Key;
						row["ProposedUnit"] = 100.0;
						row["Unit"] = "100%";
						row["Responsible"] = false;

						try
						{
							m_DataTable.Rows.Add(row);
						}
						catch
						{
							// do not add if issues
						}
					}
				}
				try
				{
					m_DataTable.EndLoadData();
				}
				catch (Exception e)
				{
					Helpers.ErrMsgBox(e.Message);
				}
			}
			else
			{
				m_DataTable.BeginLoadData();
				var tasks = r.AssignedTasks;
				foreach (TaskItem t in tasks)
				{
					DataRow row = m_DataTable.NewRow();
					row[KeyColumnName] = t.Key;
					var rr = t.FindResourceRelation(r);
					// Without a relation the row keeps the column defaults: 100, "-" and not
					// responsible.
					if (rr != null)
					{
						row["ProposedUnit"] = rr.ProposedUnit * 100;
						row["Unit"] = rr.UnitDisplayString;
						row["Responsible"] = rr.Responsible;
					}
					try
					{
						m_DataTable.Rows.Add(row);
					}
					catch
					{
						// do not add if issues
					}
				}
				try
				{
					m_DataTable.EndLoadData();
				}
				catch (Exception e)
				{
					Helpers.ErrMsgBox(e.Message);
				}


				try
				{
					m_DataTable.AcceptChanges(KeyColumnName); // primary key column
				}
				catch (Exception e)
				{
					Helpers.ErrMsgBox(e.Message);
				}
			}
			// Runs after loading so the widths fit the actual cell contents.
			GRD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		public override bool SaveValues(bool FinalSave)
		{
			GRD.Update();

			if (!(IsNew || IsModified))
				return true;

			ResourceItem Resource = (ResourceItem)m_Item;

			// Removals of deleted rows run first, so a task deleted in one row and added again in
			// another ends up assigned.
			m_DataTable.DeletedKeys.ForEach(key => Resource.RemoveTask(key));

			foreach (DataRow r in m_DataTable.Rows)
			{
				// Unchanged rows need no write, and deleted rows were handled through DeletedKeys
				// above.
				switch (r.RowState)
				{
					case DataRowState.Added:
					case DataRowState.Modified:
						if (r[KeyColumnName] != DBNull.Value)
						{
							String keyCurrent = r[KeyColumnName, DataRowVersion.Current].SafeString();
							// A row switched from task A to task B keeps A as its Original
							// version, so A's relation is removed before B is added.
							if (r.RowState == DataRowState.Modified)
							{
								String keyOriginal = r[KeyColumnName, DataRowVersion.Original].SafeString();
								var taskChanged = keyOriginal != keyCurrent;
								if (taskChanged)
								{ // remove relation to old task
									Resource.RemoveTask(keyOriginal);
								}
							}

							// Converts percent back to a fraction, e.g. 50 becomes 0.5.
							Resource.AddOrUpdateTask(keyCurrent,
								r["ProposedUnit"].SafeDouble() / 100.0,
								r["Responsible"].SafeBool(false));
						}
						break;
				}
			}

			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucResourceTasks
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucResourceTasks";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.ComponentModel.IContainer components;

		#endregion

		private BindingSource bsTasks;
	}
}
