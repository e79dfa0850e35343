/*
 * Paints the grid half of a Gantt view and keeps it in step with messages from the Gantt
 * controller. MainControllerOnNext maps each message subject to a UI action that is posted through
 * SafeBeginInvoke, such as a repaint, ending an edit, resetting sort and scroll state, or
 * refreshing icon columns. OnPaint hands off to DrawGraphics, which draws the header band, then
 * lays out the visible columns and registers their hit areas, and then draws the rows. Column
 * width totals computed while painting feed SetupHScrollBar, which sizes the horizontal scroll bar
 * and decides whether it is shown.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt.Controller;

#endregion

namespace IS.Gantt
{
    public partial class GanttDataGrid : Control, ISupportInitialize
    {
        #region event handling ...

        /// <summary>
        /// Receives each controller message and queues the matching UI work with SafeBeginInvoke
        /// instead of running it inline. Null messages and calls that arrive with no GanttControl,
        /// or while the grid is disposing or disposed, are dropped. Subjects not listed in the
        /// switch are ignored.
        /// </summary>
        public void MainControllerOnNext(MainControllerMessage value)
        {
            // GanttControl is needed by most queued handlers, and a disposed control cannot accept
            // queued work, so both cases are filtered out before anything is posted.
            if (value == null || GanttControl == null || Disposing || IsDisposed) return;
            
            try
            {
                switch (value?.Subject)
                {
                    // While the solver is open, editing is suspended, and it is resumed when the
                    // solver closes.
                    case "SolverClosed": this.SafeBeginInvoke(grd => { grd.ResumeAllowEdit(); }); break;
                    case "SolverOpened": this.SafeBeginInvoke(grd => grd.SuspendAllowEdit()); break;
                    case "FlagsChanged":
                    case "BarAreaTopChanged":
                    case "RowHeightChanged":
                    case "BarHeightChanged":
                        this.SafeBeginInvoke(grd => grd.Invalidate());
                        break;
                    case "SelectionChanged":
                    case "ItemsChanged":
                        // A grid that has focus is not repainted here; an unfocused grid is
                        // invalidated so it reflects selection or item changes made elsewhere.
                        this.SafeBeginInvoke(grd =>
                        {
                            if (!grd.Focused) grd.Invalidate();
                        });
                        break;

                    case "UndoRedoCalled":
                    case "BeforeLoadProject":
                    case "BeforeSaveProject":
                    case "BeforeClearData":
                        // Undo/redo and project load, save or clear all close any active edit
                        // before the underlying data changes.
                        this.SafeBeginInvoke(grd => grd.EndEdit(false));
                        break;

                    case "AfterClearData":
                        this.SafeBeginInvoke(grd =>
                        {
                            // Once the data is cleared, every column's sort direction is reset to
                            // None and the horizontal offset goes back to 0, so the empty grid
                            // starts unsorted and scrolled to the left.
                            Columns?.ForEach(col => col.SortDirection = GanttSortDirections.None);
                            ScrollOffsetX = 0;
                            Invalidate();
                        });
                        break;

                    case "AfterAdd":
                        // Data is cast with as, so a payload that is not a GanttItem becomes null,
                        // and OnAfterAdd then returns without doing anything.
                        this.SafeBeginInvoke(grd => grd.OnAfterAdd(value.Data as GanttItem));
                        break;

                    case "AfterDelete":
                        this.SafeBeginInvoke(grd => grd.OnAfterDelete());
                        break;

                    case "LayoutPerformed":
                        this.SafeBeginInvoke(grd => grd.OnLayoutPerformed());
                        break;

                    case "ViewModeChanged":
                        this.SafeBeginInvoke(grd =>
                        {
                            grd.OnViewModeChanged();
                            // SetupHScrollBar(false) runs after OnViewModeChanged so the scroll
                            // bar is sized from the columns of the new view.
                            grd.SetupHScrollBar(false);
                        });
                        break;

                    case "IconSettingsChanged":
                        this.SafeBeginInvoke(grd => grd.OnIconSettingsChanged());
                        break;

                    case "GranularityChanged":
                        this.SafeBeginInvoke(grd => grd.OnGranularityChanged());
                        break;

                    case "ScrollChanged":
                        this.SafeBeginInvoke(grd => { grd.Invalidate(); });
                        break;
                    case "AfterCollapseAll":
                    case "AfterExpandAll":
                        this.SafeBeginInvoke(grd =>
                        {
                            // After a collapse-all or expand-all, the WBS column is best-fitted
                            // again and the selection timer is started.
                            grd.BestFitWbsColumn();
                            grd.StartSelectionTimer();
                        });                        
                        break;
                    case "SplitViewChanged":
                        this.SafeBeginInvoke(grd =>
                        {
                            // Switching the split view resets both scroll offsets and calls
                            // Refresh, which repaints immediately instead of waiting for the next
                            // paint cycle.
                            grd.ScrollOffsetX = 0;
                            grd.ScrollOffsetY = 0;
                            grd.Refresh();
                        });
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions raised while dispatching are logged and not rethrown to the
                // controller.
                Logging.LogError(e);
            }
        }

        /// <summary>
        /// Logs a controller error and shows its message in a message box posted through
        /// SafeBeginInvoke. Null errors and errors with a null Message are ignored.
        /// </summary>
        public void MainControllerOnError(Exception error)
        {
            // Should push an unhandled exception thrown in the component up to the user level
            if (error == null) return;
            if (error.Message == null) return;
            Logging.LogError(error);
            this.SafeBeginInvoke(a =>
            {
                Helpers.ErrMsgBox(error.Message);
            });
        }

        public void MainControllerOnCompleted()
        {
        }

        #endregion event handling ...


        /// <summary>
        /// Chooses the selected-row background by focus state: m_SelectedRowColor when active,
        /// otherwise m_SelectedRowColorInactive.
        /// </summary>
        private BackgroundStyle GetSelectedRowColor(bool active)
        {
            if (active) return m_SelectedRowColor;
            return m_SelectedRowColorInactive;
        }

        /// <summary>
        /// Calls can nest: each Suspend increments the counter, and it takes a matching Resume for
        /// each one before layout counts as resumed.
        /// </summary>
        public virtual void SuspendColumnLayout()
        {
            iColumnsLayoutSuspended++;
        }

        /// <summary>
        /// The grid is invalidated only when the counter drops to zero or below. An unmatched extra
        /// Resume is clamped back to 0, so the counter never stays negative.
        /// </summary>
        public virtual void ResumeColumnLayout(bool invalidate = true)
        {
            iColumnsLayoutSuspended--;
            if (iColumnsLayoutSuspended <= 0)
            {
                iColumnsLayoutSuspended = 0;
                if (invalidate) Invalidate();
            }
        }

        /// <summary>
        /// LastTooltipBounds is cleared even when no tooltip was showing, so hovering the same area
        /// later is treated as a new tooltip target.
        /// </summary>
        protected virtual void HideTooltip()
        {
            if (bTooltipShown)
            {
                tooltip.Hide(this);
                bTooltipShown = false;
            }
            LastTooltipBounds = (RectangleF) Rectangle.Empty;
        }

        /// <summary>
        /// Two roles: createNew true attaches the scroll bar to the control and wires its events,
        /// leaving it hidden at 0; createNew false resizes it to the current column widths and
        /// shows it according to NeedsHScrollbar.
        /// </summary>
        protected virtual void SetupHScrollBar(bool createNew)
        {
            // The scroll bar spans the full client width and sits along the bottom edge of the
            // client area.
            hScrollBar.SetBounds(ClientRectangle.Left, ClientRectangle.Bottom - hScrollBar.Height, ClientRectangle.Width, hScrollBar.Height);
            hScrollBar.Minimum = 0;
            Math.Max(0, ClientRectangle.Width - m_RowHeaderWidth);
            if (!createNew)
            {
                // The range covers all visible columns plus the row header plus an 8 px margin.
                // For example, 600 px of columns and a 20 px row header give Maximum 628.
                int newMax = m_MaxColumnWidth + m_RowHeaderWidth + 8;
                int largeChange = ClientRectangle.Width;
                // If the range or the client width is not positive, there is nothing to scroll, so
                // the bar is hidden and NeedsHScrollbar is never consulted.
                if (newMax > 0 && largeChange > 0)
                {
                    hScrollBar.SmallChange = 8;
                    hScrollBar.Maximum = newMax;
                    hScrollBar.LargeChange = largeChange;
                    // In WinForms the highest value a user can reach is Maximum - LargeChange + 1.
                    // With Maximum 628 and a 400 px client width that is 229, and any current
                    // value above it is clamped down to it.
                    hScrollBar.Value = Math.Min(hScrollBar.Value, Math.Max(0, hScrollBar.Maximum - hScrollBar.LargeChange + 1));
                }
                else
                {
                    hScrollBar.Visible = false;
                    return;
                }
            }

            if (createNew)
            {
                // Event handlers are attached only on this path, so calling createNew true more
                // than once would subscribe them again.
                Controls.Add(hScrollBar);
                hScrollBar.ValueChanged += hScrollBar_ValueChanged;
                hScrollBar.MouseEnter += hScrollBar_MouseEnter;
                hScrollBar.VisibleChanged += hScrollBar_VisibleChanged;
                hScrollBar.Visible = false;
                hScrollBar.Value = 0;                
            }
            else
            {
                hScrollBar.Visible = NeedsHScrollbar;                              
            }
        }

        /// <summary>
        /// Each show or hide scrolls back to 0 and passes the bar's height to GanttControl, or 0
        /// when hidden.
        /// </summary>
        private void hScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            hScrollBar.Value = 0;
            if (GanttControl != null)
            {
                if (hScrollBar.Visible) GanttControl.HScrollBarHeight = hScrollBar.Height;
                else GanttControl.HScrollBarHeight = 0;
            }
        }

        private void hScrollBar_MouseEnter(object sender, EventArgs e)
        {
            // Resets the cursor on entering the scroll bar so any cursor the grid had set is not
            // kept over it.
            Cursor = Cursors.Default;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // The tooltip timer is stopped before the tooltip is hidden, so a pending tooltip
            // cannot appear after the mouse has left.
            tmrToolTip.Stop();
            HideTooltip();
        }

        private void hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The grid is invalidated only when the new scroll value differs from
            // OldVscrollbarValue.
            if (OldVscrollbarValue != hScrollBar.Value)
            {
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The scroll bar is laid out again on each resize, because its bounds and LargeChange
            // come from ClientRectangle.
            SetupHScrollBar(false);            
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            Invalidate(ClientRectangle);
        }

        #region event processing

        /// <summary>
        /// Resets grid state for the new view: ends the edit, scrolls to the left, and moves
        /// RowIndex to the view's last selected item if it has one. The tree and WBS columns are
        /// best-fitted only in the Gantt diagram type.
        /// </summary>
        private void OnViewModeChanged()
        {
            EndEdit(false);
            hScrollBar.Value = 0;
            if (GanttControl.CurrentView.LastSelectedItem != null)
                RowIndex = GanttControl.CurrentView.LastSelectedItem.RowIndex;

            if (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt)
            {
                BestFitTreeColumn();
                BestFitWbsColumn();
            }

            UpdateWbsColumn();
            Invalidate();
        }

        /// <summary>
        /// Editing and sorting of the WBS column are allowed only in Manual numbering mode. Auto
        /// mode also clears any sort direction; any other mode disables editing and sorting but
        /// keeps the current direction.
        /// </summary>
        private void UpdateWbsColumn()
        {
            if (Columns != null && Columns.ContainsKey("Wbs"))
            {
                Columns["Wbs"].CanEdit = GanttControl.Model.WbsNumberingMode == WbsNumberingModes.Manual;
                Columns["Wbs"].AllowSort = GanttControl.Model.WbsNumberingMode == WbsNumberingModes.Manual;
                if (GanttControl.Model.WbsNumberingMode == WbsNumberingModes.Auto)
                {
                    Columns["Wbs"].SortDirection = GanttSortDirections.None;
                }
            }
        }

        /// <summary>
        /// Every column whose key is "icons", in any letter case, across all view models has its
        /// width reset. DrawDefaultIconCell then raises DesiredWidth again as icons are drawn.
        /// </summary>
        protected virtual void OnIconSettingsChanged()
        {
            if (GanttControl != null)
            {
                // The icon columns are looked up by key across all view models
                GanttControl.Controller.ViewModels.SelectMany(vm => vm.DataColumns).Where(col => col.Key.ToLower() == "icons").ForEach((col) =>
                {
                    col.Width = 16; // resize to default so the new settings are visible
                });
                Refresh();
            }
        }

        /// <summary>
        /// Skipped entirely while column layout is suspended. Otherwise the current row is clamped
        /// to GanttControl.MaxRowIndex, so deleting the last rows moves the selection to the new
        /// last row instead of past the end.
        /// </summary>
        protected virtual void OnAfterDelete()
        {
            if (!IsColumnLayoutSuspended)
            {
                EndEdit(false);
                if (RowIndex > GanttControl.MaxRowIndex) RowIndex = GanttControl.MaxRowIndex;
                SelectItem(RowIndex);
                Invalidate();
            }
        }

        /// <summary>
        /// Fills in column defaults on a newly added item. Nothing happens while column layout is
        /// suspended or when the item is null.
        /// </summary>
        protected virtual void OnAfterAdd(GanttItem item)
        {
            if (IsColumnLayoutSuspended) return;
            if (item == null) return;

            EndEdit(false);

            foreach (var col in GanttControl.CurrentView.DataColumns)
            {
                // A column is skipped if it has no default (null or DBNull) or if the item already
                // carries a property with that column's key, so values that are already set are
                // never overwritten.
                if (!(col.DefaultValue != null && col.DefaultValue != DBNull.Value) || item.ContainsProperty(col.Key)) continue;

                bool editvalue = false;
                // Whether the default applies depends on the item type. Task items get it only in
                // the Gantt diagram type, using the milestone flag for milestones and the task
                // flag otherwise. Any other item type leaves editvalue false.
                switch (item.ItemType)
                {
                    case GanttItemType.TaskItem:
                        if (GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt) editvalue = ((TaskItem) item).IsMilestone ? col.EditValueForMilestone : col.EditValueForTaskItem;
                        break;
                    case GanttItemType.GroupItem:
                        editvalue = col.EditValueForGroupItem;
                        break;
                    case GanttItemType.ResourceItem:
                        editvalue = col.EditValueForResourceItem;
                        break;
                }

                if (editvalue)
                {
                    item.SetProperty(col.Key, col.DefaultValue);
                }
            }
        }

        #endregion event processing

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception thrown while drawing is caught and discarded, so it never leaves
            // OnPaint.
            base.OnPaint(e);

            try
            {
                DrawGraphics(e.Graphics, ClientRectangle, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used for both screen painting and printing. The Printing flag is stored in
        /// m_PrintingFlag and blocks scroll-bar updates while printing.
        /// </summary>
        public virtual void DrawGraphics(Graphics g, Rectangle Bounds, bool Printing)
        {
            // Without a GanttControl, only a centered hint message is drawn.
            if (GanttControl == null)
            {
                using (var solidBrush = new SolidBrush(ForeColor))
                {
                    var stringFormat = new StringFormat();
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    g.DrawString("Please add a Gantt-Control to the GanttControl Property", Font, solidBrush, Bounds, stringFormat);
                }
            }
            else
            {
                // A BarAreaTop of 0 means the header band has no height yet, so nothing is drawn
                // at all.
                if (GanttControl.BarAreaTop == 0)
                {
                    return;
                }

                m_PrintingFlag = Printing;

                g.SetClip(Bounds);

                // Hit areas are rebuilt on each paint in a new QuadTree, so ControlItems only
                // holds regions from the latest drawing.
                ControlItems = new QuadTree(Bounds);

                // The band above the column headers runs from the top of Bounds down to BarAreaTop
                // minus the header height.
                var rowHeaderTopBounds = new Rectangle(
                    Bounds.X, Bounds.Top, Bounds.Width, GanttControl.BarAreaTop - m_HeaderHeight);

                DrawHeaderTopSpace(rowHeaderTopBounds, g, Bounds);

                Rectangle columnHeadersRowBounds = new Rectangle(Bounds.X, GanttControl.BarAreaTop - m_HeaderHeight, Bounds.Width, m_HeaderHeight);

                ColumnHeaderStyle.BackgroundStyle.FillRectangle(g, columnHeadersRowBounds);
                ColumnHeaderStyle.TopLineStyle.DrawLine(g, columnHeadersRowBounds.Left, columnHeadersRowBounds.Top, columnHeadersRowBounds.Right, columnHeadersRowBounds.Top);

                m_HeaderBorder.DrawLine(g, Bounds.Left, GanttControl.BarAreaTop, Bounds.Right, GanttControl.BarAreaTop);

                // The region to the left of m_RowHeaderWidth is cut out of the clip from here on,
                // so column headers and rows cannot paint over it.
                var rowHeaderBounds = new Rectangle(
                    Bounds.X + m_RowHeaderWidth,
                    GanttControl.BarAreaTop - m_HeaderHeight, Bounds.Width,
                    Bounds.Height - GanttControl.BarAreaTop + m_HeaderHeight);

                g.SetClip(rowHeaderBounds, CombineMode.Intersect);

                DrawColumnHeaders(columnHeadersRowBounds, g, Bounds);

                // Captured after the headers are laid out, so the comparison below only sees width
                // changes made while drawing rows and edit-control bounds.
                int oldMaxColumnWidth = m_MaxColumnWidth;

                // Rows are not drawn while the controller is in a critical section, and their
                // edit-control setup and scroll-bar update are skipped with them.
                if (!GanttControl.Controller.IsCriticalSection)
                {
                    DrawRows(GanttControl.ItemsOnScreen, g, Bounds);

                    SetupEditControlBounds();

                    if (oldMaxColumnWidth != m_MaxColumnWidth && !m_PrintingFlag)
                    {
                        SetupHScrollBar(false);
                    }
                }
            }
        }

        /// <summary>
        /// Columns start right after the row header, shifted by ScrollOffsetX.
        /// </summary>
        protected virtual int ColumnStartX()
        {
            return ClientRectangle.X + m_RowHeaderWidth + ScrollOffsetX;
        }

        protected virtual void DrawHeaderTopSpace(Rectangle r, Graphics gfx, Rectangle Bounds)
        {
            using (var solidBrush = new SolidBrush(m_HeaderBackground.Color))
                gfx.FillRectangle(solidBrush, r);
        }

        /// <summary>
        /// Lays out the visible columns in SortedColumns order, left to right from ColumnStartX. It
        /// draws the captions, separators and sort arrows, and registers resize and header hit
        /// areas. Hidden columns get empty header bounds. The total width and the last visible
        /// index are then stored for scrolling.
        /// </summary>
        protected virtual void DrawColumnHeaders(Rectangle RH, Graphics gfx, Rectangle Bounds)
        {
            var sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.LineAlignment = StringAlignment.Center;

            GanttDataColumnCollection columns = Columns;

            int x = ColumnStartX();
            int w = 0;
            int maxColIndex = -1;
            using (var solidBrush = new SolidBrush(m_HeaderForeground.Color))
                foreach (var column in columns.SortedColumns)
                    if (column.Visible)
                    {
                        var sz = 0;
                        // When a sortable column has an active sort, 16 px on the right are
                        // reserved for the arrow, so the caption's ellipsis cuts off before it.
                        if (column.AllowSort && column.SortDirection != GanttSortDirections.None)
                        {
                            sz = 16;
                        }

                        column.ColumnHeaderBounds = new Rectangle(x, RH.Top, column.Width, RH.Height);
                        var r = new Rectangle(x + 4, RH.Top, column.Width - 4 - sz, RH.Height);
                        gfx.DrawString(column.Caption, m_HeaderForeground.Font, solidBrush, r, sf);

                        var edge = x + column.Width;
                        m_HeaderBorder.DrawLine(gfx,
                            edge, RH.Top + 4,
                            edge, RH.Top + RH.Height - 6);
                        if (column.AllowResize)
                        {
                            // The resize grip is a 2 px strip centred on the right edge. The
                            // header hit area is inset 2 px on each side so the two do not
                            // overlap. Both are added only for resizable columns.
                            ControlItems.Add(new MouseControlItem(
                                new Rectangle(edge - 1, r.Top + 4, 2, r.Height - 8),
                                MouseControlItemTypes.ColumnHeaderBorder, column));
                            var chBounds = column.ColumnHeaderBounds;
                            var ColHeaderBounds = new Rectangle(chBounds.X + 2, chBounds.Top,
                                chBounds.Width - 4, chBounds.Height);
                            ControlItems.Add(new MouseControlItem(ColHeaderBounds, MouseControlItemTypes.ColumnHeader, column));
                        }

                        if (column.AllowSort)
                        {
                            // draw sort indicator arrow
                            var pts = new List<Point>();
                            int dy = 6;
                            int dx = 10;
                            // Worked example: a header at top 20, height 24 and right edge 200
                            // gives ytop 29, ybot 35, xright 185, xleft 195 and xmid 190, so the
                            // 10×6 arrow sits 5 px inside the right border.
                            var ytop = column.ColumnHeaderBounds.Top + column.ColumnHeaderBounds.Height / 2 - dy / 2;
                            var ybot = ytop + dy;
                            var xright = column.ColumnHeaderBounds.Right - dx - 5; // 5px inset from the column's right border
                            var xleft = xright + dx;
                            var xmid = xright + (dx / 2);
                            switch (column.SortDirection)
                            {
                                case GanttSortDirections.Ascending:
                                    pts.Add(new Point(xmid, ytop)); // arrow tip
                                    pts.Add(new Point(xright, ybot)); // right
                                    pts.Add(new Point(xleft, ybot)); // left
                                    break;
                                case GanttSortDirections.Descending:
                                    pts.Add(new Point(xright, ytop)); // right
                                    pts.Add(new Point(xleft, ytop)); // left
                                    pts.Add(new Point(xmid, ybot)); // arrow tip
                                    break;
                            }

                            // Columns with SortDirection None add no points, so no arrow is drawn
                            // for them.
                            if (pts.Count > 0)
                            {
                                using (var solidBrushInv = new SolidBrush(Color.FromArgb(120, m_HeaderForeground.Color)))
                                    gfx.FillPolygon(solidBrushInv, pts.ToArray());
                                pts.Clear();
                            }
                        }
                        column.Left = x;
                        x += column.Width;
                        w += column.Width;
                        maxColIndex++;
                    }
                    else
                    {
                        column.ColumnHeaderBounds = Rectangle.Empty;
                    }

            // If the total visible width changed, the scroll bar is updated here during header
            // layout, before the rows are drawn.
            bool colSizeChange = w != m_MaxColumnWidth;
            m_MaxColumnWidth = w;
            m_MaxColumnIndex = maxColIndex;
            if (colSizeChange) SetupHScrollBar(false);
        }


        /// <summary>
        /// Draws the item's status icons from left to right, 16×16 each with an 18 px step. Each
        /// icon advances ii and iconsWidth, and the column's DesiredWidth is raised to fit them.
        /// The clip narrowed here is still in effect after the method returns.
        /// </summary>
        protected virtual void DrawDefaultIconCell(GanttDataColumn col, int iColStart, Rectangle R, GanttItem itm, Graphics gfx, Rectangle Bounds)
        {
            Icon icon = null;
            int endMargin = 4;
            var showIcons = GanttControl.GanttSettings.IconFlags;
            var r = new Rectangle(iColStart + 4, R.Top, col.Width - 4, R.Height);
            gfx.SetClip(r, CombineMode.Intersect);
            int ix = iColStart + 4;
            int ii = ix;
            int iconsWidth = 0;
            int iy = 0;
            // Icons are placed vertically according to the column's line alignment. Center places
            // a 16 px icon in the middle of the row; Near and Far offset from the top or bottom by
            // half the font height.
            switch (col.LineAlignment)
            {
                case StringAlignment.Center:
                    iy = R.Top + (R.Height - 16) / 2 + 1;
                    break;
                case StringAlignment.Near:
                    iy = R.Top + Font.Height / 2 - 1;
                    break;
                case StringAlignment.Far:
                    iy = R.Top + R.Height - Font.Height / 2 - 1;
                    break;
            }

            if (itm.ItemType == GanttItemType.TaskItem)
            {
                var ti = itm as TaskItem;
                // Draw the "alien" icon for task items of an allocated resource of an inactive (alien) project
                if (itm.ItemFlags == GanttItemFlags.ResourceAllocationAlienTask)
                {
                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.AlienAllocation], new Rectangle(ii, iy, 16, 16));
                    ii += 18;
                    iconsWidth += 18;
                }

                if (showIcons.HasFlag(IconDisplayFlags.OverDue))
                    if (ti.IsOverDue)
                    {
                        gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.OverDue], new Rectangle(ii, iy, 16, 16));
                        ii += 18;
                        iconsWidth += 18;
                    }

                if (showIcons.HasFlag(IconDisplayFlags.Happiness))
                    if (ti.Happiness != TaskItem.TaskHappiness.neutral)
                    {
                        switch (ti.Happiness)
                        {
                            case TaskItem.TaskHappiness.happy:
                                gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Happy], new Rectangle(ii, iy, 16, 16));
                                ii += 18;
                                iconsWidth += 18;
                                break;
                            case TaskItem.TaskHappiness.unhappy:
                                gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Unhappy], new Rectangle(ii, iy, 16, 16));
                                ii += 18;
                                iconsWidth += 18;
                                break;
                        }
                    }

                // Normal priority draws nothing, and any priority not listed in the switch leaves
                // icon unchanged.
                if (showIcons.HasFlag(IconDisplayFlags.Priority) && ti.Priority != TaskItem.TaskPriorities.Normal)
                {
                    switch (ti.Priority)
                    {
                        case TaskItem.TaskPriorities.High:
                            icon = BuiltIn.Icons[BuiltInIcons.PriorityHigh];
                            break;
                        case TaskItem.TaskPriorities.Low:
                            icon = BuiltIn.Icons[BuiltInIcons.PriorityLow];
                            break;
                        case TaskItem.TaskPriorities.Higher:
                            icon = BuiltIn.Icons[BuiltInIcons.PriorityHigher];
                            break;
                        case TaskItem.TaskPriorities.Lower:
                            icon = BuiltIn.Icons[BuiltInIcons.PriorityLower];
                            break;
                    }

                    if (icon != null)
                    {
                        gfx.DrawIcon(icon, new Rectangle(ii, iy, 16, 16));
                        ii += 18;
                        iconsWidth += 18;
                    }
                }

                if (showIcons.HasFlag(IconDisplayFlags.Status))
                {
                    switch (ti.Status)
                    {
                        case TaskItem.TaskStates.Steady:
                            icon = null;
                            break;
                        case TaskItem.TaskStates.Running:
                            icon = BuiltIn.Icons[BuiltInIcons.StatusRunning];
                            break;
                        case TaskItem.TaskStates.Paused:
                            icon = BuiltIn.Icons[BuiltInIcons.StatusPaused];
                            break;
                        case TaskItem.TaskStates.Waiting:
                            icon = BuiltIn.Icons[BuiltInIcons.StatusWaiting];
                            break;
                        case TaskItem.TaskStates.Done:
                            icon = BuiltIn.Icons[BuiltInIcons.StatusDone];
                            break;
                        case TaskItem.TaskStates.Cancelled:
                            icon = BuiltIn.Icons[BuiltInIcons.StatusCancelled];
                            break;
                        case TaskItem.TaskStates.Approval:
                            icon = BuiltIn.Icons[BuiltInIcons.StatusApproval];
                            break;
                    }

                    if (icon != null)
                    {
                        gfx.DrawIcon(icon, new Rectangle(ii, iy, 16, 16));
                        ii += 18;
                        iconsWidth += 18;
                    }

                    // The estimate icon depends on the Status display flag and is not shown for
                    // tasks that are Done or Cancelled.
                    if (ti.Estimated)
                        if (ti.Status != TaskItem.TaskStates.Done && ti.Status != TaskItem.TaskStates.Cancelled)
                        {
                            icon = BuiltIn.Icons[BuiltInIcons.Estimated];
                            gfx.DrawIcon(icon, new Rectangle(ii, iy, 16, 16));
                            ii += 18;
                            iconsWidth += 18;
                        }
                }

                if (showIcons.HasFlag(IconDisplayFlags.ASAP))
                    if (ti.ASAP)
                    {
                        gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Asap], new Rectangle(ii, iy, 16, 16));
                        ii += 18;
                        iconsWidth += 18;
                    }
            }
            else if (itm.ItemType == GanttItemType.ResourceItem)
            {
                // Resource items show only a warning icon, and only when they have rule errors.
                var ri = itm as ResourceItem;
                if (ri.HasRuleErrors)
                {
                    icon = BuiltIn.Icons[BuiltInIcons.Warning];
                    if (icon != null)
                    {
                        gfx.DrawIcon(icon, new Rectangle(ii, iy, 16, 16));
                        ii += 18;
                        iconsWidth += 18;
                    }
                }
            }

            if (showIcons.HasFlag(IconDisplayFlags.CustomIcons))
            {
                if (!itm.Icons.IsNullOrEmpty())
                    foreach (var image in itm.Icons)
                    {
                        gfx.DrawImage(image, new Rectangle(ii, iy, 16, 16));
                        ii += 18;
                        iconsWidth += 18;
                    }
            }

            // The item's flag icon is looked up by key on every call, whatever the IconFlags
            // settings, and is drawn last.
            icon = GanttControl.Model.ItemFlagsProvider.GetFlag(itm.Key).FlagIcon;
            if (icon != null)
            {
                gfx.DrawIcon(icon, new Rectangle(ii, iy, 16, 16));
                ii += 18;
                iconsWidth += 18;
            }

            // DesiredWidth only ever grows here. Three icons give 54 + 4 = 58, and a later row
            // with fewer icons does not shrink it.
            col.DesiredWidth = Math.Max(col.DesiredWidth, iconsWidth + endMargin);
        }

        /// <summary>
        /// Returns one cached StringFormat that is reset to the given column's alignment and
        /// wrapping on each call. The instance is shared, so it reflects only the most recent
        /// column it was requested for.
        /// </summary>
        private StringFormat TextCellStringFormat(GanttDataColumn col)
        {
            if (m_TextCellStringFormat == null)
            {
                var tmpStringFormat = new StringFormat();
                tmpStringFormat.Trimming = StringTrimming.EllipsisCharacter;
                tmpStringFormat.FormatFlags = StringFormatFlags.NoWrap;
                tmpStringFormat.Alignment = col.TextAlignment;
                tmpStringFormat.LineAlignment = col.LineAlignment;

                m_TextCellStringFormat = tmpStringFormat;
            }

            m_TextCellStringFormat.Alignment = col.TextAlignment;
            m_TextCellStringFormat.LineAlignment = col.LineAlignment;

            // Multiline text columns use LineLimit so only whole lines are shown. All other
            // columns are kept to a single line with NoWrap.
            if (col.EditType == GanttEditTypes.MultilineText)
                m_TextCellStringFormat.FormatFlags = StringFormatFlags.LineLimit;
            else m_TextCellStringFormat.FormatFlags = StringFormatFlags.NoWrap;

            return m_TextCellStringFormat;
        }
    }
}
