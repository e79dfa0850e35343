/*
 * Handles in-place cell editing and mouse input for the data grid next to the Gantt chart.
 * BeginEdit hit-tests a point, ends any running edit and opens an editor only when the click lands
 * on the cell that was already current. The editor is a WinForms control chosen by the column's
 * edit type, placed over the cell and tracked in the m_Edit* fields. The change handlers only mark
 * the edit dirty, and SetupEditControlBounds re-places the editor from the values stored when it
 * opened. OnMouseDown sends clicks to expand toggles, column resize or move, editing or row
 * selection. OnMouseMove carries on a resize, starts a column drag with a header image, or sets
 * cursors and tooltips.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Extensions;
using IS.Foundation;
using System.Linq;

namespace IS.Gantt
{
	public partial class GanttDataGrid : Control, ISupportInitialize
	{
#region Edit Code

		/// <summary>
		/// Returns true only when an editor control was created, added and focused. The current
		/// row, column and editing state are read before EndEdit runs, so the checks below compare
		/// against the state before this click.
		/// </summary>
		public virtual bool BeginEdit(int X, int Y)
		{
			if (GanttControl == null)
				return false;

			bool wasEditing = this.IsEditing;
			int oldRowIndex = this.RowIndex;
			int oldColumnIndex = this.ColumnIndex;

			int newRowIndex = RowIndexFromPoint(Y);
			int newColumnIndex = ColumnIndexFromPoint(X);

			GanttItem itm = FindItem(X, Y);
			GanttDataColumn col = ColumnFromPoint(X);
			
			// Runs before any check can reject the click, so clicking anywhere closes an open
			// editor even when no new one opens.
			EndEdit(true);
			if (this.GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
				ActiveGantt.Do(gantt => gantt.EnsureItemVisible(itm));
			// A click on the row being edited only closes the editor.
			if (wasEditing && oldRowIndex == newRowIndex)
				return false;

			if (itm == null)
				return false;
			if (!m_AllowEdit)
				return false;
			if (this.IsAllowEditSuspended)
				return false;

			// Editing starts only on a second click on the already current cell; the first click
			// just makes it current. Example: current cell is row 3, column 1 and the click lands
			// on row 3, column 2, so this returns false; OnMouseDown then moves the current cell
			// there, and the next click on it gets past this check.
			if (oldRowIndex != newRowIndex || oldColumnIndex != newColumnIndex)
				return false;

			if (col == null)
				return false;
			if (!col.CanEdit)
				return false;

			if (itm.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask))
				return false;

			GanttControl.SelectNone();
			SetCurrentRowAndCellFromPoint(X, Y);

			bool canEdit = false;
			// Milestones use the milestone flags, and group and resource rows never edit Duration.
			// Resource rows never edit PercentDone. Any other item type leaves canEdit false.
			switch (itm.ItemType)
			{
				case GanttItemType.TaskItem:
					canEdit = ((TaskItem)itm).IsMilestone
						? col.ShowValueForMilestone && col.EditValueForMilestone
						: col.ShowValueForTaskItem && col.EditValueForTaskItem;
					break;
				case GanttItemType.GroupItem:
					canEdit = col.EditType != GanttEditTypes.Duration && col.ShowValueForGroupItem && col.EditValueForGroupItem;
					break;
				case GanttItemType.ResourceItem:
					canEdit = col.EditType != GanttEditTypes.Duration && col.ShowValueForResourceItem && col.EditValueForResourceItem;
					if (col.Key == "PercentDone")
						canEdit = false;
					break;
			}
			if (!canEdit)
				return false;

			// Subscribers can cancel. By this point the selection is cleared and the current cell
			// has already moved.
			if (BeforeEdit != null)
			{
				GanttItemCancelEventArgs evArgs = new GanttItemCancelEventArgs(itm);
				BeforeEdit(this, evArgs);
				if (evArgs.Cancel)
					return false;
			}

			m_EditControlRowIndex = newRowIndex;
			m_EditDataColumn = col;

			// Set before the forced repaint below, so the synchronous Update already sees the grid
			// as editing.
			m_IsEditing = true;

			var rowInfo = itm.RowInfo(GanttControl.CurrentView);

			// Cell rectangle in grid coordinates: column left and width, row top shifted by
			// VerticalOffset, and row height. editBounds keeps the unshifted copy for colour
			// sampling, while bounds gets the alignment nudges below.
			Rectangle bounds = new Rectangle(col.ColumnHeaderBounds.Left, rowInfo.RowTop + GanttControl.VerticalOffset, col.Width, rowInfo.RowHeight);
			Rectangle editBounds = bounds;

			Invalidate(bounds);
			Update();
			Control control=null;
			// Starts clean. Only the checkbox branch can mark the edit dirty before the user
			// changes anything.
			m_IsEditDirty = false;

			switch (col.EditType)
			{
				case GanttEditTypes.Text:
				case GanttEditTypes.MultilineText:
				{
					// Prefilled with the column's display-formatted text, all of it selected.
					// Multiline editors are sized to the whole cell with word wrap.
					control = new TextBox();
					((TextBox)control).BorderStyle = BorderStyle.None;
					if (col.EditType == GanttEditTypes.MultilineText)
					{
						control.Location = bounds.Location;
						control.Size = bounds.Size;
						control.AutoSize = false;
						control.Anchor = AnchorStyles.None;
						((TextBox)control).Multiline = true;
						((TextBox)control).ScrollBars = ScrollBars.None;
						((TextBox)control).WordWrap = true;
						control.Height = bounds.Height;
					}
					((TextBox)control).Text = GetItemPropertyString(itm, col.Key, col.DisplayFormatString);
					((TextBox)control).SelectAll();
					((TextBox)control).TextChanged += EditControl_TextChanged;
					break;
				}
				case GanttEditTypes.Date:
				case GanttEditTypes.Time:
				{
					control = new GanttDateTimePickerFlat();
					if (col.EditType == GanttEditTypes.Date)
					{
						if (string.IsNullOrEmpty(col.EditFormatString))
						{
							((GanttDateTimePickerFlat)control).Format = DateTimePickerFormat.Short;
						}
						else
						{
							((GanttDateTimePickerFlat)control).Format = DateTimePickerFormat.Custom;
							((GanttDateTimePickerFlat)control).CustomFormat = col.EditFormatString;
						}
					}
					else
					{
						if (string.IsNullOrEmpty(col.EditFormatString))
						{
							((GanttDateTimePickerFlat)control).Format = DateTimePickerFormat.Time;
						}
						else
						{
							((GanttDateTimePickerFlat)control).Format = DateTimePickerFormat.Custom;
							((GanttDateTimePickerFlat)control).CustomFormat = col.EditFormatString;
						}
						((GanttDateTimePickerFlat)control).ShowUpDown = true;
					}
					((GanttDateTimePickerFlat)control).ShowCheckBox = col.AllowNull;
					((GanttDateTimePickerFlat)control).Granularity = GanttControl.Model.Granularity;
					// DateTime values are used directly and other values are parsed from their
					// string form; a failed parse keeps the picker's default. When the value is
					// null or DBNull and the column allows null, the picker's checkbox is cleared.
					// Exceptions are swallowed so a bad value still opens the editor.
					try
					{
						object val = GetItemProperty(itm, col.Key);
						if (val != null && val != System.DBNull.Value)
						{
							if (val is DateTime)
							{
								((GanttDateTimePickerFlat)control).Value = (DateTime)val;
							}
							else
							{
								DateTime dt;
								if (DateTime.TryParse(val.ToString(), out dt))
								{
									((GanttDateTimePickerFlat)control).Value = dt;
								}
							}
						}
						else
						{
							if (col.AllowNull)
							{
								((GanttDateTimePickerFlat)control).Checked = false;
								((GanttDateTimePickerFlat)control).Value = DateTime.MinValue;
							}
						}
					}
					catch (Exception)
					{
					}
					((GanttDateTimePickerFlat)control).ValueChanged += EditControl_ValueChanged;
					break;
				}
				case GanttEditTypes.DropDownList:
				case GanttEditTypes.DropDownCombo:
				{
					control = new ComboBox();
					((ComboBox)control).FlatStyle = FlatStyle.Flat;
					if (col.EditType == GanttEditTypes.DropDownList)
					{
						((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
					}
					else
					{
						((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDown;
					}
					((ComboBox)control).Items.AddRange(col.ValueList.ToArray());
					((ComboBox)control).ValueMember = "Value";
					((ComboBox)control).DisplayMember = "Text";
					try // Try to set up edit control value
					{
						if (col.EditType == GanttEditTypes.DropDownList)
						{
							ValueListItem sel = null;
							object val = GetItemProperty(itm, col.Key);
							// Values are matched by ToString, so an int 1 matches a list value of
							// "1". Null matches only null, and the first match wins. If nothing
							// matches, nothing is selected.
							foreach (ValueListItem vli in col.ValueList)
							{
								if (vli.Value == null && val == null)
								{
									sel = vli;
									break;
								}
								if (vli.Value != null && val != null && vli.Value.ToString() == val.ToString())
								{
									sel = vli;
									break;
								}
							}
							if (sel != null)
							{
								((ComboBox)control).SelectedItem = sel;
							}
						}
						else
						{
							((ComboBox)control).SelectedText = GetItemPropertyString(itm, col.Key, "");
						}
					}
					catch
					{
					}
					((ComboBox) control).TextChanged += EditControl_TextChanged;
					((ComboBox) control).SelectedIndexChanged += EditControl_SelectedIndexChanged;
					break;
				}
				case GanttEditTypes.CheckBox:
				{
					control = new CheckBox();
					control.Font = Font;
					// With this option the editor opens already toggled and dirty, so the click
					// that opened it counts as the toggle. SafeBool gets false as its fallback.
					if (m_CheckCheckboxesOnFirstClick)
					{
						((CheckBox)control).Checked = !GetItemProperty(itm, col.Key).SafeBool(false);
						m_IsEditDirty = true;
					}
					else
					{
						((CheckBox)control).Checked = GetItemProperty(itm, col.Key).SafeBool(false);
					}
					control.BackColor = Color.Transparent;
					bounds.Y -= 3;
					{
						// LineAlignment picks the top, middle or bottom row of ContentAlignment,
						// and TextAlignment picks left, centre or right within it.
						switch (col.LineAlignment)
						{
							case StringAlignment.Center:
								switch (col.TextAlignment)
								{
									case StringAlignment.Near:
										((CheckBox) control).CheckAlign = ContentAlignment.MiddleLeft;
										break;
									case StringAlignment.Far:
										((CheckBox) control).CheckAlign = ContentAlignment.MiddleRight;
										break;
									case StringAlignment.Center:
										((CheckBox) control).CheckAlign = ContentAlignment.MiddleCenter;
										break;
								}
								break;
							case StringAlignment.Near:
								switch (col.TextAlignment)
								{
									case StringAlignment.Near:
										((CheckBox) control).CheckAlign = ContentAlignment.TopLeft;
										break;
									case StringAlignment.Far:
										((CheckBox) control).CheckAlign = ContentAlignment.TopRight;
										break;
									case StringAlignment.Center:
										((CheckBox) control).CheckAlign = ContentAlignment.TopCenter;
										break;
								}
								break;
							case StringAlignment.Far:
								switch (col.TextAlignment)
								{
									case StringAlignment.Near:
										((CheckBox) control).CheckAlign = ContentAlignment.BottomLeft;
										break;
									case StringAlignment.Far:
										((CheckBox) control).CheckAlign = ContentAlignment.BottomRight;
										break;
									case StringAlignment.Center:
										((CheckBox) control).CheckAlign = ContentAlignment.BottomCenter;
										break;
								}
								break;
						}
					}
					((CheckBox) control).CheckedChanged += EditControl_CheckedChanged;
					break;
				}
				case GanttEditTypes.NumericUpDown:
				{
					control = new NumericUpDown();
					((NumericUpDown)control).BorderStyle = BorderStyle.None;
					// PercentDone is limited to 0 to 100 in steps of 5, and other keys get the
					// full Int32 range. Conversion errors and values outside the range are
					// swallowed, leaving the control's default.
					if (col.Key == "PercentDone")
					{
						((NumericUpDown)control).Minimum = 0;
						((NumericUpDown)control).Maximum = 100;
						((NumericUpDown)control).Increment = 5;
					}
					else
					{
						((NumericUpDown)control).Minimum = Int32.MinValue;
						((NumericUpDown)control).Maximum = Int32.MaxValue;
					}
					try
					{
						((NumericUpDown) control).Value = Convert.ToInt32(GetItemProperty(itm, col.Key));
					}
					catch (Exception)
					{
					}
					((NumericUpDown) control).ValueChanged += EditControl_ValueChanged;
					break;
				}
				case GanttEditTypes.Duration:
				{
					// Only task items can reach this case, because group and resource rows exclude
					// Duration above. That is why the TaskItem and TimeSpan casts are used here.
					control = new DurationInputBox();
					((TextBox)control).BorderStyle = BorderStyle.None;
					((DurationInputBox)control).DurationType = ((TaskItem) itm).DurationType;
					((DurationInputBox)control).Duration = (TimeSpan)GetItemProperty(itm, col.Key);
					((DurationInputBox)control).AutomaticDurationType = true;
					((TextBox)control).SelectAll();
					((TextBox) control).TextChanged += EditControl_TextChanged;
					break;
				}
			}

			if (control != null)
			{
				control.Name = "GanttDataGridEditControl";
				// Samples the screen pixel 4 px inside the cell's bottom-right corner, after the
				// repaint above, so the editor takes the colour actually painted there.
				control.BackColor = GetPixelFromScreen.GetColorAt(this.Handle, new Point(editBounds.Right - 4, editBounds.Bottom - 4));
				// The item's row style wins. Otherwise the header font is used, in bold for group
				// rows and for resource rows in Gantt diagrams. Alpha is forced to 255 in both
				// cases.
				if (itm.DataGridRowForegroundStyle != null)
				{
					control.Font = new Font(itm.DataGridRowForegroundStyle.Font.FontFamily, itm.DataGridRowForegroundStyle.Font.Size, itm.DataGridRowForegroundStyle.Font.Style);
					control.ForeColor = Color.FromArgb(255, itm.DataGridRowForegroundStyle.Color);
				}
				else 
				{
					if (itm.ItemType == GanttItemType.GroupItem || (itm.ItemType == GanttItemType.ResourceItem && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt))
					{
						control.Font = new Font(HeaderForeground.Font.FontFamily, HeaderForeground.Font.Size, FontStyle.Bold);
					}
					else
					{
						control.Font = new Font(HeaderForeground.Font.FontFamily, HeaderForeground.Font.Size, HeaderForeground.Font.Style);
					}
					control.ForeColor = Color.FromArgb(255, HeaderForeground.Color);
				}
				// Vertical nudge inside the cell. Centre uses half the spare height: for a row of
				// 24 and a preferred height of 20 that is +2. Multiline gets a fixed +4, Near gets
				// +7, and Far puts the control at the bottom.
				switch (col.LineAlignment)
				{
					case StringAlignment.Center:
						if (col.EditType == GanttEditTypes.MultilineText)
						{
							bounds.Y += 4;
						}
						else
						{
							bounds.Y += (int)((bounds.Height - control.GetPreferredSize(bounds.Size).Height) / 2d);
						}
						break;
					case StringAlignment.Near:
						bounds.Y += 7;
						break;
					case StringAlignment.Far:
						bounds.Y += (bounds.Height - control.GetPreferredSize(bounds.Size).Height);
						break;
				}
				if (control is GanttDateTimePickerFlat)
				{
					bounds.Y += 1;
				}
				else if (control is NumericUpDown) 
				{
					bounds.Y += 2;
				}
				else if (control is CheckBox)
				{
					bounds.Y += 2;
				}

				SetupEditControlBounds();

				m_EditControl = control;
				m_EditItem = itm;
				m_EditDataColumn = col;
				// The top and the scroll offset at open time let SetupEditControlBounds move the
				// editor by the later scroll difference without hit-testing again.
				m_EditControlTop = bounds.Top;
				m_EditControlScrollY = this.ScrollOffsetY;
				m_IsEditing = true;
				Refresh();
				control.Visible = false;
				Controls.Add(control);
				control.Visible = true;
				// Focus is requested only after the control is parented and visible.
				control.Focus();

				control.KeyDown += EditControl_KeyDown;
				control.KeyUp += EditControl_KeyUp;
				control.MouseUp += EditControl_MouseUp;
				
				SetIsEditing(true);
				return true;
			}
			return false;
		}

		/// <summary>
		/// No-op without an editor; otherwise it needs m_EditItem and m_EditDataColumn to be set.
		/// The top is the stored top minus (scroll at open minus current scroll). Example: top 100,
		/// scroll 0 at open and 20 now gives 100 - (0 - 20) = 120. Centre alignment insets 2 px and
		/// trims width by 7 and height by 5; Near and Far shift 1 px left and trim 4 and 8.
		/// </summary>
		protected virtual void SetupEditControlBounds()
		{
			if (m_EditControl == null)
				return;

			Rectangle rc = Rectangle.Empty;
			var rowInfo = m_EditItem.RowInfo(GanttControl.CurrentView);
			switch (m_EditDataColumn.LineAlignment)
			{
				case StringAlignment.Center:
					rc = new Rectangle(m_EditDataColumn.Left + m_EditControlIndent + 2, m_EditControlTop - (m_EditControlScrollY - ScrollOffsetY), m_EditDataColumn.Width - m_EditControlIndent - 7, rowInfo.RowHeight - 5);
					break;
				case StringAlignment.Near:
					rc = new Rectangle(m_EditDataColumn.Left + m_EditControlIndent - 1, m_EditControlTop - (m_EditControlScrollY - ScrollOffsetY), m_EditDataColumn.Width - m_EditControlIndent - 4, rowInfo.RowHeight - 8);
					break;
				case StringAlignment.Far:
					rc = new Rectangle(m_EditDataColumn.Left + m_EditControlIndent - 1, m_EditControlTop - (m_EditControlScrollY - ScrollOffsetY), m_EditDataColumn.Width - m_EditControlIndent - 4, rowInfo.RowHeight - 8);
					break;
			}

			// Bounds are reapplied only when the position changed or this column is being resized.
			if (rc.Location != m_EditControl.Bounds.Location || m_ColumnResizingColumn == m_EditDataColumn)
			{
				// Clip region in the editor's own coordinates that hides the part lying over the
				// row header or above BarAreaTop. Example: row header 40 and rc.Left 20 give a
				// region starting at x = 21, so the editor's first 21 px stay hidden.
				Rectangle region = new Rectangle(
					ClientRectangle.Left + m_RowHeaderWidth + 1 - rc.Left,
					GanttControl.BarAreaTop - rc.Top + 1,
					ClientRectangle.Width - m_RowHeaderWidth,
					ClientRectangle.Height);

				m_EditControl.Region = new Region(region);
				m_EditControl.Bounds = rc;

				if (m_ColumnResizingColumn == m_EditDataColumn)
				{
					// Repaints at once so the editor keeps up with the drag.
					m_EditControl.Update();
				}
			}
		}

		/// <summary>
		/// Each change handler only sets the dirty flag.
		/// </summary>
		private void EditControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_IsEditDirty = true;
		}

		private void EditControl_CheckedChanged(object sender, EventArgs e)
		{
			m_IsEditDirty = true;
		}

		private void EditControl_ValueChanged(object sender, EventArgs e)
		{
			m_IsEditDirty = true;
		}

		private void EditControl_TextChanged(object sender, EventArgs e)
		{
			m_IsEditDirty = true;
		}

#endregion

#region Mouse Event Handlers


		/// <summary>
		/// Does nothing while printing. The press position is stored for the drag threshold in
		/// OnMouseMove.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (GanttControl == null || GanttControl.IsPrinting)
				return;

			MouseX = e.X;
			MouseY = e.Y;
			MouseButton = e.Button;
			bool isCtrl = (ModifierKeys & Keys.Control) == Keys.Control;
			bool isShift = (ModifierKeys & Keys.Shift) == Keys.Shift;

			int oldIndex = RowIndex;
			HideTooltip();

			// Read before the Focus() call below, so a click that only gives the grid focus does
			// not start an edit.
			bool editOrFocus = Focused || m_IsEditing;
			
			MouseControlItem mci = FindControlItem(e.X, e.Y);
			// Expand toggles and column headers are handled here and return without touching the
			// selection. A header click only records a move candidate; the drag itself starts in
			// OnMouseMove.
			if(mci.ItemType != MouseControlItemTypes.Nothing && mci.ItemType != MouseControlItemTypes.Tooltip)
			{
				switch(mci.ItemType)
				{
					case MouseControlItemTypes.PlusMinus:
						ToggleCollapse(mci.Tag as IExpandableItem); 
						return;
					case MouseControlItemTypes.ColumnHeaderBorder:
						m_ColumnResizingColumn = (GanttDataColumn) mci.Tag;
						// The start X is stored with the scroll offset removed, and OnMouseMove
						// computes the new width from the same kind of value.
						m_ColumnResizingXStart = e.X - ScrollOffsetX;
						m_ColumnResizingWidthStart = m_ColumnResizingColumn.Width;
						m_ColumnResizingFlag = true;
						return;
					case MouseControlItemTypes.ColumnHeader:
						m_ColumnMovingColumn = ((GanttDataColumn) mci.Tag);
						return;
				}
			}

			if(!Focused && CanFocus)
			{
				Focus();
			}

			// A plain left click tries to edit first; if an editor opens, the selection code below
			// is skipped.
			if(editOrFocus && e.Button == MouseButtons.Left && !isCtrl)
			{
				if(BeginEdit(e.X, e.Y))
				{
					return;
				}
			}

			SetCurrentRowAndCellFromPoint(e.X, e.Y);

			GanttItem item = FindItem(e.X, e.Y);
			if(item != null)
			{
				if (e.Button == MouseButtons.Left)
				{
					switch (GanttControl.CurrentView.RowSelectionMode)
					{
						case GanttControl.SelectionModes.MultipleSelection:
							// Ctrl toggles one item. Shift selects every row between the previous
							// current row and the clicked one, both ends included: current row 2
							// and a click on row 5 select rows 2 to 5. Otherwise only the clicked
							// item is selected. Each change is wrapped in SuspendItemLayout and
							// ResumeItemLayout without a layout pass.
							if (isCtrl)
							{
								GanttControl.SuspendItemLayout();
								GanttControl.SelectItem(item, !item.Selected);
								GanttControl.ResumeItemLayout(performItemLayout: false);
							}
							else if (isShift)
							{
								GanttControl.SuspendItemLayout();
								GanttControl.SelectNone();
								int start = Math.Min(oldIndex, item.RowIndex);
								int end = Math.Max(oldIndex, item.RowIndex);
								for (int i = start; i <= end; i++)
									GanttControl.SelectItem(GanttControl.ItemByRowIndex(i), true);
								GanttControl.ResumeItemLayout(performItemLayout: false);
							}
							else
							{
								GanttControl.SuspendItemLayout(WaitCursor: false);
								GanttControl.SelectNone();
								GanttControl.SelectItem(item, true);
								GanttControl.ResumeItemLayout(performItemLayout: false);
							}
							break;
						case GanttControl.SelectionModes.SingleSelection:
							GanttControl.SuspendItemLayout(WaitCursor: false);
							GanttControl.SelectNone();
							GanttControl.SelectItem(item, true);
							GanttControl.ResumeItemLayout(performItemLayout: false);
							break;
					}
				}
				else if (e.Button == MouseButtons.Right)
				{
					GanttControl.SuspendItemLayout(WaitCursor: false);
					GanttControl.SelectNone();
					GanttControl.SelectItem(item, true);
					GanttControl.ResumeItemLayout(performItemLayout: false);

					// When ItemRightClick has subscribers, it is raised and the method returns
					// before EnsureItemVisible and the invalidation. Without subscribers the
					// built-in context menu is shown.
					if (ItemRightClick != null)
					{
						ItemRightClick(this, new GanttItemPointEventArgs(item, new Point(e.X, e.Y)));
						return;
					}
					else
					{
						OnShowContextMenu(item, e);
					}
				}

				if (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
					ActiveGantt.Do(gantt => gantt.EnsureItemVisible(item));
				InvalidateGantt();
				Invalidate();

			}
			else if (GanttControl.ViewMode == GanttControl.ViewModes.Tasks) 
			{
				// In the Tasks view, clicking empty space clears the selection.
				GanttControl.SelectNone();
			}
		}

		/// <summary>
		/// Does nothing while a column drag is running.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(m_ColumnMovingFlag)
				return;

			if(m_ColumnResizingFlag)
			{
				// Example: start width 100, press at x 200 with scroll 0, and a move to x 230 give
				// width 130. Widths not above MinWidth are ignored. With AutoMinWidth, a width at
				// or below DesiredWidth snaps up to DesiredWidth.
				int newWidth = m_ColumnResizingWidthStart + e.X - m_ColumnResizingXStart - ScrollOffsetX;
				if(newWidth > m_ColumnResizingColumn.MinWidth)
				{
					if(m_ColumnResizingColumn.AutoMinWidth && newWidth <= m_ColumnResizingColumn.DesiredWidth)
					{
						newWidth = m_ColumnResizingColumn.DesiredWidth;
					}
					m_ColumnResizingColumn.Width = newWidth;
					Invalidate();
				}
			}
			else if(m_ColumnMovingColumn != null && m_AllowColumnReorder && (Math.Abs(e.X - MouseX) > 3 || Math.Abs(e.Y - MouseY) > 3))
			{
				// The drag starts only after the mouse moves more than 3 px from the press with a
				// header candidate recorded and reordering allowed.
				HideTooltip();
				m_ColumnMovingFlag = true;
				if(m_ImageListDrag == null)
				{
					m_ImageListDrag = new ImageList();
					m_ImageListDrag.ColorDepth = ColorDepth.Depth32Bit;
					m_ImageListDrag.TransparentColor = Color.Transparent;
				}
				else
				{
					m_ImageListDrag.Images.Clear();
				}
				m_ImageListDrag.Images.Clear();
				int width = m_ColumnMovingColumn.ColumnHeaderBounds.Size.Width;
				// The ImageList size is capped at 256 px wide, while the header bitmap itself is
				// drawn at full width.
				if(width > 256) width = 256;
				m_ImageListDrag.ImageSize = new Size(width, m_ColumnMovingColumn.ColumnHeaderBounds.Height);
				using(Bitmap img = new Bitmap(m_ColumnMovingColumn.ColumnHeaderBounds.Width, m_ColumnMovingColumn.ColumnHeaderBounds.Height))
				{
					using(Graphics gfx= Graphics.FromImage(img))
					{
						m_HeaderBackground.FillRectangle(gfx, new Rectangle(0, 0, img.Width, img.Height));
						using(Pen p = new Pen(m_HeaderForeground.Color))
						{
							gfx.DrawRectangle(Pens.Black, new Rectangle(0, 0, img.Width - 1, img.Height - 1));
						}
						StringFormat sf = new StringFormat();
						sf.Trimming = StringTrimming.EllipsisCharacter;
						sf.FormatFlags = StringFormatFlags.NoWrap;
						sf.LineAlignment = StringAlignment.Center;
						using(SolidBrush sb = new SolidBrush(m_HeaderForeground.Color))
						{
							gfx.DrawString(m_ColumnMovingColumn.Caption, m_HeaderForeground.Font, sb, new RectangleF(4, 0, img.Width - 4, img.Height), sf);
						}
					}
					m_ImageListDrag.Images.Add(img);
					// The drag hotspot is the press point relative to the header's top-left
					// corner.
					int cpx = MouseX - m_ColumnMovingColumn.ColumnHeaderBounds.Left;
					int cpy = MouseY - m_ColumnMovingColumn.ColumnHeaderBounds.Top;
					// AllowDrop is saved before being forced on for the drag.
					m_LastAllowDrop = AllowDrop;
					AllowDrop = true;
					if(DragHelper.ImageList_BeginDrag(m_ImageListDrag.Handle, 0, cpx, cpy))
					{
						// DoDragDrop blocks until the drop ends, and then the drag states are
						// reset.
						DoDragDrop(img, DragDropEffects.Move);
						DragHelper.ImageList_EndDrag();
						ResetDragMoveStates();
					}
				}
			}
			else
			{
				// Sets the cursor for what lies under the mouse.
				MouseControlItem mci = FindControlItem(e.X, e.Y);
				switch(mci.ItemType)
				{
					case MouseControlItemTypes.Nothing:
						Cursor = Cursors.Default;
						HideTooltip();
						break;
					case MouseControlItemTypes.PlusMinus:
						Cursor = Cursors.Hand;
						break;
					case MouseControlItemTypes.ColumnHeader:
						if(m_AllowSort)
						{
							GanttDataColumn col = ColumnFromPoint(e.X);
							if(col != null && col.AllowSort)
							{
								Cursor = Cursors.Hand;
							}
							else
							{
								Cursor = Cursors.Default;
							}
						}
						else
						{
							Cursor = Cursors.Default;
						}
						break;
					case MouseControlItemTypes.ColumnHeaderBorder:
						Cursor = Cursors.VSplit;
						break;
					case MouseControlItemTypes.Tooltip:
						// The tooltip timer restarts only on a new cell's bounds, so moving within
						// one cell does not restart it; no tooltips appear while editing.
						if (m_CellToolTips && !m_IsEditing && mci.Bounds != LastTooltipBounds)
						{
							TooltipX = e.X;
							TooltipY = e.Y;
							TooltipText = mci.Tag.ToString();
							LastTooltipBounds = mci.Bounds;
							tmrToolTip.Start();
						}
						break;
				}
			}
		}
#endregion
	}
}
