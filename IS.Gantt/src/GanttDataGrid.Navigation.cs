/*
 * Handles keyboard, mouse-wheel, click and drag-and-drop input for the grid part of the Gantt
 * control, and turns it into changes of RowIndex, ColumnIndex, sort directions, column order and
 * column widths. ProcessCmdKey handles arrows and paging, and OnKeyDown handles command shortcuts.
 * Row moves are clamped to 0..GanttControl.MaxRowIndex, update the GanttControl selection and
 * scroll the active chart through ActiveGantt. Header clicks cycle a column's SortDirection and
 * call ApplySort, which records the current item's key before item layout is suspended and
 * resumed, then returns to that item. Column drags share the m_ColumnMoving*,
 * m_LastDragHoverColumn and m_IsDragging fields across the drag events, and ResetDragMoveStates
 * clears them at mouse-up and after a completed drop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Extensions;
using Timer = System.Windows.Forms.Timer;

namespace IS.Gantt
{
    public partial class GanttDataGrid : Control, ISupportInitialize
    {
        /// <summary>
        /// Turns a left-button click on a column header into a sort step. It acts only when
        /// m_ColumnMovingColumn is set while neither m_ColumnResizingFlag nor m_ColumnMovingFlag
        /// is, so a press that became a resize or a drag does not sort. Drag and move state is
        /// reset and the grid repainted on every mouse-up, whatever the button.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (!m_ColumnResizingFlag && !m_ColumnMovingFlag && e.Button == MouseButtons.Left && m_ColumnMovingColumn != null)
            {
                var mci = FindControlItem(e.X, e.Y);

                if (mci.ItemType == MouseControlItemTypes.ColumnHeader)
                {
                    var col = mci.Tag as GanttDataColumn;
                    if (col != null && col.AllowSort && GanttControl != null && AllowSort)
                    {
                        // Without Ctrl the sort is single-column, so every other column's
                        // direction is cleared first. With Ctrl the other columns keep their
                        // directions, which gives a multi-column sort.
                        var ctrl = (ModifierKeys & Keys.Control) == Keys.Control;

                        if (!ctrl)
                        {
                            Columns.Where(t => t != col).ForEach(t => t.SortDirection = GanttSortDirections.None);
                        }

                        // Without Ctrl the cycle is None, Ascending, Descending, None; with Ctrl
                        // it is None, Ascending, None. For example, a plain click on an Ascending
                        // column makes it Descending, while a Ctrl+click on it takes it out of the
                        // sort. From Descending the column goes back to None whether or not Ctrl
                        // is held.
                        switch (col.SortDirection)
                        {
                            case GanttSortDirections.None:
                                col.SortDirection = GanttSortDirections.Ascending;
                                break;
                            case GanttSortDirections.Ascending:
                                if (ctrl)
                                {
                                    col.SortDirection = GanttSortDirections.None;
                                }
                                else
                                {
                                    col.SortDirection = GanttSortDirections.Descending;
                                }
                                break;
                            case GanttSortDirections.Descending:
                                if (ctrl)
                                {
                                    col.SortDirection = GanttSortDirections.None;
                                }
                                else
                                {
                                    col.SortDirection = GanttSortDirections.None;
                                }
                                break;
                        }
                    }

                    // While a cell is being edited, the edit is committed with EndEdit(true)
                    // instead of calling ApplySort here. This runs for any header click, even when
                    // the sort-permission checks above failed.
                    if (m_IsEditing)
                    {
                        EndEdit(true);
                    }
                    else
                    {
                        ApplySort();
                    }
                }
            }

            ResetDragMoveStates();

            Invalidate();
        }

        /// <summary>
        /// Stores the key of the item at the current row in m_RememberedItemKey so the item can be
        /// found again after rows are reordered. It does nothing when a key is already stored, so
        /// the first remembered item wins until MoveToRememberedRow clears it. A negative RowIndex
        /// is first raised to 0, which changes the current row as a side effect.
        /// </summary>
        public void RememberSelectedRow()
        {
            if (String.IsNullOrEmpty(m_RememberedItemKey))
            {
                if (RowIndex < 0)
                {
                    RowIndex = 0;
                }
                var itm = GanttControl.CurrentView.ItemByRowIndex(RowIndex);
                if (itm != null)
                {
                    m_RememberedItemKey = itm.Key;
                }

            }
        }

        /// <summary>
        /// Looks up the remembered key among the current view's items and makes that item's new row
        /// current, then scrolls the active chart to it. The key is cleared before the result is
        /// used, so a key whose item no longer exists is dropped and the row stays where it is.
        /// </summary>
        public void MoveToRememberedRow()
        {
            if (String.IsNullOrEmpty(m_RememberedItemKey))
            {
                return;
            }

            var item = GanttControl.CurrentView.Items.Where(t => t.Key == m_RememberedItemKey).FirstOrDefault();

            m_RememberedItemKey = "";

            if (item != null)
            {
                RowIndex = item.RowIndex;

                ActiveGantt.Do(gantt => gantt.EnsureRowindexVisible(item.RowIndex));

                Invalidate();
            }
        }

        /// <summary>
        /// Clears the sort direction on every column, then runs ApplySort with no sorted columns.
        /// </summary>
        public virtual void ResetSort()
        {
            Columns.ForEach(t => t.SortDirection = GanttSortDirections.None);
            ApplySort();
        }

        /// <summary>
        /// Skipped when sorting is off, when there is no GanttControl, or while the model is
        /// loading or closing. Item layout is suspended and then resumed with true. Because that
        /// can put a different item at RowIndex, the current item is remembered by key before and
        /// made current again after.
        /// </summary>
        public virtual void ApplySort()
        {
            if (m_AllowSort && GanttControl != null && !GanttControl.Model.IsLoadingOrClosing())
            {
                RememberSelectedRow();

                GanttControl.SuspendItemLayout(false);
                GanttControl.ResumeItemLayout(true);

                MoveToRememberedRow();
            }
        }

        /// <summary>
        /// Returns all column resize, move and drag fields to idle and empties the drag image list.
        /// AllowDrop is set back to the value saved in m_LastAllowDrop.
        /// </summary>
        protected void ResetDragMoveStates()
        {
            m_ColumnResizingFlag = false;
            m_ColumnMovingFlag = false;
            m_ColumnResizingColumn = null;
            m_ColumnMovingColumn = null;
            m_LastDragHoverColumn = null;
            if (m_ImageListDrag != null)
            {
                m_ImageListDrag.Images.Clear();
            }
            m_IsDragging = false;
            AllowDrop = m_LastAllowDrop;
        }

        /// <summary>
        /// Ctrl+wheel scrolls the grid horizontally, while a plain wheel moves the current row
        /// rather than just scrolling. Nothing happens while printing or editing.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (GanttControl.IsPrinting)
            {
                return;
            }

            base.OnMouseWheel(e);

            if (m_IsEditing)
            {
                return;
            }

            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (e.Delta > 0)
                {
                    ScrollRight();
                }
                else
                {
                    ScrollLeft();
                }
            }
            else
            {
                // Each 120-unit wheel notch moves one row, upward for positive deltas, and integer
                // division drops partial notches. For example, Delta 240 gives -2 rows, Delta -120
                // gives +1, and Delta 60 gives 0 and no move. The result is clamped to
                // 0..MaxRowIndex.
                var delta = -(e.Delta / 120);
                var lastRowIndex = RowIndex;
                var newRowIndex = RowIndex + delta;
                if (newRowIndex > GanttControl.MaxRowIndex)
                {
                    newRowIndex = GanttControl.MaxRowIndex;
                }

                if (newRowIndex < 0)
                {
                    newRowIndex = 0;
                }

                // The selection is cleared and StartSelectionTimer is started instead of selecting
                // the new row's item directly. m_LastSeekedRow is set so that SeekRow treats this
                // row as already reached and does not repeat its work.
                if (newRowIndex != lastRowIndex)
                {
                    ActiveGantt.Do(gantt => gantt.EnsureRowindexVisible(newRowIndex));

                    GanttControl.CurrentView.SelectNone(true);
                    Invalidate();
                    RowIndex = newRowIndex;
                    InvalidateGantt();
                    StartSelectionTimer();
                    m_LastSeekedRow = RowIndex;
                }
            }
        }

        /// <summary>
        /// Shows the drag image at the pointer, converted from screen to client coordinates, and
        /// marks a drag as in progress.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            Point pt = PointToClient(new Point(drgevent.X, drgevent.Y));
            DragHelper.ImageList_DragEnter(Handle, pt.X, pt.Y);

            m_IsDragging = true;
        }

        /// <summary>
        /// Hides the drag image and repaints to remove any drop marker drawn by OnDragOver.
        /// </summary>
        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);

            DragHelper.ImageList_DragLeave(Handle);

            m_IsDragging = false;

            Invalidate();
        }

        /// <summary>
        /// Runs repeatedly during a column drag. It auto-scrolls near the edges, refuses drops
        /// above the header row, and draws a red insertion marker at the left edge of the column
        /// under the pointer.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            Point pt = PointToClient(new Point(drgevent.X, drgevent.Y));

            // Auto-scroll needs a control wider than 12 pixels. The left zone spans
            // RowHeaderWidth, or at least 4 pixels, and the right zone covers the last few pixels.
            // Holding the pointer in a zone scrolls one SmallChange per DragOver event.
            if (ClientRectangle.Width > 12)
            {
                if (pt.X <= Math.Max(4, RowHeaderWidth))
                {
                    this.ScrollLeft();
                }
                else if (pt.X + 1 >= ClientRectangle.Right - 4)
                {
                    ScrollRight();
                }
            }

            DragHelper.ImageList_DragMove(pt.X - this.Left, pt.Y - this.Top);

            // Points more than m_HeaderHeight plus one pixel above BarAreaTop allow no drop, and
            // the drag image is hidden there.
            if (pt.Y < GanttControl.BarAreaTop - 1 - m_HeaderHeight)
            {
                drgevent.Effect = DragDropEffects.None;
                DragHelper.ImageList_DragShowNolock(false);
                Invalidate();

                return;
            }

            drgevent.Effect = DragDropEffects.Move;
            DragHelper.ImageList_DragShowNolock(true);

            // When the hovered column changes, the drag image is hidden while the grid repaints
            // synchronously (Invalidate plus Update) to erase the previous marker, then shown
            // again. This way the paint does not mix with the image.
            GanttDataColumn sortedColumn = ColumnFromPoint(pt.X);
            if (sortedColumn != m_LastDragHoverColumn)
            {
                DragHelper.ImageList_DragShowNolock(false);
                Invalidate();
                this.Update();
                DragHelper.ImageList_DragShowNolock(true);
            }

            // The marker is drawn straight onto the control with CreateGraphics, outside OnPaint,
            // so it lasts only until the next repaint. It is a vertical line down the header's
            // left edge plus a downward triangle 8 pixels wide whose tip touches the header top.
            if (sortedColumn != null)
            {
                using (Graphics gfx = CreateGraphics())
                {
                    using (Pen pen = new Pen(Color.Red, 1.5f))
                    {
                        gfx.DrawLine(pen, sortedColumn.ColumnHeaderBounds.Left, sortedColumn.ColumnHeaderBounds.Top, sortedColumn.ColumnHeaderBounds.Left, sortedColumn.ColumnHeaderBounds.Bottom - 1);
                        List<Point> points = new List<Point>();
                        points.Add(new Point(sortedColumn.ColumnHeaderBounds.Left - 4, sortedColumn.ColumnHeaderBounds.Top - 4));
                        points.Add(new Point(sortedColumn.ColumnHeaderBounds.Left + 4, sortedColumn.ColumnHeaderBounds.Top - 4));
                        points.Add(new Point(sortedColumn.ColumnHeaderBounds.Left, sortedColumn.ColumnHeaderBounds.Top));
                        gfx.FillPolygon(Brushes.Red, points.ToArray());
                    }
                }
            }

            m_LastDragHoverColumn = sortedColumn;
        }

        /// <summary>
        /// Finishes a column drag by moving m_ColumnMovingColumn to just before the column last
        /// hovered. A drop with no hovered column, with no moving column, or onto the dragged
        /// column itself only repaints, and the drag state is not reset in that path.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            DragHelper.ImageList_DragLeave(Handle);

            if (m_LastDragHoverColumn == null || m_ColumnMovingColumn == null || m_LastDragHoverColumn == m_ColumnMovingColumn)
            {
                Invalidate();

                return;
            }

            // The dragged column is taken out of the position-ordered list and reinserted at the
            // hovered column's index, then every column is renumbered 0..n-1. For example,
            // [A,B,C,D] with D dropped on B gives [A,D,B,C]. A dropped on C gives [B,A,C,D],
            // because removing A shifts C to index 1.
            List<GanttDataColumn> sortedCols = new List<GanttDataColumn>(Columns.SortedColumns);
            sortedCols.Remove(m_ColumnMovingColumn);
            sortedCols.Insert(sortedCols.IndexOf(m_LastDragHoverColumn), m_ColumnMovingColumn);

            for (int j = 0; j < sortedCols.Count; j++)
            {
                sortedCols[j].Position = j;
            }
            sortedCols.Clear();

            ResetDragMoveStates();

            Invalidate();
        }

        /// <summary>
        /// Resolves the row index to its item and selects that item alone, with the previous
        /// selection cleared.
        /// </summary>
        public virtual void SelectItem(int RowIndex)
        {
            this.SelectItem(GanttControl.ItemByRowIndex(RowIndex));
        }

        /// <summary>
        /// With ResetSelection false, the item is added to the existing selection. The call is
        /// ignored while printing.
        /// </summary>
        public virtual void SelectItem(GanttItem itm, bool ResetSelection = true)
        {
            if (GanttControl.IsPrinting)
            {
                return;
            }

            if (ResetSelection)
            {
                GanttControl.SelectNone(true);
            }
            GanttControl.SelectItem(itm, true);
        }

        /// <summary>
        /// Escape cancels the in-place edit and Return commits it. Marking the key handled stops
        /// further processing of that key.
        /// </summary>
        private void EditControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    EndEdit(false);
                    e.Handled = true;
                    break;
                case Keys.Return:
                    EndEdit(true);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Refreshes the edit menu after each key release or mouse click in the editor, since
        /// either can change the editor's text or selection.
        /// </summary>
        private void EditControl_KeyUp(object sender, KeyEventArgs e)
        {
            OnUpdateEditMenu();
        }

        private void EditControl_MouseUp(object sender, MouseEventArgs e)
        {
            OnUpdateEditMenu();
        }

        /// <summary>
        /// Maps command shortcuts to GanttControl actions after the base handlers have run, and
        /// leaves alone any key they already handled. Navigation keys that ProcessCmdKey reports as
        /// processed never reach this method.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (GanttControl == null || GanttControl.IsPrinting)
            {
                return;
            }

            base.OnKeyDown(e);

            if (e.Handled)
            {
                return;
            }

            switch (e.KeyCode)
            {
                // Shift+Delete and Ctrl+Delete cut, and plain Delete deletes. Further down,
                // Ctrl+Insert and Shift+Insert are alternate copy and paste keys.
                case Keys.Delete:
                    if (GanttControl != null)
                    {
                        if ((e.Shift || e.Control))
                        {
                            Cut();
                        }
                        else
                        {
                            Delete();
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.X:
                    if (e.Control && GanttControl != null)
                    {
                        Cut();
                        e.Handled = true;
                    }
                    break;
                case Keys.A:
                    if (e.Control && GanttControl != null)
                    {
                        GanttControl.SelectAll();
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    if (e.Control && GanttControl != null)
                    {
                        Copy();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control && GanttControl != null)
                    {
                        Paste();
                        e.Handled = true;
                    }
                    break;
                case Keys.Insert:
                    if (e.Control)
                    {
                        if (GanttControl != null)
                        {
                            Copy();
                            e.Handled = true;
                        }
                    }
                    else if (e.Shift && GanttControl != null)
                    {
                        Paste();
                        e.Handled = true;
                    }
                    break;
                case Keys.Z:
                    if (e.Control && GanttControl != null)
                    {
                        Undo();
                        e.Handled = true;
                    }
                    break;
                case Keys.Y:
                    if (e.Control && GanttControl != null)
                    {
                        Redo();
                        e.Handled = true;
                    }
                    break;
                // Ctrl+T and Ctrl+R switch between the task view and the resource view, but only
                // in Gantt diagrams that allow view-mode changes.
                case Keys.T:
                    if (e.Control && GanttControl != null && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt && GanttControl.AllowChangeViewMode)
                    {
                        GanttControl.ViewMode = GanttControl.ViewModes.Tasks;
                        e.Handled = true;
                    }
                    break;
                case Keys.R:
                    if (e.Control && GanttControl != null && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt && GanttControl.AllowChangeViewMode)
                    {
                        GanttControl.ViewMode = GanttControl.ViewModes.Resources;
                        e.Handled = true;
                    }
                    break;
                // Ctrl+M zooms to fit and Alt+M centres on now. M with neither modifier is not
                // handled.
                case Keys.M:
                    if (GanttControl != null)
                    {
                        if (e.Control)
                        {
                            GanttControl.ZoomToFit();
                            e.Handled = true;
                        }
                        else if (e.Alt)
                        {
                            GanttControl.CenterNow();
                            e.Handled = true;
                        }
                    }
                    break;
                case Keys.OemMinus:
                    if (e.Control && GanttControl != null)
                    {
                        GanttControl.CollapseAll();
                        e.Handled = true;
                    }
                    break;
                case Keys.Oemplus:
                    if (e.Control && GanttControl != null)
                    {
                        GanttControl.ExpandAll();
                        e.Handled = true;
                    }
                    break;
                // The search shortcuts are ignored while editing. Plain F3 repeats the last search
                // when CanSearchMore is true; otherwise it opens the search dialog.
                case Keys.F:
                    if ((e.Control && !m_IsEditing) && GanttControl != null && GanttControl.CanSearch)
                    {
                        GanttControl.ShowSearchDialog();
                        e.Handled = true;
                    }
                    break;
                case Keys.F3:
                    if (!e.Control && !e.Alt && !e.Shift && !m_IsEditing && GanttControl != null)
                    {
                        if (!GanttControl.CanSearchMore)
                        {
                            GanttControl.ShowSearchDialog();
                        }
                        else
                        {
                            GanttControl.Search();
                        }
                        e.Handled = true;
                    }
                    break;
                // Plain F5 runs AutoMoveItems under a wait cursor, unless item layout is
                // suspended.
                case Keys.F5:
                    if (!e.Control && !e.Alt && !e.Shift && !GanttControl.IsItemLayoutSuspended)
                    {
                        Helpers.CursorWait();
                        GanttControl.AutoMoveItems();
                        Helpers.CursorDefault();
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles navigation keys before normal key dispatch and returns true for each key it
        /// consumes. It returns false at once while editing, when printing or when there is no
        /// GanttControl, so those keys keep their normal handling. Four locals drive the shared
        /// tail: processed, ignoreMouseMove (scroll the row into view), invalidate (row changed, so
        /// update the selection) and invalidateColumn (column changed).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (m_IsEditing || GanttControl == null || GanttControl.IsPrinting)
            {
                return false;
            }

            var processed = false;
            var ignoreMouseMove = true;
            var invalidate = false;
            var invalidateColumn = false;
            var lastRowIndex = RowIndex;

            switch (keyData)
            {
                // Down stops at MaxRowIndex. It also raises a negative ColumnIndex to 0 so cell
                // mode has a valid column.
                case Keys.Down:
                case Keys.Down | Keys.Shift:
                    if (RowIndex < GanttControl.MaxRowIndex)
                        RowIndex++;
                    if (ColumnIndex < 0)
                        ColumnIndex = 0;
                    invalidate = true;
                    processed = true;
                    break;
                case Keys.Up:
                case Keys.Up | Keys.Shift:
                    if (RowIndex > 0)
                        RowIndex--;
                    invalidate = true;
                    processed = true;
                    break;
                case Keys.PageUp:
                case Keys.PageDown:
                    {
                        // A page is the number of whole rows below BarAreaTop, less one. For
                        // example, height 500, BarAreaTop 60 and RowHeight 20 give 440/20 - 1 =
                        // 21. PageDown from row 10 with MaxRowIndex 25 lands on 25, and PageUp
                        // from row 10 lands on 0.
                        var pageSize = (GanttControl.Bounds.Height - GanttControl.BarAreaTop)/GanttControl.GanttSettings.RowHeight;
                        pageSize--;
                        var newIndex = 0;
                        if (keyData == Keys.PageDown)
                        {
                            newIndex = RowIndex + pageSize >= GanttControl.MaxRowIndex ? GanttControl.MaxRowIndex : RowIndex + pageSize;
                        }
                        else
                        {
                            newIndex = RowIndex - pageSize >= 0 ? RowIndex - pageSize : 0;
                        }

                        RowIndex = newIndex;
                        invalidate = true;
                        processed = true;
                    }
                    break;
                // Home and End move to the first and last visible column. With Ctrl they move to
                // the first and last row instead.
                case Keys.Home:
                    ColumnIndex = 0;
                    invalidateColumn = true;
                    processed = true;
                    break;
                case Keys.Home | Keys.Control:
                    RowIndex = 0;
                    invalidate = true;
                    processed = true;
                    break;
                case Keys.End:
                    ColumnIndex = Columns.SortedVisibleColumns.Count() - 1;
                    invalidateColumn = true;
                    processed = true;
                    break;
                case Keys.End | Keys.Control:
                    RowIndex = GanttControl.MaxRowIndex;
                    invalidate = true;
                    processed = true;
                    break;
                // Ctrl+Return opens the item editor but leaves processed false, so the key still
                // goes on to base.ProcessCmdKey.
                case Keys.Return | Keys.Control:
                    var item2 = GanttControl.ItemByRowIndex(RowIndex);
                    if (item2 != null)
                    {
                        GanttControl.EditItem(item2);
                    }
                    break;
                // Space, and Return in row mode, toggle expand/collapse for an expandable item
                // that can collapse; otherwise the key is not consumed. In cell mode, Return
                // starts an in-place edit and is consumed only if BeginEdit succeeds.
                case Keys.Space:
                    var item3 = GanttControl.ItemByRowIndex(RowIndex);
                    if (item3 != null && item3 is IExpandableItem && (item3 as IExpandableItem).CanCollapse)
                    {
                        ToggleCollapse((IExpandableItem)item3);
                        processed = true;
                    }
                    break;
                case Keys.Return:
                    if (m_SelectionMode == GanttDataGridSelectionModes.Row)
                    {
                        var item = GanttControl.ItemByRowIndex(RowIndex);
                        if (item != null && item is IExpandableItem && (item as IExpandableItem).CanCollapse)
                        {
                            ToggleCollapse((IExpandableItem)item);
                            processed = true;
                        }
                    }
                    else
                    {
                        if (BeginEdit())
                        {
                            processed = true;
                        }
                    }
                    break;
                // Ctrl+Right calls ShiftLeftDay, and plain Right calls ShiftLeft in row mode; the
                // Left keys mirror this with the Right methods. These paths clear ignoreMouseMove,
                // so the current row is not scrolled into view. In cell mode, Right and Left move
                // between cells instead.
                case Keys.Right | Keys.Control:
                    GanttControl.ShiftLeftDay();
                    processed = true;
                    ignoreMouseMove = false;
                    break;
                case Keys.Right:
                    if (m_SelectionMode == GanttDataGridSelectionModes.Row)
                    {
                        GanttControl.ShiftLeft();
                        ignoreMouseMove = false;
                    }
                    else
                    {
                        SelectNextCell();
                        invalidate = true;
                        invalidateColumn = true;
                        ignoreMouseMove = true;
                    }
                    processed = true;
                    break;
                case Keys.Left | Keys.Control:
                    GanttControl.ShiftRightDay();
                    processed = true;
                    ignoreMouseMove = false;
                    break;
                case Keys.Left:
                    if (m_SelectionMode == GanttDataGridSelectionModes.Row)
                    {
                        GanttControl.ShiftRight();
                        ignoreMouseMove = false;
                    }
                    else
                    {
                        SelectPreviousCell();
                        invalidate = true;
                        invalidateColumn = true;
                        ignoreMouseMove = true;
                    }
                    processed = true;
                    break;
            }

            // The shared tail scrolls the current column and row into view, then updates selection
            // and painting.
            if (processed)
            {
                if (invalidateColumn && m_SelectionMode == GanttDataGridSelectionModes.Cell)
                {
                    EnsureColumnVisible(ColumnFromColumnIndex(ColumnIndex));
                }

                if (ignoreMouseMove)
                {
                    ActiveGantt.Do (gantt => gantt.EnsureRowindexVisible (RowIndex));
                }

                if (invalidate)
                {
                    // With Shift held, the item at the new row is added to the selection. Without
                    // Shift, the selection is cleared and only the old and new rows are repainted
                    // immediately. StartSelectionTimer is then started instead of selecting the
                    // item here.
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        GanttControl.SelectItem(GanttControl.ItemByRowIndex(RowIndex), true);
                        Invalidate();
                    }
                    else
                    {
                        GanttControl.SelectNone(true);

                        if (RowIndex >= 0)
                        {
                            InvalidateCurrentRow();
                            InvalidateRow(lastRowIndex);
                            Update();
                        }

                        StartSelectionTimer();
                    }
                }
                else if (invalidateColumn)
                {
                    Invalidate();
                }

                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Brings the control in line with RowIndex. It clamps RowIndex to 0..MaxRowIndex and, in
        /// cell mode, scrolls the current column into view. When the row differs from
        /// m_LastSeekedRow, it selects that row's item and scrolls the chart to it; an unchanged
        /// row only repaints.
        /// </summary>
        protected void SeekRow()
        {
            if (RowIndex > GanttControl.MaxRowIndex)
            {
                RowIndex = GanttControl.MaxRowIndex;
            }
            if (RowIndex < 0)
            {
                RowIndex = 0;
            }

            if (m_SelectionMode == GanttDataGridSelectionModes.Cell)
            {
                EnsureColumnVisible(ColumnFromColumnIndex(ColumnIndex));
            }

            var rowMoved = (RowIndex != m_LastSeekedRow);
            if (rowMoved)
            {
                // Item layout is suspended around the selection changes and resumed with false.
                // Shift adds the item to the selection. Otherwise both the row-index selection and
                // the item selection are cleared, so the item ends up selected alone.
                GanttControl.SuspendItemLayout(false);
                var itm = GanttControl.ItemByRowIndex(RowIndex);
                var shiftDown = ((ModifierKeys & Keys.Shift) == Keys.Shift);
                if (shiftDown)
                {
                    GanttControl.SelectItem(itm, true);
                }
                else
                {
                    GanttControl.CurrentView.ClearSelectedRowIndices();
                }

                // Gantt diagrams scroll to the item itself. Other diagram types, or a row without
                // an item, scroll by row index.
                if (itm != null && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
                {
                    ActiveGantt.Do(gantt => gantt.EnsureItemVisible(itm));
                }
                else
                {
                    ActiveGantt.Do(gantt => gantt.EnsureRowindexVisible(RowIndex));
                }

                if (!shiftDown)
                {
                    GanttControl.SelectNone(true);
                }
                GanttControl.SelectItem(itm, true);
                GanttControl.ResumeItemLayout(false);
                Invalidate();
                InvalidateGantt();
                m_LastSeekedRow = RowIndex;
            }
            else
            {
                Invalidate();
            }
        }

        /// <summary>
        /// In cell mode, moves one cell right and wraps to column 0 of the next row. On the last
        /// row, the column stops at m_MaxColumnIndex. For example, with m_MaxColumnIndex 3, column
        /// 3 of row 5 becomes column 0 of row 6.
        /// </summary>
        public virtual void SelectNextCell()
        {
            if (m_SelectionMode != GanttDataGridSelectionModes.Cell)
            {
                return;
            }

            ColumnIndex++;
            if (ColumnIndex > m_MaxColumnIndex)
            {
                if (RowIndex < GanttControl.MaxRowIndex)
                {
                    ColumnIndex = 0;
                    RowIndex++;
                }
            }

            if (ColumnIndex > m_MaxColumnIndex)
            {
                ColumnIndex = m_MaxColumnIndex;
            }

            // A column keyed "Icons" is skipped by stepping again. The skip does not happen when
            // that column is the last one or the only one, which also ends the recursion.
            var col = ColumnFromColumnIndex(ColumnIndex);
            if (col != null && col.Key == "Icons" && Columns.Count > 1 && ColumnIndex != m_MaxColumnIndex)
            {
                SelectNextCell();
            }
        }

        /// <summary>
        /// Works like SelectNextCell in reverse. It moves left and wraps to m_MaxColumnIndex of the
        /// previous row, stopping at column 0 of row 0. An "Icons" column is skipped unless it is
        /// column 0.
        /// </summary>
        public virtual void SelectPreviousCell()
        {
            if (m_SelectionMode != GanttDataGridSelectionModes.Cell)
            {
                return;
            }

            ColumnIndex--;
            if (ColumnIndex < 0)
            {
                if (RowIndex > 0)
                {
                    ColumnIndex = m_MaxColumnIndex;
                    RowIndex--;
                }
            }

            if (ColumnIndex < 0)
            {
                ColumnIndex = 0;
            }

            var col = ColumnFromColumnIndex(ColumnIndex);
            if (col != null && col.Key == "Icons" && Columns.Count > 1 && ColumnIndex != 0)
            {
                SelectPreviousCell();
            }
        }

        /// <summary>
        /// Returns a client point one pixel inside the top-left corner of the current cell, or
        /// Point.Empty when ColumnIndex is outside the visible columns. X comes from the column
        /// header. Y comes from the row's RowTop when rows vary in height, and stays 0 if the row
        /// has no info; otherwise it is RowIndex times RowHeight. For example, row 3 with RowHeight
        /// 20 and VerticalOffset 40 gives Y = 101.
        /// </summary>
        protected virtual Point CurrentPoint()
        {
            var pt = Point.Empty;

            List<GanttDataColumn> sortedCols = Columns.SortedVisibleColumns.ToList();
            if (ColumnIndex >= 0 && ColumnIndex < sortedCols.Count)
            {
                pt.X = sortedCols[ColumnIndex].ColumnHeaderBounds.X + 1;
                if (GanttControl.HasVariableHeightRows)
                {
                    var rwInfo = GanttControl.CurrentView.RowInfoByRowIndex(RowIndex);
                    if (rwInfo != RowInfo.Empty)
                    {
                        pt.Y = rwInfo.RowTop + GanttControl.VerticalOffset + 1;
                    }
                }
                else
                {
                    var minTop = GanttControl.BarAreaTop;
                    var minY = GanttControl.ScrollOffsetY;
                    pt.Y = RowIndex * GanttControl.GanttSettings.RowHeight + GanttControl.VerticalOffset + 1;
                }
            }

            return pt;
        }

        /// <summary>
        /// Adjusts ScrollOffsetX so the column is neither hidden under the row header nor past the
        /// right edge. For example, Left 30 with RowHeaderWidth 50 raises the offset by 20. With
        /// client width 400, Left 350 and Width 100, the offset drops by 50 plus a 4-pixel margin.
        /// </summary>
        public virtual void EnsureColumnVisible(GanttDataColumn column)
        {
            if (column != null)
            {
                if (column.Left - RowHeaderWidth > 0 || (column.Left + column.Width) < ClientRectangle.Width)
                {
                    if (column.Left - RowHeaderWidth < 0)
                    {
                        ScrollOffsetX -= (column.Left - RowHeaderWidth);
                    }
                    else if ((column.Left + column.Width) > ClientRectangle.Width)
                    {
                        ScrollOffsetX = ClientRectangle.Width - (column.Left + column.Width) + ScrollOffsetX - 4;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the horizontal bar one SmallChange left, not below Minimum, and only when the bar
        /// is shown.
        /// </summary>
        public virtual void ScrollLeft()
        {
            if (hScrollBar.Visible)
            {
                hScrollBar.Value = Math.Max(hScrollBar.Minimum, hScrollBar.Value - hScrollBar.SmallChange);
            }
        }

        /// <summary>
        /// Moves one SmallChange right, capped at Maximum - LargeChange, which is the highest value
        /// a user can reach on a WinForms scroll bar. For example, Maximum 100, LargeChange 20,
        /// Value 75 and SmallChange 10 give 80, not 85.
        /// </summary>
        public virtual void ScrollRight()
        {
            if (hScrollBar.Visible)
            {
                hScrollBar.Value = Math.Max(hScrollBar.Minimum, Math.Min(hScrollBar.Maximum - hScrollBar.LargeChange, hScrollBar.Value + hScrollBar.SmallChange));
            }
        }

        //' <summary>
        //' Fit the Tree Column to width to fit all the texts in it.
        //' </summary>
        //' <remarks>
        //' BestFitTreeColumn will change the width of the tree column to suit the minimum size to display all the texts in it.
        //' </remarks>
        public void BestFitTreeColumn()
        {
            // Word wrap is allowed when measuring the tree column. With no tree column, nothing
            // changes.
            GanttDataColumn col = Columns.TreeColumn;

            if (col != null)
            {
                BestFitColumn(col, true);
            }
        }

        //' <summary>
        //' Fit the Wbs Column to width to fit all the texts in it.
        //' </summary>
        //' <remarks>
        //' BestFitWbsColumn will change the width of the Wbs column to suit the minimum size to display all the texts in it, without word wrap.
        //' </remarks>
        public void BestFitWbsColumn()
        {
            // With no column keyed Wbs, widths are left unchanged.
            GanttDataColumn col = Columns.FindItemByKey("Wbs");

            if (col != null)
            {
                BestFitColumn(col, false);
            }
        }

        //' <summary>
        //' Fit the Column to width to fit all the texts in it.
        //' </summary>
        //' <remarks>
        //' BestFitColumn will change the width of the column to suit the minimum size to display all the texts in it.
        //' </remarks>
        public virtual void BestFitColumn(GanttDataColumn col, bool allowWordWrap = true)
        {
            // The widest text across all items in the current view decides the width. The wrapping
            // case uses the generic default format, and the other case uses DisplayFormatControl
            // with NoWrap.
            StringFormat sf;
            var width = 0;

            if (allowWordWrap)
            {
                sf = StringFormat.GenericDefault;
            }
            else
            {
                sf = new StringFormat(StringFormatFlags.DisplayFormatControl | StringFormatFlags.NoWrap);
            }
            var Indent = 0;

            // Only in the tree column, items with an image key reserve the image-list image width
            // plus 2 pixels.
            var iconWidth = 0;
            if (col.IsTreeColumn && GanttControl != null)
            {
                iconWidth = GanttControl.Controller.SettingsController.GanttItemImages.ImageSize.Width + 2;
            }

            // Text is measured in a bold version of the grid font, so the width also fits bold
            // text.
            using (var FontBold = new Font(Font.FontFamily, Font.Size, FontStyle.Bold))
            {
                using (var gfx = CreateGraphics())
                {
                    GanttControl.CurrentView.Items.ForEach(itm =>
                    {
                        var strVal = GetItemPropertyString(itm, col.Key, col.DisplayFormatString);
                        if (!String.IsNullOrEmpty(strVal))
                        {
                            var rowIndex = itm.RowIndex;
                            var maybeIcon = !itm.ImageKey.IsNullOrEmpty() ? iconWidth : 0;
                            // An expandable group or resource item with visible children is
                            // indented GroupLevel*m_GroupIndent + icon + 16. Without visible
                            // children it gets one level less plus m_TaskIndent. A task gets its
                            // level's indent plus m_TaskIndent, or just the icon at level 0. For
                            // example, a level-2 group with m_GroupIndent 16, an 18-pixel icon and
                            // visible children is indented 66 pixels.
                            if (col.IsTreeColumn)
                            {
                                switch (itm.ItemType)
                                {
                                    case GanttItemType.GroupItem:
                                    case GanttItemType.ResourceItem:
                                        if (((IExpandableItem)itm).ChildCountVisible > 0)
                                        {
                                            Indent = (itm.GroupLevel*m_GroupIndent) + maybeIcon + 16;
                                        }
                                        else
                                        {
                                            Indent = ((itm.GroupLevel - 1) * m_GroupIndent) + maybeIcon + m_TaskIndent;
                                        }
                                        break;
                                    case GanttItemType.TaskItem:
                                        if (itm.GroupLevel > 0)
                                        {
                                            Indent = (itm.GroupLevel * m_GroupIndent) + maybeIcon + m_TaskIndent;
                                        }
                                        else
                                        {
                                            Indent = maybeIcon;
                                        }
                                        break;
                                }
                            }
                            // The layout box is unbounded in width and one row high. Each item
                            // counts as at least the column's DesiredWidth.
                            var tmpSize = new SizeF(Int32.MaxValue, itm.RowInfo(GanttControl.CurrentView).RowHeight);
                            var treeWidth = Math.Max(col.DesiredWidth, Indent + (int)gfx.MeasureString(strVal, FontBold, tmpSize, sf).Width);

                            width = Math.Max(treeWidth, width);
                        }
                    });
                }
            }

            // A measured width of 16 or less is ignored, for example when no item has text.
            // Otherwise 8 pixels of padding are added, with MinWidth as the floor.
            if (width > 16)
            {
                col.Width = Math.Max(col.MinWidth, width + 8);
            }
        }

        /// <summary>
        /// A left double-click on a header border best-fits that column. Elsewhere it raises
        /// ItemDoubleClick for the item under the pointer, if there is one. The position comes from
        /// MouseX/MouseY and the button from MouseButton, because EventArgs carries neither.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (GanttControl.IsPrinting)
            {
                return;
            }

            base.OnDoubleClick(e);

            if (MouseButton != MouseButtons.Left)
            {
                return;
            }

            MouseControlItem mci = FindControlItem(MouseX, MouseY);
            if (mci.ItemType == MouseControlItemTypes.ColumnHeaderBorder)
            {
                var columnItem = (GanttDataColumn)mci.Tag;
                BestFitColumn(columnItem);
                Invalidate();
            }
            else if (ItemDoubleClick != null)
            {
                var itm = FindItem(MouseX, MouseY);
                if (itm != null)
                {
                    ItemDoubleClick(this, new GanttItemEventArgs(itm));
                }
            }
        }

        /// <summary>
        /// Cancels any edit first. Then, in Gantt diagrams, it hides the StartTime and EndTime
        /// columns at Day granularity and shows them at any other granularity, skipping either
        /// column if it is absent.
        /// </summary>
        protected virtual void OnGranularityChanged()
        {
            EndEdit(false);

            if (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                var visible = GanttControl.Model.Granularity != Granularities.Day;

                var col = GanttControl.Controller.GanttViewModel.DataColumns.FindItemByKey("StartTime");
                if (col != null)
                {
                    col.Visible = visible;
                }
                col = GanttControl.Controller.GanttViewModel.DataColumns.FindItemByKey("EndTime");
                if (col != null)
                {
                    col.Visible = visible;
                }
            }

            Invalidate();
        }

        /// <summary>
        /// Returns the full content width: m_MaxColumnWidth plus the row header width.
        /// </summary>
        public int TotalWidth()
        {
            return this.m_MaxColumnWidth + this.RowHeaderWidth;
        }

        /// <summary>
        /// Returns the full content height, which is the bottom of the current view's last row.
        /// </summary>
        public int TotalHeight()
        {
            return this.GanttControl.Controller.CurrentView.LastRowBottom;
        }
    }
}
