using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using IS.Foundation;

namespace IS.Gantt.Dialogs.EditControls
{
	public partial class ucPropertiesEdit : ucTableEditBase
	{
		public ucPropertiesEdit()
			: base()
		{
			InitializeComponent();

			GRD.EditingControlShowing += GRD_EditingControlShowing;
			GRD.CellValidating += GRD_CellValidating;
		}

		/// <summary>
		/// A combo cell only takes values from its list until it is switched to DropDown; then the
		/// user can type a key no other item uses yet. The text is read before the style change and
		/// written back after it, so the cell keeps showing its current value.
		/// </summary>
		private void GRD_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewComboBoxEditingControl)
			{
				String Text = e.Control.Text;

				// change ComboBox style to be editable and autocomplete
				var cbEdit = e.Control as DataGridViewComboBoxEditingControl;
				if (cbEdit != null)
				{
					cbEdit.DropDownStyle = ComboBoxStyle.DropDown;
					cbEdit.Sorted = true;
					cbEdit.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					cbEdit.Text = Text;
				}
			}
		}

		/// <summary>
		/// A typed key that is not in the column's Items would make the combo cell raise a
		/// DataError. So it is added to the list and written to the cell before validation ends.
		/// Blank entries are left alone, so an empty new row can still be left.
		/// </summary>
		private void GRD_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex == GRD.Columns["Key"].DisplayIndex)
			{
				if (!e.FormattedValue.ToString().Trim().Equals("")) // there must be any entry if not an empty row
				{
					DataGridViewComboBoxColumn cbColumn = (DataGridViewComboBoxColumn)GRD.Columns["Key"];

					if (!cbColumn.Items.Contains(e.FormattedValue))
					{
						// Mono's combo cell looks the editor's selection up again when an item is
						// added and fails while nothing is selected, so the key is selected first.
						var cbEdit = GRD.EditingControl as ComboBox;
						if (cbEdit != null)
							cbEdit.SelectedIndex = cbEdit.Items.Add(e.FormattedValue);
						cbColumn.Items.Add(e.FormattedValue);
						GRD.CurrentCell.Value = e.FormattedValue;
					}
				}
			}
		}

		public override void InitData(GanttControl ganttControl, FoundationItemText item)
		{
			base.InitData(ganttControl, item);

			FoundationItemTextProperties itemP = (FoundationItemTextProperties)item;

			if (m_DataTable != null)
				m_DataTable.Dispose();

			m_DataTable = new TrackingDataTable<string>();

			DataColumn column;

			// Keys must be unique and non-null. A duplicate met while loading surfaces at
			// EndLoadData, not at Rows.Add, because BeginLoadData turns constraints off until
			// then.
			column = m_DataTable.Columns.Add("Key", typeof(string));
			column.Unique = true;
			column.AllowDBNull = false;
			column.DefaultValue = "";

			column = m_DataTable.Columns.Add("Value", typeof(string));
			column.AllowDBNull = true;
			column.DefaultValue = "";

			GRD.AutoGenerateColumns = false;
			GRD.Columns.Clear();
			BindGridToTable();

			DataGridViewComboBoxColumn cbCol = new DataGridViewComboBoxColumn();
			cbCol.Name = "Key";
			cbCol.DataPropertyName = "Key";
			cbCol.HeaderText = Properties.Resources.ColumnHeader_Key;
			cbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			if (!(item is ProjectSettings)) // list only known properties except in the settings
			{
				// Used as a set: every key already used by items of the same kind goes into the
				// Key list once.
				var list = new Dictionary<string, bool>();

				if (item is TaskItem)
				{
					foreach (TaskItem childItem in m_GanttControl.Tasks)
					{
						if (childItem.Properties == null) continue; // collection may not be null

						foreach (string property in childItem.Properties.Keys)
						{
							// add to list if not already in it
							if (!list.ContainsKey(property))
								list.Add(property, true);
						}
					}
				}
				else if (item is ResourceItem)
				{
					foreach (ResourceItem childItem in m_GanttControl.Resources)
					{
						if (childItem.Properties == null) continue; // collection may not be null

						foreach (string property in childItem.Properties.Keys)
						{
							// add to list if not already in it
							if (!list.ContainsKey(property))
								list.Add(property, true);
						}
					}
				}
				else if (item is GroupItem)
				{
					foreach (GroupItem childItem in m_GanttControl.Groups)
					{
						if (childItem.Properties == null) continue; // collection may not be null

						foreach (string property in childItem.Properties.Keys)
						{
							// add to list if not already in it
							if (!list.ContainsKey(property))
								list.Add(property, true);
						}
					}
				}

				// add combobox items
				foreach (string s in list.Keys)
					cbCol.Items.Add(s);
			}
			cbCol.Sorted = false;
			cbCol.SortMode = DataGridViewColumnSortMode.NotSortable;
			cbCol.ReadOnly = false;
			cbCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
			cbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			// Both columns have the same fill weight, so they share the grid width evenly.
			cbCol.FillWeight = 0.5f;
			GRD.Columns.Add(cbCol);

			var tbCol = new DataGridViewTextBoxColumn();
			tbCol.Name = "Value";
			tbCol.DataPropertyName = "Value";
			tbCol.HeaderText = Properties.Resources.ColumnHeader_Value;
			tbCol.ReadOnly = false;
			tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			tbCol.FillWeight = 0.5f;
			GRD.Columns.Add(tbCol);

			m_DataTable.BeginLoadData();
			if (itemP != null && itemP.Properties != null)
			{
				foreach (String s in itemP.Properties.Keys)
				{
					DataRow row = m_DataTable.NewRow();

					row["Key"] = s;

					// A property whose value is null makes ToString throw, and that key is then
					// left out of the grid.
					try
					{
						row["Value"] = itemP.GetProperty(s).ToString();
						m_DataTable.Rows.Add(row);
					}
					catch
					{
						// do not add if issues
					}

					// add to combo box in case there is no default list
					if ((item is ProjectSettings) && !cbCol.Items.Contains(s))
						cbCol.Items.Add(s);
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
				// Rows loaded above become the baseline, so only later edits count as changes.
				m_DataTable.AcceptChanges(KeyColumnName); // primary key column
			}
			catch (Exception e)
			{
				Helpers.ErrMsgBox(e.Message);
			}
		}
		public override bool SaveValues(bool FinalSave)
		{
			GRD.Update();

			if (!(IsNew || IsModified))
				return true;

			// All properties are rewritten from the grid: the item's collection is cleared, then
			// every remaining row is set again.
			var item = (FoundationItemTextProperties)m_Item;
			if (item == null)
				return true;

			if (item.Properties != null)
				item.Properties.Clear();

			foreach (DataRow r in m_DataTable.Rows)
			{
				// The RowState test must come first, since reading a field of a deleted row
				// throws. Rows with a blank key are dropped, and keys and values are trimmed, so "
				// a " is saved as "a".
				if (r.RowState != DataRowState.Deleted && r["Key"] != DBNull.Value && r["Key"].ToString().Trim() != "")
				{
					item.SetProperty(r["Key"].ToString().Trim(), r["Value"].ToString().Trim());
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
			// ucPropertiesEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucPropertiesEdit";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.ComponentModel.IContainer components;

		#endregion

	}
}
