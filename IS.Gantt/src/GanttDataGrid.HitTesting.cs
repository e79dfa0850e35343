/*
 * Maps grid columns to item values, turns client points into columns, rows, cells and items, and
 * drives the in-place editor, the tooltip timer and collapse/expand. Hit tests walk the visible
 * columns in sorted order from ColumnStartX, and rows come from GanttControl and its CurrentView.
 * An edit runs through EndEdit, then UpdateData, which writes the value via SetItemProperty, then
 * EndUpdateData, which tears the editor down. The editor state in m_EditControl, m_EditItem,
 * m_EditDataColumn and m_IsEditing is shared by these three methods. ToggleCollapse keeps the
 * selection near the same item across repeated toggles by remembering its key in
 * lastCollapsedItemKey.
 */
using IS.Foundation;
using IS.Gantt.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IS.Gantt
{
    public partial class GanttDataGrid : Control, ISupportInitialize
    {
        /// <summary>
        /// Returns the display value of a column key for an item, with separate branches for
        /// resource items and all other types. "Resource" and "Text" both give the item text.
        /// PercentDone is scaled to a percentage, so 0.25 shows as 25, and is 0 for non-task items.
        /// Unknown keys fall through to itm.GetProperty.
        /// </summary>
        public virtual object GetItemProperty(GanttItem itm, String Key)
        {
            switch (itm.ItemType)
            {
                case GanttItemType.ResourceItem:
                    switch (Key)
                    {
                        case "Key": return itm.Key;
                        case "Resource":
                        case "Text": return ((FoundationItemText)itm).Text;
                        case "Wbs": return itm.WbsNumber;
                        case "Description": return ((FoundationItemText)itm).Description;
                        case "Role": return ((ResourceItem)itm).Role;
                        case "RowIndex": return itm.RowIndex;
                        // A resource row has no progress of its own.
                        case "PercentDone": return 0d;
                        case "StartDate": return itm.StartDate;
                        case "StartTime": return itm.StartDate;
                        // End values come from SplitGroupEndDate, not from a plain end date, in
                        // both branches.
                        case "EndDate": return itm.SplitGroupEndDate;
                        case "EndTime": return itm.SplitGroupEndDate;
                        case "Duration": return itm.DurationForDisplay;
                        case "Estimated": return null;
                        case "LineNumber": return itm.RowIndex + 1;
                    }
                    break;
                default:
                    switch (Key)
                    {
                        case "Key": return itm.Key;
                        case "Resource":
                        case "Text": return ((FoundationItemText)itm).Text;
                        case "Wbs": return itm.WbsNumber;
                        case "Description": return ((FoundationItemText)itm).Description;
                        case "Role": return String.Empty;
                        case "RowIndex": return itm.RowIndex;
                        case "PercentDone": return itm.ItemType == GanttItemType.TaskItem ? ((TaskItem)itm).PercentDone * 100d : 0d;
                        case "StartDate": return itm.StartDate;
                        case "StartTime": return itm.StartDate;
                        case "EndDate": return itm.SplitGroupEndDate;
                        case "EndTime": return itm.SplitGroupEndDate;
                        case "Duration": return itm is TaskItem ? ((TaskItem)itm).Duration : itm.DurationForDisplay;
                        // The cast to object gives the conditional a common type with null, so
                        // non-task items return null.
                        case "Estimated": return itm is TaskItem ? (object)((TaskItem)itm).Estimated : null;
                        case "LineNumber": return itm.RowIndex + 1;
                    }
                    break;
            }
            return itm.GetProperty(Key);
        }

        /// <summary>
        /// Hit-tests the layout items with a 1x1 rectangle at the point and takes the first match.
        /// MouseControlItem.Empty stands for "nothing here", both when there are no ControlItems
        /// and when nothing is hit.
        /// </summary>
        protected virtual MouseControlItem FindControlItem(int x, int y)
        {
            if (ControlItems == null)
                return MouseControlItem.Empty;
            var R = new RectangleF(x, y, 1, 1);

            ILayoutItem R1 = ControlItems.Query(R).FirstOrDefault();
            if (R1 != null)
                return (MouseControlItem)R1;
            return MouseControlItem.Empty;
        }

        public virtual int RowIndexFromPoint(int y)
        {
            return GanttControl.RowIndexFromPoint(y);
        }

        /// <summary>
        /// Finds a column index by adding the widths of visible columns only, so the index matches
        /// ColumnFromColumnIndex. Each range is half-open, so a point on a boundary belongs to the
        /// right column. With a start of 0 and widths 50 and 80, x=60 gives 1, x=50 gives 1, and
        /// x=130 gives -1.
        /// </summary>
        public virtual int ColumnIndexFromPoint(int x)
        {
            var cx = ColumnStartX();
            int I = 0;

            foreach (var C in Columns.SortedColumns)
            {
                if (C.Visible)
                {
                    if (cx <= x && (cx + C.Width) > x)
                    {
                        return I;
                    }
                    cx += C.Width;
                    I++;
                }
            }
            return -1;
        }

        /// <summary>
        /// Uses the same walk as ColumnIndexFromPoint but returns the column itself, or null past
        /// the last visible column.
        /// </summary>
        public virtual GanttDataColumn ColumnFromPoint(int x)
        {
            var cx = ColumnStartX();

            foreach (var C in Columns.SortedColumns)
            {
                if (C.Visible)
                {
                    if (cx <= x && (cx + C.Width) > x)
                    {
                        return C;
                    }
                    cx += C.Width;
                }
            }
            return null;
        }

        public virtual GanttDataColumn ColumnFromColumnIndex(int index)
        {
            // Skips into the visible columns, so an index from ColumnIndexFromPoint maps back to
            // its column. An index past the end gives null.
            return Columns.SortedVisibleColumns.Skip(index).FirstOrDefault();
        }

        /// <summary>
        /// Spans the grid's full client width. The row top is shifted by
        /// GanttControl.VerticalOffset, as in CellBoundsFromPoint.
        /// </summary>
        public Rectangle RowBoundsByRowIndex(int rowIndex)
        {
            if (rowIndex < 0)
                return Rectangle.Empty;
            var ri = GanttControl.CurrentView.RowInfoByRowIndex(rowIndex);
            return new Rectangle(ClientRectangle.Left, ri.RowTop + GanttControl.VerticalOffset, ClientRectangle.Width, ri.RowHeight);
        }

        public void InvalidateRow(int rowIndex)
        {
            if (rowIndex >= 0)
                Invalidate(RowBoundsByRowIndex(rowIndex));
        }
        public void InvalidateCurrentRow()
        {
            InvalidateRow(RowIndex);
        }

        /// <summary>
        /// Returns the cell under the point, inset by one pixel on the left and top and shrunk by
        /// one pixel. If the column matches but no row is under y, the loop goes on, and since
        /// column ranges do not overlap the result is Rectangle.Empty.
        /// </summary>
        public virtual Rectangle CellBoundsFromPoint(int x, int y)
        {
            if (GanttControl == null)
                return Rectangle.Empty;

            var cx = ColumnStartX();
            int I = 0;

            foreach (var C in Columns.SortedColumns)
            {
                if (C.Visible)
                {
                    if (cx <= x && (cx + C.Width) > x)
                    {
                        var ri = GanttControl.CurrentView.RowInfoFromPoint(y, GanttControl);
                        if (ri != RowInfo.Empty)
                        {
                            return new Rectangle(cx + 1, ri.RowTop + GanttControl.VerticalOffset + 1, C.Width - 1, ri.RowHeight - 1);
                        }
                    }
                    cx += C.Width;
                }
                I++;
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Points above BarAreaTop, the header area, hit no item.
        /// </summary>
        public virtual GanttItem FindItem(int x, int y)
        {
            if (GanttControl == null)
                return null;
            var I = -1;
            if (y < GanttControl.BarAreaTop)
                return null;

            I = GanttControl.RowIndexFromPoint(y);
            return (GanttControl.CurrentView.ItemByRowIndex(I));
        }

        /// <summary>
        /// Changes the current cell only for a row within 0..MaxRowIndex. ColumnIndex is capped at
        /// m_MaxColumnIndex, and -1 from a click right of the last column passes through Math.Min
        /// unchanged.
        /// </summary>
        protected void SetCurrentRowAndCellFromPoint(int x, int y)
        {
            if (y < GanttControl.BarAreaTop)
                return;
            var I = GanttControl.CurrentView.RowIndexFromPoint(y, GanttControl);
            if (I >= 0 && I <= GanttControl.MaxRowIndex)
            {
                RowIndex = I;
                ColumnIndex = Math.Min(m_MaxColumnIndex, ColumnIndexFromPoint(x));
            }
        }

        private void tmrToolTip_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before showing, so each start gives one tooltip.
            tmrToolTip.Stop();
            OnShowTooltip();
        }

        protected virtual void OnShowTooltip()
        {
            // The tooltip appears 12 pixels right of and 18 pixels above the stored position.
            // bTooltipShown records that it is up.
            tooltip.Show(TooltipText, this, TooltipX + 12, TooltipY - 18);
            bTooltipShown = true;
        }

        /// <summary>
        /// Reads the editor's value according to its control type and writes it to the item. It
        /// then finds the item again by key and closes the editor. It does nothing unless an editor
        /// exists and editing is active.
        /// </summary>
        protected void UpdateData()
        {
            if (m_EditControl == null || !m_IsEditing)
                return;
            object V = null;
            if (m_EditControl is Dialogs.Controls.DurationInputBox)
            {
                V = ((Dialogs.Controls.DurationInputBox)m_EditControl).Duration;
                // A duration edit also carries its duration type onto task items, so both are set
                // together.
                if (m_EditItem is TaskItem)
                {
                    ((TaskItem)m_EditItem).DurationType = ((Dialogs.Controls.DurationInputBox)m_EditControl).DurationType;
                }
            }
            else if (m_EditControl is TextBox)
                V = ((TextBox)m_EditControl).Text;
            else if (m_EditControl is Dialogs.Controls.GanttDateTimePickerFlat)
            {
                // The four schedule keys take the picker value as it is. Other date columns follow
                // their EditType.
                if (m_EditDataColumn.Key == "StartDate" || m_EditDataColumn.Key == "StartTime" || m_EditDataColumn.Key == "EndDate" || m_EditDataColumn.Key == "EndTime")
                {
                    V = ((Dialogs.Controls.GanttDateTimePickerFlat)m_EditControl).Value;
                }
                else
                {
                    switch (m_EditDataColumn.EditType)
                    {
                        case GanttEditTypes.Date:
                            V = ((Dialogs.Controls.GanttDateTimePickerFlat)m_EditControl).Value;
                            if (V != DBNull.Value && V is DateTime)
                            {
                                var DT1 = (DateTime)V;
                                // Date edit type drops the time part: 2024-03-05 14:30 becomes
                                // 2024-03-05 00:00.
                                V = DT1.Date;
                            }
                            break;
                        case GanttEditTypes.Time:
                            V = ((Dialogs.Controls.GanttDateTimePickerFlat)m_EditControl).Value;
                            if (V != DBNull.Value && V is DateTime)
                            {
                                var DT1 = (DateTime)V;
                                // Time edit type stores a string in the invariant short-time
                                // pattern, for example "14:30", not a DateTime.
                                V = DT1.ToString("t", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            break;
                        default:
                            V = ((Dialogs.Controls.GanttDateTimePickerFlat)m_EditControl).Value;
                            break;
                    }
                }
            }
            else if (m_EditControl is ComboBox)
                V = (((ComboBox)m_EditControl).DropDownStyle != ComboBoxStyle.DropDownList ? ((ComboBox)m_EditControl).Text : (((ComboBox)m_EditControl).SelectedItem == null ? null : ((ValueListItem)((ComboBox)m_EditControl).SelectedItem).Value));
            else if (m_EditControl is CheckBox)
                V = ((CheckBox)m_EditControl).Checked;
            else if (m_EditControl is NumericUpDown)
            {
                // NumericUpDown yields a decimal, which is converted to the column's ValueType. If
                // that fails, a message is shown and the decimal is written unchanged.
                V = ((NumericUpDown)m_EditControl).Value;
                try
                {
                    V = Convert.ChangeType(V, EditDataColumn.ValueType);
                }
                catch (Exception E)
                {
                    Helpers.ErrMsgBox(E.Message);
                }
            }
            // The key is kept because the layout pass may rebuild the view's items. The edited
            // item is then found again by key in CurrentView.
            var key = m_EditItem.Key;
            // Suspending item layout around the write lets resuming lay items out once after the
            // value is set.
            GanttControl.SuspendItemLayout();
            SetItemProperty(m_EditItem, m_EditDataColumn.Key, V);
            GanttControl.ResumeItemLayout(true);

            m_EditItem = GanttControl.CurrentView.Items.Where(t => t.Key == key).FirstOrDefault();

            if (m_EditItem != null)
            {
                RowIndex = m_EditItem.RowIndex;
                // The current row follows the item to its new position and is scrolled into view.
                ActiveGantt.Do(gantt => gantt.EnsureRowindexVisible(m_EditItem.RowIndex));
            }

            EndUpdateData(true);
        }

        /// <summary>
        /// Tears down the editor: its handlers are removed before it is taken out of Controls and
        /// disposed. The change events fire only when wasSaved is true, and only if GanttControl
        /// exists. They fire before m_EditItem is cleared, so ItemUpdated still carries the edited
        /// item.
        /// </summary>
        protected virtual void EndUpdateData(bool wasSaved)
        {
            SuspendLayout();
            if (m_EditControl != null)
            {
                m_EditControl.KeyDown -= EditControl_KeyDown;
                m_EditControl.KeyUp -= EditControl_KeyUp;
                m_EditControl.MouseUp -= EditControl_MouseUp;
                Controls.Remove(m_EditControl);
                m_EditControl.Dispose();
                m_EditControl = null;
            }
            m_EditDataColumn = null;
            m_IsEditing = false;
            ResumeLayout(false);
            Invalidate();
            SetIsEditing(false);
            if (wasSaved && GanttControl != null)
            {
                GanttControl.Controller.RaiseItemsChanged();
                ItemUpdated?.Invoke(this, new GanttItemEventArgs(m_EditItem));
            }
            m_EditItem = null;
            StartSelectionTimer();
        }

        /// <summary>
        /// Ends the edit and either saves or discards the value. It returns true in every path,
        /// including when a handler cancels the save, which leaves the editor open.
        /// </summary>
        public virtual bool EndEdit(bool SaveData)
        {
            HideTooltip();
            if (m_IsEditing && m_EditControl != null)
            {
                if (SaveData)
                {
                    // Update forces the editor's pending paint before focus moves back to the
                    // grid.
                    m_EditControl.Update();
                    Focus();
                    // m_EditControl is checked again after Focus. If the edit state is no longer
                    // complete, or nothing changed (m_IsEditDirty is false), the edit closes
                    // without saving.
                    if (m_EditControl != null && m_EditItem != null && m_EditDataColumn != null && m_IsEditDirty)
                    {
                        if (UpdatingItem != null)
                        {
                            var E = new GanttItemCancelEventArgs(m_EditItem);
                            UpdatingItem(this, E);
                            if (E.Cancel)
                            {
                                // Cancelled by UpdatingItem: no undo point is set, nothing is
                                // written, and the editor stays open.
                                return true;
                            }
                        }
                        // The undo point is set before the write, so undo restores the value from
                        // before this edit.
                        GanttControl.Model.HistorySetUndoPoint();
                        UpdateData();
                    }
                    else
                    {
                        EndUpdateData(false);
                    }
                }
                else
                {
                    EndUpdateData(false);
                }
            }
            return true;
        }

        /// <summary>
        /// Collapses or expands gi and moves the current row and selection to a sensible item. Any
        /// pending edit is saved first.
        /// </summary>
        public virtual void ToggleCollapse(IExpandableItem gi)
        {
            EndEdit(true);

            GanttControl.SuspendItemLayout(false);

            GanttItem rowItem = null;

            if (gi.IsExpanded)
            {
                // se collassa, mi ricordo qualche item non è visibile, tipo i discendenti di gi o i figli del suo parent
                if (string.IsNullOrEmpty(lastCollapsedItemKey))
                {
                    // On the first toggle in a series, the item at the current row is remembered
                    // by key. rowItem is cleared so it is looked up again after the layout change.
                    rowItem = GanttControl.ItemByRowIndex(RowIndex);
                    if (rowItem != null)
                    {
                        lastCollapsedItemKey = rowItem.Key;
                    }
                    rowItem = null;
                }

                GanttControl.SelectNone(true);
                gi.Collapse();
                GanttControl.Controller.LayoutLogicController.NeedsRowsUpdate();
                GanttControl.ResumeItemLayout(false);

                if (!string.IsNullOrEmpty(lastCollapsedItemKey))
                {
                    // In the Gantt resources view the item is searched in CurrentView.Items. In
                    // other views it is found through the model.
                    rowItem = (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt && GanttControl.ViewMode == GanttControl.ViewModes.Resources)
                        ? GanttControl.CurrentView.Items.Where(t => t.Key == lastCollapsedItemKey).FirstOrDefault()
                        : GanttControl.Model.FindGanttItem(lastCollapsedItemKey);
                }

                if (rowItem != null)
                {
                    //se l'item a cui abbiamo ridotto il raggio d'azione si trova dentro l'item che sto collassando, viene lasciato il focus su quest'ultimo, 
                    //altrimenti si va sulla row dell'item a cui abbiamo ridotto il raggio d'azione
                    if (rowItem.ContainsParentDeep(gi))
                    {
                        // The remembered item lies under gi and is now hidden, so the row and
                        // selection go to gi itself.
                        RowIndex = gi.RowIndex;
                        GanttControl.SelectItem(gi as GanttItem, true);
                    }
                    else
                    {
                        RowIndex = rowItem.RowIndex;
                        GanttControl.SelectItem(rowItem, true);
                    }
                    //se l'item lastCollapsed esiste, e non ci stiamo muovendo verso il suo padre, aggiorniamo questa chiave
                    lastCollapsedItemKey = rowItem.Key;
                }
                else //siamo usciti dal raggio d'azione, nessun item visibile
                {
                    //usciamo dal raggio d'azione e non troviamo nessun item visibile
                    //uscire dal raggio d'azione vuol dire che il lastCollapsed item non ha un suo rowindex (-1), pertanto dobbiamo conservare questa variabile mentre si imposta RowIndex
                    var k = lastCollapsedItemKey;

                    // The key is saved and restored around the RowIndex assignment so it survives
                    // that assignment.
                    RowIndex = gi.RowIndex;

                    lastCollapsedItemKey = k;
                    GanttControl.SelectItem(gi as GanttItem, true);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(lastCollapsedItemKey))
                {
                    // Same first-toggle bookkeeping as on collapse.
                    rowItem = GanttControl.ItemByRowIndex(RowIndex);
                    if (rowItem != null)
                    {
                        lastCollapsedItemKey = rowItem.Key;
                    }
                    rowItem = null;
                }

                // se espande, mi ricordo l'item alla mia row index
                GanttControl.SelectNone(true);
                gi.Expand();
                GanttControl.ResumeItemLayout(false);

                if (rowItem == null)
                {
                    // Without a remembered key, the item now at the current row is used.
                    rowItem = string.IsNullOrEmpty(lastCollapsedItemKey) ? GanttControl.ItemByRowIndex(RowIndex) :
                        (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt && GanttControl.ViewMode == GanttControl.ViewModes.Resources)
                        ? GanttControl.CurrentView.Items.Where(t => t.Key == lastCollapsedItemKey).FirstOrDefault()
                        : GanttControl.Model.FindGanttItem(lastCollapsedItemKey);
                }

                // The remembered item is reselected only if expanding left it visible with a valid
                // row. Otherwise the row moves to gi.
                if (rowItem != null && rowItem.Visible && rowItem.RowIndex >= 0)
                {
                    RowIndex = rowItem.RowIndex;
                    //se l'item lastCollapsed esiste, e non ci stiamo muovendo verso il suo padre, aggiorniamo questa chiave
                    lastCollapsedItemKey = rowItem.Key;
                    GanttControl.CurrentView.SelectItem(rowItem, true);
                }
                else
                {
                    RowIndex = gi.RowIndex;
                }
            }

            // Collapsing can leave RowIndex past the last row, so it is clamped. The key is
            // preserved around the assignment as above.
            if (RowIndex > GanttControl.MaxRowIndex)
            {
                var k = this.lastCollapsedItemKey;

                RowIndex = GanttControl.MaxRowIndex;

                lastCollapsedItemKey = k;
            }

            GanttControl.Controller.OnAfterItemCollapseExpand(gi as GanttItem);
            Invalidate();
        }

        /// <summary>
        /// Starts editing at the current cell position through the coordinate overload. It returns
        /// false when there is no GanttControl.
        /// </summary>
        public bool BeginEdit()
        {
            if (GanttControl == null)
                return false;
            var P = CurrentPoint();
            return BeginEdit(P.X, P.Y);
        }
    }
}
