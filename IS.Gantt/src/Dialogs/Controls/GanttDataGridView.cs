/*
 * Extends the WinForms DataGridView with a hatched, theme-coloured background and a custom
 * read-only look, where the focus rectangle spans the whole current row. Colours come from
 * Globals: UpdateStyle applies them on layout, scaling, enable changes and GuiStyle changes, and
 * the focus handlers swap the selection colour. Editable grids switch between whole-row selection,
 * after a row-header click, and cell editing, after a cell click or Right arrow. Current-cell
 * moves are tracked through SetCurrentCellAddressCore so OnUserAddedRow can ignore stray new-row
 * commits. In VirtualMode, key, mouse, wheel and scroll input raise before, after and indifferent
 * scroll events, and most base overrides catch and drop exceptions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using IS.Foundation;

namespace IS.Gantt.Dialogs.Controls
{
    public class GanttDataGridView : DataGridView
    {
        /// <summary>
        /// When true, RaiseDataError and OnDataError both return at once, so no DataError event is
        /// raised and the user is not prompted.
        /// </summary>
        [Browsable(false)]
        public bool SuspendErrors { get; set; }

        /// <summary>
        /// Counts failed paint attempts; a successful base paint resets it to zero, and OnPaint
        /// stops asking for repaints once it reaches 23.
        /// </summary>
        private int m_PaintErrrCount;
        /// <summary>
        /// Set while OnPaint's repaint request is running, so a failure during that request does
        /// not queue another one.
        /// </summary>
        private bool m_InvokingRepaintFlag;

        /// <summary>
        /// UpdateStyle overwrites this and the two colour properties below with the Globals values,
        /// so values set here last only until the next style update.
        /// </summary>
        [DefaultValue(HatchStyle.Percent25), Browsable(false)]
        public HatchStyle BackgroundHatchStyle
        {
            get { return m_BackgroundHatchStyle; }
            set { m_BackgroundHatchStyle = value; }
        }

        private HatchStyle m_BackgroundHatchStyle = HatchStyle.Percent25;

        [DefaultValue(typeof(Color), "0x35496A"), Browsable(false)]
        public Color BackgroundHatchColor
        {
            get { return m_BackgroundHatchColor; }
            set { m_BackgroundHatchColor = value; }
        }

        private Color m_BackgroundHatchColor = Color.FromArgb(53, 73, 106);

        [DefaultValue(typeof(Color), "0x293955"), Browsable(false)]
        public Color GridBackgroundHatchOffsetColor
        {
            get { return m_GridBackgroundHatchOffsetColor; }
            set { m_GridBackgroundHatchOffsetColor = value; }
        }

        private Color m_GridBackgroundHatchOffsetColor = Color.FromArgb(41, 57, 85);

        /// <summary>
        /// Sets user painting with optimized double buffering, a fixed 24-pixel row-header column
        /// that cannot be resized, and rows the user cannot resize.
        /// </summary>
        public GanttDataGridView()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            UpdateStyles();
            EnableHeadersVisualStyles = true;
            MultiSelect = true;
            RowHeadersWidth = 24;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            AllowUserToResizeRows = false;
            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            ShowEditingIcon = true;
        }

        /// <summary>
        /// Lets outside code push a data error through the same guarded path as the grid's own
        /// errors; the flag is ignored because OnDataError always passes false to the base.
        /// </summary>
        public void RaiseDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (!IsDisposed && !Disposing && !SuspendErrors)
            {
                OnDataError(displayErrorDialogIfNoHandler, e);
            }
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (!IsDisposed && !Disposing && !SuspendErrors)
            {
                // Passing false stops the base from showing its own error dialog; handlers of the
                // DataError event still run and may set e.Cancel.
                base.OnDataError(false, e);
                if (!e.Cancel)
                {
                    // Only reached when no handler cancelled. The user is asked with the exception
                    // message, and any answer other than No sets e.Cancel to true.
                    e.Cancel = Helpers.QuestionMsgBox(String.Format(Properties.Resources.DgvDataError, e.Exception.Message)) != DialogResult.No;
                }
            }
        }

        protected override void InitLayout()
        {
            // Applies the Globals colours before the base lays the control out, so the first
            // layout already uses them.
            UpdateStyle();
            base.InitLayout();
        }

        /// <summary>
        /// Used when globals.GuiStyle was changed, to update all internals
        /// </summary>
        public void OnGuiStyleChanged()
        {
            // Before the control is created, InitLayout and OnCreateControl apply the style
            // instead. Row heights are forced because existing rows keep the height they were
            // built with.
            if (Created)
            {
                UpdateStyle();
                ForceUpdateRowHeight();
            }
        }

        /// <summary>
        /// Switches between the enabled colours and SystemColors.Control backgrounds in UpdateStyle
        /// before the base raises EnabledChanged.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (Created)
            {
                UpdateStyle();
            }

            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Skipped in the designer so design-time grid settings are not replaced by Globals
        /// colours.
        /// </summary>
        private void SetGridLineColor()
        {
            if (!DesignMode)
            {
                CellBorderStyle = DataGridViewCellBorderStyle.Single;
                GridColor = Globals.GridLinesColor;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetGridLineColor();
        }

        /// <summary>
        /// Focus decides the selection colour: the active highlight while focused, the inactive
        /// highlight after focus leaves, on all three styles so rows and headers match.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            DefaultCellStyle.SelectionBackColor = Globals.GridHighlightColor;
            RowHeadersDefaultCellStyle.SelectionBackColor = Globals.GridHighlightColor;
            RowsDefaultCellStyle.SelectionBackColor = Globals.GridHighlightColor;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            DefaultCellStyle.SelectionBackColor = Globals.GridInactiveHighlightColor;
            RowHeadersDefaultCellStyle.SelectionBackColor = Globals.GridInactiveHighlightColor;
            RowsDefaultCellStyle.SelectionBackColor = Globals.GridInactiveHighlightColor;
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Enabled grids get window backgrounds with alternating row colour and highlight
        /// selection; disabled grids get Control-coloured cells and keep their last selection
        /// colours.
        /// </summary>
        private void UpdateStyle()
        {
            if (!DesignMode)
            {
                if (Enabled)
                {
                    DefaultCellStyle.BackColor = SystemColors.Window;
                    DefaultCellStyle.SelectionBackColor = Globals.GridHighlightColor;
                    DefaultCellStyle.SelectionForeColor = Globals.GridHighlightForeColor;
                    AlternatingRowsDefaultCellStyle.BackColor = Globals.GridAlternatingRowColor;
                }
                else
                {
                    DefaultCellStyle.BackColor = SystemColors.Control;
                    AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Control;
                }

                // A style assigned without Font or ForeColor takes the grid's (as .NET does when reading it).
                foreach (var style in new[] { DefaultCellStyle, ColumnHeadersDefaultCellStyle })
                {
                    style.Font = style.Font ?? Font;
                    style.ForeColor = style.ForeColor.IsEmpty ? SystemColors.ControlText : style.ForeColor;
                }
                BackgroundColor = Globals.GridBackgroundColor;

                // These writes go to the backing fields directly, replacing any values assigned
                // through the hatch properties.
                m_BackgroundHatchColor = Globals.GridBackgroundHatchColor;
                m_GridBackgroundHatchOffsetColor = Globals.GridBackgroundHatchOffsetColor;
                m_BackgroundHatchStyle = Globals.GridBackgroundHatchStyle;
                SetGridLineColor();
            }
        }

        /// <summary>
        /// Existing rows do not take a new RowTemplate height, so the rows are rebuilt. A bound
        /// grid has its DataSource detached and reattached, and a virtual grid has RowCount set to
        /// zero and restored.
        /// </summary>
        private void ForceUpdateRowHeight()
        {
            if (!VirtualMode)
            {
                var ds = DataSource;
                DataSource = null;
                DataSource = ds;
            }
            else
            {
                var c = RowCount;
                RowCount = 0;
                RowCount = c;
            }
        }

        /// <summary>
        /// Row height is 1.55 times the font height, rounded up, and at least 20. A 15-pixel font
        /// gives 23.25, so 24; a 12-pixel font gives 18.6, so 19, raised to 20. Only the template
        /// changes; existing rows need ForceUpdateRowHeight.
        /// </summary>
        private void SetRowHeight()
        {
            if (RowTemplate != null)
            {
                const float minHeightFactor = 1.55f;
                var r = RowTemplate.Height;
                var h = Math.Max(20, (int)Math.Ceiling(Font.GetHeight() * minHeightFactor));

                if (h != r)
                {
                    RowTemplate.Height = h;
                }
            }
        }

        /// <summary>
        /// Row height and colours are recomputed before the base scales the control, and only once
        /// the control exists.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (Created)
            {
                SetRowHeight();
                UpdateStyle();
            }

            base.ScaleControl(factor, specified);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // The base runs first so Font already holds the new value when the row height is
            // computed.
            base.OnFontChanged(e);
            SetRowHeight();
        }

        /// <summary>
        /// If both hatch colours are empty, the plain base background is used. Otherwise the first
        /// pass paints the hatch over Globals.GridBackgroundColor. The second pass paints the same
        /// pattern in the offset colour on a transparent background with the origin one pixel up,
        /// so it lies shifted against the first.
        /// </summary>
        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            if (m_BackgroundHatchColor == Color.Empty && m_GridBackgroundHatchOffsetColor == Color.Empty)
            {
                base.PaintBackground(graphics, clipBounds, gridBounds);
            }
            else
            {
                if (m_BackgroundHatchColor != Color.Empty)
                {
                    using (var brush = new HatchBrush(m_BackgroundHatchStyle, m_BackgroundHatchColor, Globals.GridBackgroundColor))
                    {
                        graphics.FillRectangle(brush, gridBounds);
                    }
                }

                if (m_GridBackgroundHatchOffsetColor != Color.Empty)
                {
                    using (var brush = new HatchBrush(m_BackgroundHatchStyle, m_GridBackgroundHatchOffsetColor, Color.Transparent))
                    {
                        graphics.RenderingOrigin = new Point(0, -1);
                        graphics.FillRectangle(brush, gridBounds);
                        // Resets the origin so later drawing on this Graphics is not shifted.
                        graphics.RenderingOrigin = Point.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the base paint to the lambda in OnPaint, which receives the grid as an argument
        /// and cannot call base.OnPaint itself.
        /// </summary>
        internal void BasePaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A disposing grid is not painted at all.
            if (IsDisposed || Disposing)
                return;

            try
            {
                this.SafeInvoke((grd) =>
                {
                    // Any exception from the base paint is caught here and dropped, and it leaves
                    // the failure counter unchanged.
                    try
                    {
                        grd.BasePaint(e);
                        m_PaintErrrCount = 0;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch
            {
                // Reached only when SafeInvoke itself throws. The grid then asks for a new paint
                // through Invalidate, unless 23 failures have built up or a request is already
                // running.
                m_PaintErrrCount++;

                if (m_PaintErrrCount >= 23 || m_InvokingRepaintFlag)
                    return;

                m_InvokingRepaintFlag = true;

                this.SafeInvoke((grd) =>
                {
                    try
                    {
                        try
                        {
                            grd.Invalidate();
                        }
                        catch (Exception)
                        {
                            // do not repaint again if current invalidate failes =(
                        }
                    }
                    finally
                    {
                        // Cleared in finally so one failed Invalidate does not block every later
                        // repaint request.
                        m_InvokingRepaintFlag = false;
                    }
                });
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The base keys take priority; only a key the base leaves unhandled reaches the
            // Ctrl+End branch.
            if (base.ProcessCmdKey(ref msg, keyData))
            {
                return true;
            }
            // Ctrl+End
            else if (keyData == (Keys.LButton | Keys.RButton | Keys.Space | Keys.Control) && Rows.Count != 0 && ColumnCount > 0 && !IsCurrentCellInEditMode)
            {
                // Keys.End is LButton, RButton and Space combined (1 + 2 + 32 = 35), so this is
                // Ctrl+End. It moves to the last row in the current column and raises the
                // indifferent scroll event, which fires only in VirtualMode.
                MoveToRowIndex(Rows.Count - 1);
                OnVirtualModeIndifferentScroll();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clamps the target into range: with RowCount 10, 15 becomes 9 and -3 becomes 0. The
        /// column is the current cell's, else the first displayed cell's, else the first visible
        /// column; with no visible column (-1) nothing moves.
        /// </summary>
        private void MoveToRowIndexCore(int RowIndex)
        {
            if (IsDisposed || Disposing || RowCount < 1)
                return;
            if (RowIndex >= RowCount)
                RowIndex = RowCount - 1;
            if (RowIndex < 0)
                RowIndex = 0;
            try
            {
                int ColumnIndex = 0;
                if (CurrentCell != null)
                    ColumnIndex = CurrentCell.ColumnIndex;
                else
                    ColumnIndex = FirstDisplayedCell == null ? FirstVisibleCellIndex : FirstDisplayedCell.ColumnIndex;
                if (ColumnIndex < 0)
                    return;

                CurrentCell = Rows[RowIndex].Cells[ColumnIndex];
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands the move to SafeBeginInvoke with the grid as argument; the clamping and column
        /// choice happen in MoveToRowIndexCore.
        /// </summary>
        public void MoveToRowIndex(int RowIndex)
        {
            this.SafeBeginInvoke(grd => grd.MoveToRowIndexCore(RowIndex));
        }

        // The row a move of the current cell goes to, while the move runs.
        private int m_MoveDepth;
        /// <summary>
        /// m_MoveDepth counts nested SetCurrentCellAddressCore calls; m_MoveTargetRow is set only
        /// by the outermost one. Example: a move to row 5 sets the target to 5. A nested pass over
        /// the new-row line at 7 raises the depth to 2, so OnUserAddedRow sees 5 ≠ 7 and returns.
        /// </summary>
        private int m_MoveTargetRow = -1;

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            // Mono also passes over the new-row line after an entry in the row being added, while
            // the move goes to another cell; a row added then is committed empty and collides with
            // the next one. A row is added only when the move goes to the line.
            if (m_MoveDepth > 0 && m_MoveTargetRow != e.Row.Index)
                return;
            // Mono removes the new-row placeholder here while the current cell is on it; moving
            // off the removed row cancels the new row and adds it once more, which leaves an
            // empty row behind. So the placeholder is left first, and the grid then moves onto
            // the added row.
            base.SetCurrentCellAddressCore(-1, -1, true, false, false);
            // The placeholder was left through base.SetCurrentCellAddressCore, not the override,
            // so the move depth, target row and new-row flag reset are not touched by that step.
            base.OnUserAddedRow(e);
        }

        /// <summary>
        /// Private instance field of DataGridView looked up by name once; when the runtime's
        /// DataGridView has no such field this is null and the reset in SetCurrentCellAddressCore
        /// is skipped.
        /// </summary>
        private static readonly System.Reflection.FieldInfo m_NewRowEditing = typeof(DataGridView).GetField("new_row_editing",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress,
              bool validateCurrentCell, bool throughMouseClick)
        {
            // While disposing, the current cell is not changed and false is reported.
            if (Disposing)
                return false;

            if (VirtualMode)
            {
                try
                {
                    // Virtual grids move without validating the current cell and take no part in
                    // move-depth tracking; any failure returns false instead of throwing.
                    base.SetCurrentCellAddressCore(columnIndex, rowIndex,
                        setAnchorCellAddress, false, throughMouseClick);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            // Mono still takes a row added before for the one being added once the new-row line is
            // below it again; entering the line then adds no list item and each entry in it fails
            // ("Object reference not set"). The flag is cleared, so that the line adds its row.
            if (m_NewRowEditing != null && rowIndex >= 0 && rowIndex == NewRowIndex && rowIndex != CurrentCellAddress.Y
                && DataSource != null && Rows[rowIndex].DataBoundItem == null)
                m_NewRowEditing.SetValue(this, false);
            // Post-increment: the target is recorded only when the depth was zero, that is, for
            // the outermost move.
            if (m_MoveDepth++ == 0)
                m_MoveTargetRow = rowIndex;
            try
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex,
                    setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the depth always returns to zero after the
                // outermost move.
                m_MoveDepth--;
            }
        }

        /// <summary>
        /// On an editable grid, a header click switches to whole-row selection with programmatic
        /// editing. If the previous mode was different and the open edit cannot be ended, the cell
        /// mode is restored and the base never sees the click. Otherwise only the clicked row stays
        /// selected.
        /// </summary>
        protected override void OnRowHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (!ReadOnly && e.RowIndex >= 0 && e.RowIndex < RowCount)
            {
                var selMode = SelectionMode;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                EditMode = DataGridViewEditMode.EditProgrammatically;
                if (selMode != DataGridViewSelectionMode.FullRowSelect)
                {
                    if (IsCurrentCellInEditMode && !EndEdit())
                    {
                        // Falls back to RowHeaderSelect, not to the saved mode, and reselects the
                        // cell still being edited.
                        SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                        EditMode = DataGridViewEditMode.EditOnEnter;

                        if (CurrentCell != null)
                            CurrentCell.Selected = true;
                        return;
                    }

                    ClearSelection();
                    Rows[e.RowIndex].Selected = true;
                }
            }
            base.OnRowHeaderMouseClick(e);
        }

        /// <summary>
        /// Clicking a data cell, not a row header (column -1), undoes the header-click mode so
        /// cells can be edited on entry again.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            if (!ReadOnly && e.ColumnIndex >= 0)
            {
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                EditMode = DataGridViewEditMode.EditOnEnter;
                if (CurrentCell != null)
                    CurrentCell.Selected = true;
            }
            base.OnCellClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                // Right arrow after a row-header click returns to cell mode, as a cell click does.
                if (!ReadOnly && e.KeyCode == Keys.Right &&
                    EditMode == DataGridViewEditMode.EditProgrammatically)
                {
                    SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                    EditMode = DataGridViewEditMode.EditOnEnter;
                }
                // Alt+Return is not passed on, so the base and KeyDown handlers never see it; all
                // other keys go to the base, and exceptions from it are dropped.
                if (e.KeyCode != Keys.Return || !e.Alt)
                {
                    base.OnKeyDown(e);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            // Read-only grids select whole rows and let Tab leave the grid (StandardTab); editable
            // grids select through row headers and Tab moves between cells.
            if (ReadOnly)
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            else
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

            StandardTab = ReadOnly;

            base.OnReadOnlyChanged(e);
        }

        /// <summary>
        /// Clears the selection and repaints synchronously, then makes the first row current and
        /// selected. If FirstDisplayedCell is null the exception is caught and nothing is selected.
        /// </summary>
        public void SelectFirstRow()
        {
            try
            {
                if (!IsDisposed && !Disposing)
                {
                    ClearSelection();
                    Refresh();
                    if (RowCount > 0)
                    {
                        CurrentCell = Rows[0].Cells[FirstDisplayedCell.ColumnIndex];
                        Rows[0].Selected = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like SelectFirstRow but selects only the cell, without clearing the selection or
        /// refreshing first.
        /// </summary>
        public void SelectFirstCell()
        {
            try
            {
                if (RowCount > 0)
                {
                    CurrentCell = Rows[0].Cells[FirstDisplayedCell.ColumnIndex];
                    CurrentCell.Selected = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Position in the Columns collection (not DisplayIndex) of the first visible column, or -1
        /// when none is visible or enumeration throws. Columns hidden, hidden, visible gives 2.
        /// </summary>
        public int FirstVisibleCellIndex
        {
            get
            {
                var firstVisibleCellIndex = 0;
                try
                {
                    foreach (DataGridViewColumn col in Columns)
                    {
                        if (col.Visible)
                        {
                            return firstVisibleCellIndex;
                        }
                        firstVisibleCellIndex++;
                    }
                }
                catch (Exception)
                {
                }
                return -1;
            }
        }

        /// <summary>
        /// Row whose custom focus rectangle was drawn last in read-only mode, or -1 when none is
        /// known.
        /// </summary>
        private int m_OldRowIndex = -1;

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            if (IsDisposed || Disposing)
                return;

            base.OnCurrentCellChanged(e);

            // The row-wide focus rectangle exists only in read-only mode, so editable grids need
            // no extra invalidation.
            if (!ReadOnly)
                return;

            try
            {
                // Repaints the previous row so its row-wide focus rectangle from OnRowPostPaint is
                // erased.
                if (m_OldRowIndex != -1)
                    InvalidateRow(m_OldRowIndex);

                m_OldRowIndex = CurrentCellAddress.Y;
            }
            catch
            {
                m_OldRowIndex = -1;
            }
        }

        /// <summary>
        /// In read-only mode the per-cell focus part is removed and the base is skipped, so the
        /// RowPrePaint event is not raised there.
        /// </summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (ReadOnly)
            {
                e.PaintParts &= ~DataGridViewPaintParts.Focus;
            }
            else
            {
                base.OnRowPrePaint(e);
            }
        }

        /// <summary>
        /// Only the current row gets a focus rectangle in read-only mode, and RowPostPaint is not
        /// raised. It starts right of the row headers and spans the visible columns less the scroll
        /// offset plus one. Headers 24 and columns 100 + 150 scrolled by 30 give x 24, width 221.
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (ReadOnly)
            {
                if (CurrentCellAddress.Y == e.RowIndex)
                {
                    int rowHeaderWidth = RowHeadersWidth;
                    if (!RowHeadersVisible)
                    {
                        rowHeaderWidth = 0;
                    }

                    try
                    {
                        // custom focus drawing for readonly version, spanning the whole current row
                        Rectangle focusRect = new Rectangle(rowHeaderWidth, e.RowBounds.Top, Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - HorizontalScrollingOffset + 1, e.RowBounds.Height);

                        e.DrawFocus(focusRect, true);
                    }
                    catch { }
                }
            }
            else
            {
                base.OnRowPostPaint(e);
            }
        }

        /// <summary>
        /// This override and the ones below it through OnCellStateChanged call the base inside a
        /// try and drop any exception, including one thrown by a handler of the matching event.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                base.OnCellPainting(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            try
            {
                base.OnCellEnter(e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Also skips the base, and so the CellLeave event, while the grid is disposing.
        /// </summary>
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            if (IsDisposed || Disposing)
                return;

            try
            {
                base.OnCellLeave(e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Also skips the base, and so the CellEndEdit event, while the grid is disposing.
        /// </summary>
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (IsDisposed || Disposing)
                return;

            try
            {
                base.OnCellEndEdit(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
        {
            try
            {
                base.OnCellMouseMove(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            try
            {
                base.OnCellMouseClick(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            try
            {
                base.OnCellContentClick(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                base.OnCellFormatting(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            try
            {
                base.OnCellMouseEnter(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            try
            {
                base.OnCellMouseLeave(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellStyleChanged(DataGridViewCellEventArgs e)
        {
            try
            {
                base.OnCellStyleChanged(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellStyleContentChanged(DataGridViewCellStyleContentChangedEventArgs e)
        {
            try
            {
                base.OnCellStyleContentChanged(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellBorderStyleChanged(EventArgs e)
        {
            try
            {
                base.OnCellBorderStyleChanged(e);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnCellStateChanged(DataGridViewCellStateChangedEventArgs e)
        {
            try
            {
                base.OnCellStateChanged(e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Nesting depth of SuspendDrawing calls; drawing resumes only when it falls back to zero.
        /// </summary>
        int m_SuspendCounter = 0;

        /// <summary>
        /// Suspend control drawing.
        /// </summary>
        public void SuspendDrawing()
        {
            // Only the first of nested calls sends WM_SETREDRAW with 0 to stop redrawing. Two
            // suspends and one resume leave drawing stopped.
            if (m_SuspendCounter == 0)
                NativeMethods.SendMessage(Handle, NativeMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            m_SuspendCounter++;
        }

        /// <summary>
        /// Resume control drawing.
        /// </summary>
        public void ResumeDrawing(bool Refresh)
        {
            // A resume with no matching suspend does nothing. The last matching one sends
            // WM_SETREDRAW with 1 and repaints when Refresh is true.
            if (m_SuspendCounter > 0)
            {
                m_SuspendCounter--;
                if (m_SuspendCounter == 0)
                {
                    NativeMethods.SendMessage(Handle, NativeMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
                    if (Refresh)
                        this.Refresh();
                }
            }
            else
                m_SuspendCounter = 0;
        }


        /// <summary>
        /// Exceptions during disposal are dropped so closing a dialog does not fail on them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DataSourceChanged and, below, SelectionChanged are not raised while the grid is
        /// disposing.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (IsDisposed || Disposing)
                return;

            base.OnDataSourceChanged(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (IsDisposed || Disposing)
                return;

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Raised only in VirtualMode. Before comes from a grid key or mouse press, After from the
        /// matching key or mouse release, and Indifferent from wheel, scrollbar and Ctrl+End
        /// movement.
        /// </summary>
        public event EventHandler VirtualModeBeforeScroll;
        public event EventHandler VirtualModeAfterScroll;
        public event EventHandler VirtualModeIndifferentScroll;

        public void OnVirtualModeBeforeScroll()
        {
            if (VirtualModeBeforeScroll != null && VirtualMode)
                VirtualModeBeforeScroll(this, EventArgs.Empty);
        }

        public void OnVirtualModeAfterScroll()
        {
            if (VirtualModeAfterScroll != null && VirtualMode)
                VirtualModeAfterScroll(this, EventArgs.Empty);
        }

        public void OnVirtualModeIndifferentScroll()
        {
            if (VirtualModeIndifferentScroll != null && VirtualMode)
                VirtualModeIndifferentScroll(this, EventArgs.Empty);
        }

        /// <summary>
        /// In VirtualMode, subscribers hear of the wheel scroll before the base moves the rows.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {

            if (!VirtualMode)
            {
                base.OnMouseWheel(e);
                return;
            }

            OnVirtualModeIndifferentScroll();

            base.OnMouseWheel(e);

        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            if (VirtualMode)
            {
                OnVirtualModeIndifferentScroll();
            }

            base.OnScroll(e);

            // A horizontal scroll repaints the whole grid, since drawing that depends on
            // HorizontalScrollingOffset, such as the read-only focus rectangle, would otherwise
            // keep stale positions.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                Invalidate();

        }

        /// <summary>
        /// Pairs a key press that raised VirtualModeBeforeScroll with the key-up that raises
        /// VirtualModeAfterScroll.
        /// </summary>
        private bool m_DataGridViewKeyPressed;

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (!VirtualMode)
                return base.ProcessDataGridViewKey(e);

            // The before event is raised ahead of the base handling, which may move the current
            // row.
            OnVirtualModeBeforeScroll();
            m_DataGridViewKeyPressed = true;

            return base.ProcessDataGridViewKey(e);

        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Only a key-up following a grid key press raises the after event, so stray key-ups
            // raise nothing.
            if (VirtualMode && m_DataGridViewKeyPressed)
            {
                OnVirtualModeAfterScroll();
                m_DataGridViewKeyPressed = false;
            }

        }

        /// <summary>
        /// Pairs a mouse press that raised VirtualModeBeforeScroll with the release that raises
        /// VirtualModeAfterScroll.
        /// </summary>
        private bool m_DataGridViewMouseDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!VirtualMode)
            {
                base.OnMouseDown(e);
                return;
            }

            m_DataGridViewMouseDown = true;

            OnVirtualModeBeforeScroll();

            base.OnMouseDown(e);

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The flag is cleared after raising, so a second release without a new press raises
            // nothing.
            if (VirtualMode && m_DataGridViewMouseDown)
            {
                OnVirtualModeAfterScroll();
                m_DataGridViewMouseDown = false;
            }
        }

        /// <summary>
        /// Returns 0 when SelectedRows is null or reading it throws, so callers need no guard.
        /// </summary>
        public int SelectedRowCount
        {
            get
            {
                try
                {
                    if (SelectedRows == null)
                        return 0;
                    return SelectedRows.Count;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }
}
