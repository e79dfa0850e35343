/*
 * Paints the chart part of GanttControl and handles its date-window navigation, selection
 * pass-throughs and keyboard and wheel shortcuts. DrawGraphics is the paint entry point: it draws
 * the headers first, because DrawHeaders recomputes m_BarAreaTop, and every later clip rectangle,
 * grid line and icon row depends on that value. Then come the selected-row highlight, grid lines,
 * the renderer's bars, icons and the rubber-band rectangle. The visible time range is held in
 * m_StartDate and m_EndDate. Shift, zoom and print methods all rewrite that pair, then call
 * SetUpScrollbars, notify the controller and invalidate. BeginPrint and EndPrint must be called as
 * a pair around a print, because m_PrintingFlag blocks on-screen painting in between.
 */
namespace IS.Gantt
{
    using IS.Foundation;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using IS.Gantt.Controller;
    using IS.Gantt.Extensions;
    using IS.Gantt.Headers;
    using IS.Gantt.Imaging;
    using Newtonsoft.Json.Linq;

    public partial class GanttControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Returns false without changing state when a print is already running. For a multipage
        /// export it saves the current date window and moves its start to the requested range start
        /// or to MinDate, backed off by a margin converted to days. For example, margin 16 at 8
        /// pixels per day gives off = 2 days, and at 32 pixels per day gives half a day. The end is
        /// then set so the span stays the same width as before.
        /// </summary>
        internal Boolean BeginPrint(ImageExportOptions options, int margin = 16)
        {
            if (m_PrintingFlag) return false;

            // Remembers the vertical scroll position at print start; EndPrint does not touch this
            // value.
            m_PrintingScrollOffsetY = ScrollOffsetY;
            m_PrintingFlag = true;
            m_FullRangePrinting = options.IsMultipage;
            if (m_FullRangePrinting)
            {
                m_FullRangePrintingOriginalStartDate = m_StartDate;
                m_FullRangePrintingOriginalEndDate = m_EndDate;
                // PixelsPerDay is a double, so off can be a fraction of a day.
                var off = margin / PixelsPerDay;
                if ((options.ExportScope == ImageExportScopes.SpecifiedRange)
                    && options.RangeStartDate.IsDefined())
                {
                    m_StartDate = options.RangeStartDate.AddDays(-off);
                }
                else if (MinDate.IsDefined())
                {
                    m_StartDate = MinDate.AddDays(-off);
                }

                // Keeps the original span length, so pixels per day does not change during a
                // full-range print.
                m_EndDate = m_StartDate.Add(m_FullRangePrintingOriginalEndDate - m_FullRangePrintingOriginalStartDate);
            }

            return true;
        }

        /// <summary>
        /// Undoes BeginPrint: it restores the saved date window only when a full-range print moved
        /// it, clears the printing flag and repaints so the screen picks up the restored state.
        /// </summary>
        internal void EndPrint()
        {
            if (m_FullRangePrinting)
            {
                m_StartDate = m_FullRangePrintingOriginalStartDate;
                m_EndDate = m_FullRangePrintingOriginalEndDate;
            }

            m_PrintingFlag = false;
            Invalidate();
        }

        /// <summary>
        /// Paints the whole control into g within Bounds. The isPrinting flag tells a print or
        /// export pass apart from a normal paint.
        /// </summary>
        public void DrawGraphics(Graphics g, Rectangle Bounds, bool isPrinting)
        {
            // While a print is in progress, on-screen paints are skipped so they cannot draw over
            // the temporarily moved date window.
            if (!isPrinting && m_PrintingFlag) return;

            if (!isPrinting && m_StartDate.IsDefined())
            {
                // Pixel offset of today from the window start. For example, a start 10 days before
                // today at 20 pixels per day gives x = 200. It is used as the brush rendering
                // origin, so patterned fills stay anchored to today and to the vertical scroll
                // position.
                var x = (int)Math.Round((DateTime.Now.Date - m_StartDate).TotalDays * PixelsPerDay);
                g.RenderingOrigin = new Point(x, -ScrollOffsetY);
            }

            g.SetClip(Bounds);

            //
            // draw the time indicators, etc
            // - it needs to reset the BarAreaTop offsets
            // - it needs to calculate/reset if the size is changed
            //   than the UpdateControl must be called and
            //   all software must reset theirs scrollbars...
            //
            DrawHeaders(g, Bounds);

            // Clips to the bar area below the headers; the + 1 keeps the header's bottom line from
            // being painted over.
            var barClipRect = new Rectangle(Bounds.X, m_BarAreaTop + 1, Bounds.Width, Bounds.Height - m_BarAreaTop - 1);
            g.SetClip(barClipRect, CombineMode.Replace);

            // The highlight is drawn before the grid lines and the chart, so bars and lines appear
            // on top of the selected-row band. It is never drawn when printing.
            Controller.SettingsController.RowSelectionSettings.Do(RSS =>
            {
                if (RSS.HighlightSelection && !isPrinting)
                {
                    GanttItem itm = ItemByRowIndex(CurrentView.CurrentRowIndex);
                    if (itm != null)
                    {
                        RowInfo Y = itm.RowInfo(CurrentView);
                        // The row top from RowInfo is relative to the content, so VerticalOffset
                        // converts it to client coordinates.
                        Rectangle R = new Rectangle(ClientRectangle.Left, VerticalOffset + Y.RowTop, ClientRectangle.Width, Y.RowHeight);
                        if (R.IntersectsWith(ClientRectangle))
                        {
                            // The fill colour depends on focus, so the band looks different when
                            // the control is inactive. Border lines go on the top and bottom edges
                            // only.
                            RSS.GetSelectedRowColor(Focused).FillRectangle(g, R);
                            RSS.RowBorder.DrawLine(g, R.Left, R.Top, R.Right, R.Top);
                            RSS.RowBorder.DrawLine(g, R.Left, R.Bottom, R.Right, R.Bottom);
                        }
                    }
                }
            });

            // Subscribers get the graphics after the headers and row highlight but before grid
            // lines and bars, so anything they draw ends up underneath the chart.
            if (AfterDrawHeader != null) AfterDrawHeader(this, new GanttDrawEventArgs(g, Bounds));

            //
            // draw the Grid-Lines
            //
            if (CurrentView.GridLines) DrawGridLines(g, Bounds);

            try
            {
                // An exception thrown while rendering the chart is swallowed, so the scrollbar
                // corner below is still painted.
                DrawChart(g, Bounds);
            }
            catch (Exception)
            {
                // don't know why but this sometimes happens while grid split and after deleting one item
            }

            // painting the scrollbar corner
            if (!IsPrinting && hScrollBar.Visible && vScrollBar.Visible)
            {
                // Fills the square where the two scrollbars meet, which neither scrollbar paints.
                Rectangle R = new Rectangle(ClientRectangle.Right - vScrollBar.Width, ClientRectangle.Bottom - hScrollBar.Height, vScrollBar.Width, hScrollBar.Height);
                g.FillRectangle(SystemBrushes.Control, R);
            }
        }

        /// <summary>
        /// Renders the bar area with the current view's renderer, clipped below the headers. Icons
        /// and the rubber-band selection are drawn only for the resource-plan diagram or for the
        /// Gantt diagram in Tasks view mode; the Gantt diagram's Resources view gets bars alone.
        /// The clip is reset at the end.
        /// </summary>
        private void DrawChart(Graphics gfx, Rectangle Bounds)
        {
            var R = new Rectangle(Bounds.X, m_BarAreaTop + 1, Bounds.Width, Bounds.Height - m_BarAreaTop - 1);
            gfx.SetClip(R, CombineMode.Replace);

            if (DiagramType == DiagramTypes.ResourcePlan)
            {
                //
                // Resource Table
                //
                CurrentView.Renderer.Render(this, ItemsOnScreen, Controller.CurrentView.SelectedItems, gfx, Bounds);
                DrawIcons(gfx);

                DrawSelectionRectangle(gfx);
            }
            else
            {
                if (ViewMode == ViewModes.Tasks)
                {
                    //
                    // Tasks Table
                    //
                    CurrentView.Renderer.Render(this, ItemsOnScreen, Controller.CurrentView.SelectedItems, gfx, Bounds);
                    DrawIcons(gfx);

                    DrawSelectionRectangle(gfx);
                }
                else
                {
                    //
                    // Resource Table
                    //
                    CurrentView.Renderer.Render(this, ItemsOnScreen, Controller.CurrentView.SelectedItems, gfx, Bounds);
                }
            }
            gfx.ResetClip();
        }

        /// <summary>
        /// Turns the two drag points into a rectangle with non-negative size, whichever direction
        /// the mouse moved. For example, P1 = (50,40) and P2 = (20,60) give a width of -30, which
        /// becomes 30 with X = 20, so the result is (20,40,30,20).
        /// </summary>
        private Rectangle SelectionRectangle()
        {
            Rectangle R = new Rectangle(RectangleSelectionP1.X, RectangleSelectionP1.Y, (RectangleSelectionP2.X - RectangleSelectionP1.X), (RectangleSelectionP2.Y - RectangleSelectionP1.Y));
            if (R.Width < 0)
            {
                R.Width = Math.Abs(R.Width);
                R.X = RectangleSelectionP2.X;
            }
            if (R.Height < 0)
            {
                R.Height = Math.Abs(R.Height);
                R.Y = RectangleSelectionP2.Y;
            }
            return R;
        }

        /// <summary>
        /// Draws the rubber-band selection only while bRectangleSelection is set: a translucent
        /// fill (alpha 50) under a dash-dot outline. The style objects are created and disposed on
        /// each paint.
        /// </summary>
        private void DrawSelectionRectangle(Graphics gfx)
        {
            if (!bRectangleSelection) return;

            using (LineStyle SelectionOutline = new LineStyle())
            {
                using (BackgroundStyle SelectionFillColor = new BackgroundStyle())
                {
                    SelectionOutline.Color = Color.DarkGray;
                    SelectionOutline.LineWidth = 1.0f;
                    SelectionOutline.DashStyle = DashStyle.DashDot;

                    SelectionFillColor.Color = Color.FromArgb(50, Color.CadetBlue);

                    Rectangle R = SelectionRectangle();
                    SelectionFillColor.FillRectangle(gfx, R);
                    SelectionOutline.DrawBox(gfx, R);
                }
            }
        }

        /// <summary>
        /// Draws small icons at the left edge of each visible row over a background strip, so they
        /// stay readable above the bars. Each icon takes an 18-pixel slot: 16 pixels of icon and a
        /// 2-pixel gap.
        /// </summary>
        private void DrawIcons(Graphics gfx)
        {
            var R = default(Rectangle);

            // The 4-pixel left inset is where the first icon goes.
            var dx = ClientRectangle.Left + 4;
            // Vertical padding that centres a 16-pixel icon in the row. For example, RowHeight 24
            // gives dy = 4.
            var dy = (int)((GanttSettings.RowHeight - 16) / 2.0);
            int cx = 0;

            // A horizontal gradient from the workspace colour to transparent, so the strip fades
            // into the bars behind it.
            BackgroundStyle BGStyleRow = new BackgroundStyle();
            BGStyleRow.Color = GanttSettings.WorkSpaceFormatStyle.Color;
            BGStyleRow.ColorEffect = Color.Transparent;
            BGStyleRow.Gradient = true;
            BGStyleRow.GradientMode = LinearGradientMode.Horizontal;

            //
            // Task-Icons
            //
            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.ShowIconsOnGantt))
            {
                System.Drawing.Icon bi = null;

                // LastRowOnScreen is exclusive here.
                for (int i = FirstRowOnScreen; i < LastRowOnScreen; i++)
                {
                    GanttItem item = Controller.CurrentView.ItemByRowIndex(i);
                    // A row with no item ends icon drawing for this row and every later row.
                    if (item == null) return;

                    int rx = dx;  // initial x

                    // With variable-height rows the top comes from the row info. With fixed rows
                    // it is computed as bar-area top + index × RowHeight + ScrollOffsetY.
                    int ry = Controller.CurrentView.HasVariableHeightRows
                        ? 1 + Controller.CurrentView.RowInfoByRowIndex(i).RowTop + VerticalOffset
                        : m_BarAreaTop + 1 + item.RowIndex * GanttSettings.RowHeight + ScrollOffsetY;

                    // cx collects the strip width first, so the background can be painted before
                    // any icon. The conditions below must stay in step with the drawing conditions
                    // further down, or the strip and the icons will not line up.
                    cx = 0;

                    switch (item.ItemType)
                    {
                        case GanttItemType.TaskItem:

                            TaskItem j = item as TaskItem;

                            if (j.Status != TaskItem.TaskStates.Done)
                            {
                                //                                    
                                // InsertIcons
                                //
                                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.OverDue) && j.IsOverDue) cx += 18;
                                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Happiness) && j.Happiness != 0) cx += 18;
                                // Priority always takes a slot for a task that is not Done,
                                // whatever its value.
                                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Priority)) cx += 18;
                            }
                            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Status) && j.Status != TaskItem.TaskStates.Steady) cx += 18;
                            if (j.Status != TaskItem.TaskStates.Done && GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Status) && j.Estimated)
                            {
                                cx += 18;
                            }
                            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.ASAP) && j.ASAP) cx += 18;
                            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.CustomIcons)) cx += j.Icons.Count * 18;
                            if (cx > 0)
                            {
                                // One extra slot of padding. For example, overdue plus priority
                                // gives 36 + 18 = 54 pixels.
                                cx += 18;

                                R = new Rectangle(ClientRectangle.X, ry, cx, GanttSettings.RowHeight - 1);
                                BGStyleRow.FillRectangle(gfx, R);
                            }

                            // Same order as the counting above: overdue, happiness, priority, then
                            // status, estimated, ASAP and custom icons. rx advances by one slot
                            // after each icon drawn.
                            if (j.Status != TaskItem.TaskStates.Done)
                            {
                                //
                                // icons
                                //
                                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.OverDue) && j.IsOverDue)
                                {
                                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.OverDue], new Rectangle(rx, ry + dy, 16, 16));
                                    rx += 18;
                                }
                                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Happiness))
                                {
                                    switch (j.Happiness)
                                    {
                                        case TaskItem.TaskHappiness.neutral:
                                            bi = null;
                                            break;

                                        case TaskItem.TaskHappiness.happy:
                                            bi = BuiltIn.Icons[BuiltInIcons.Happy];
                                            break;

                                        case TaskItem.TaskHappiness.unhappy:
                                            bi = BuiltIn.Icons[BuiltInIcons.Unhappy];
                                            break;
                                    }
                                    // bi stays null for neutral happiness, so no slot is used for
                                    // it.
                                    if (bi != null)
                                    {
                                        gfx.DrawIcon(bi, new Rectangle(rx, ry + dy, 16, 16));
                                        rx += 18;
                                    }
                                }
                                if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Priority))
                                {
                                    switch (j.Priority)
                                    {
                                        case TaskItem.TaskPriorities.Normal:
                                            bi = BuiltIn.Icons[BuiltInIcons.PriorityNormal];
                                            break;

                                        case TaskItem.TaskPriorities.High:
                                            bi = BuiltIn.Icons[BuiltInIcons.PriorityHigh];
                                            break;

                                        case TaskItem.TaskPriorities.Low:
                                            bi = BuiltIn.Icons[BuiltInIcons.PriorityLow];
                                            break;

                                        case TaskItem.TaskPriorities.Higher:
                                            bi = BuiltIn.Icons[BuiltInIcons.PriorityHigher];
                                            break;

                                        case TaskItem.TaskPriorities.Lower:
                                            bi = BuiltIn.Icons[BuiltInIcons.PriorityLower];
                                            break;
                                    }
                                    if (bi != null)
                                    {
                                        gfx.DrawIcon(bi, new Rectangle(rx, ry + dy, 16, 16));
                                        rx += 18;
                                    }
                                }
                            }
                            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.Status))
                            {
                                switch (j.Status)
                                {
                                    case TaskItem.TaskStates.Steady:
                                        bi = null;
                                        break;

                                    case TaskItem.TaskStates.Running:
                                        bi = BuiltIn.Icons[BuiltInIcons.StatusRunning];
                                        break;

                                    case TaskItem.TaskStates.Paused:
                                        bi = BuiltIn.Icons[BuiltInIcons.StatusPaused];
                                        break;

                                    case TaskItem.TaskStates.Waiting:
                                        bi = BuiltIn.Icons[BuiltInIcons.StatusWaiting];
                                        break;

                                    case TaskItem.TaskStates.Done:
                                        bi = BuiltIn.Icons[BuiltInIcons.StatusDone];
                                        break;

                                    case TaskItem.TaskStates.Cancelled:
                                        bi = BuiltIn.Icons[BuiltInIcons.StatusCancelled];
                                        break;

                                    case TaskItem.TaskStates.Approval:
                                        bi = BuiltIn.Icons[BuiltInIcons.StatusApproval];
                                        break;
                                }
                                if (bi != null)
                                {
                                    gfx.DrawIcon(bi, new Rectangle(rx, ry + dy, 16, 16));
                                    rx += 18;
                                }

                                // The estimated marker is drawn only when the status flag is on
                                // and the task is not Done.
                                if (j.Status != TaskItem.TaskStates.Done && j.Estimated)
                                {
                                    bi = BuiltIn.Icons[BuiltInIcons.Estimated];
                                    gfx.DrawIcon(bi, new Rectangle(rx, ry + dy, 16, 16));
                                    rx += 18;
                                }
                            }

                            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.ASAP) && j.ASAP)
                            {
                                gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Asap], new Rectangle(rx, ry + dy, 16, 16));
                                rx += 18;
                            }
                            if (GanttSettings.IconFlags.HasFlag(IconDisplayFlags.CustomIcons) && j.Icons != null)
                            {
                                foreach (Image img in j.Icons)
                                {
                                    // Custom images are drawn at the row top (ry) rather than
                                    // centred with dy like the built-in icons.
                                    gfx.DrawImage(img, new Rectangle(rx, ry, 16, 16));
                                    rx += 18;
                                }
                            }
                            break;

                        case GanttItemType.ResourceItem:

                            ResourceItem r = item as ResourceItem;
                            // continue moves on to the next row: resources without icons get
                            // neither a strip nor icons.
                            if (r.Icons == null || r.Icons.Count <= 0) continue;

                            rx = dx;

                            // This uses the row top computed above, which honours
                            // variable-height rows. Icons whose top lies outside the client area
                            // are skipped.
                            ry += dy;

                            //
                            // FEATURE: don't draw icons that are not visible
                            //
                            // note: maybe this would need be a setting because of
                            //       the possible print context 
                            //       and the possible scrolled state before printing
                            //
                            if (ry < 0 || ry > ClientRectangle.Bottom) continue;

                            //
                            // FEATURE: Draw the background, so that the task-icons are readable 
                            //
                            cx = r.Icons.Count * 18;
                            if (cx > 0)
                            {
                                cx += 18;

                                // ry already includes dy, so ry - dy gives back the row top for
                                // the strip.
                                R = new Rectangle(ClientRectangle.X, ry - dy, cx, GanttSettings.RowHeight - 1);
                                BGStyleRow.FillRectangle(gfx, R);
                            }

                            foreach (Image img in r.Icons)
                            {
                                gfx.DrawImage(img, new Rectangle(rx, ry, 16, 16));
                                rx += 18;
                            }
                            break;

                        case GanttItemType.GroupItem:

                            GroupItem g = item as GroupItem;
                            // Group rows work like resource rows: a strip sized to the icon count
                            // plus one slot, then one image per slot.
                            if (g.Icons == null || g.Icons.Count <= 0) continue;

                            rx = dx;

                            ry += dy;

                            //
                            // FEATURE: don't draw icons that are not visible
                            //
                            // note: maybe this would need be a setting because of
                            //       the possible print context 
                            //       and the possible scrolled state before printing
                            //
                            if (ry < 0 || ry > ClientRectangle.Bottom) continue;


                            //
                            // FEATURE: Draw the background, so that the task-icons are readable 
                            //
                            cx = g.Icons.Count * 18;
                            if (cx > 0)
                            {
                                cx += 18;

                                // ry - dy gives back the row top, as for resources.
                                R = new Rectangle(ClientRectangle.X, ry - dy, cx, GanttSettings.RowHeight - 1);
                                BGStyleRow.FillRectangle(gfx, R);
                            }

                            foreach (Image img in g.Icons)
                            {
                                gfx.DrawImage(img, new Rectangle(rx, ry, 16, 16));
                                rx += 18;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the header manager draw every header band and return where the bar area starts.
        /// When that position changes, the scrollbars are rebuilt and the controller is told,
        /// because row positions and scroll ranges depend on it.
        /// </summary>
        private void DrawHeaders(Graphics gfx, Rectangle Bounds)
        {
            // An infinite pixels-per-day value is a sign of an unusable date window. FixDateSpan
            // replaces undefined dates with a six-week window before the headers are laid out.
            if (double.IsInfinity(PixelsPerDay))
            {
                FixDateSpan();
            }

            int oldBarAreaTop = m_BarAreaTop;
            m_BarAreaTop = Controller.HeaderManager.DrawHeaders(this, gfx, Bounds);
            // The bar area takes the rest of the client height below the headers.
            m_BarAreaHeight = ClientRectangle.Height - m_BarAreaTop;
            if (m_BarAreaTop != oldBarAreaTop)
            {
                SetUpScrollbars();

                Controller.OnBarAreaTopChanged();
            }
        }

        /// <summary>
        /// Draws horizontal row separators across Bounds with the configured line style.
        /// </summary>
        private void DrawGridLines(Graphics gfx, Rectangle Bounds)
        {
            var pen = GanttSettings.GridLineStyle;

            // With variable-height rows it draws a line at each row offset, shifted by
            // VerticalOffset. The loop stops once a line lands past the client bottom or the
            // offsets run out; the clip hides anything below.
            if (Controller.CurrentView.HasVariableHeightRows)
            {
                int[] offsets = CurrentView.RowOffsets;
                int rowTop = CurrentView.RowIndexFromPoint(VerticalOffset, this);
                int rowMaxBottom = ClientRectangle.Bottom;

                int i = 0;
                int n = offsets.Length;
                while (rowTop <= rowMaxBottom && i < n)
                {
                    rowTop = offsets[i++] + VerticalOffset;
                    pen.DrawLine(gfx, Bounds.Left, rowTop, Bounds.Right, rowTop);
                }
            }
            else
            {
                int rowHeight = GanttSettings.RowHeight;
                // With fixed rows, lines are spaced RowHeight apart starting one row below
                // VerticalOffset. For example, offset 50 and height 20 give y = 70, 90, and so on.
                // Lines at or above the bar-area top are skipped so they never cross the headers.
                for (int y = VerticalOffset + rowHeight; y < Bounds.Bottom; y += rowHeight)
                {
                    if (y > m_BarAreaTop)
                    {
                        pen.DrawLine(gfx, Bounds.Left, y, Bounds.Right, y);
                    }
                }
            }
        }

        /// <summary>
        /// Clamps by substitution rather than by limit: any alpha outside 0–255 becomes fully
        /// opaque. For example, 300 and -5 both give 255, while 128 is kept.
        /// </summary>
        private Color GetSafeARGBColor(int alpha, Color color)
        {
            //
            // sanity checks
            //
            if ((alpha < 0) || (alpha > 255)) alpha = 255;

            return Color.FromArgb(alpha, color);
        }

        public void SelectAll() => CurrentView.SelectAll();

        public void SelectNone(bool clearRowIndices = true) => CurrentView.SelectNone(clearRowIndices);

        [Obsolete("Use SelectItem")]
        public void SelectGanttItem(GanttItem item, bool select = true)
        {
            SelectItem(item, select);
        }

        /// <summary>
        /// Does nothing for a null item. When selecting, it also records the item's row so the next
        /// search continues from there.
        /// </summary>
        public void SelectItem(GanttItem item, bool select = true)
        {
            if (item != null)
            {
                CurrentView.SelectItem(item, select);

                if (select && m_SearchSettings != null && item != null)
                {
                    m_SearchSettings.LastRowIndex = item.RowIndex;
                }
            }
        }

        public void InverseSelection()
        {
            CurrentView.InverseSelection();
        }

        public void SelectPath(TaskItem task)
        {
            CurrentView.SelectPath(task);
        }

        /// <summary>
        /// The view collapses first and the controller is notified afterwards, so handlers see the
        /// new row layout. ExpandAll follows the same order.
        /// </summary>
        public void CollapseAll()
        {
            CurrentView.CollapseAll();
            this.Controller.OnAfterCollapseAll();
        }

        public void ExpandAll()
        {
            CurrentView.ExpandAll();
            this.Controller.OnAfterExpandAll();
        }

        /// <summary>
        /// Finds the pixels-per-day limit for zooming in by asking each header band how much width
        /// it needs, measured on a temporary Graphics. With MaxZoomLevel set to Granularity, only
        /// the bands down to the model's granularity count. For example, Hour takes the larger of
        /// the day and hour needs. Granularities not listed fall back to 32.0. Any other setting
        /// uses the largest of the day, hour and minute needs.
        /// </summary>
        private double GetZoomMaxPixelsPerDay()
        {
            using (var g = this.CreateGraphics())
            {
                HeaderManager hm = Controller.HeaderManager;

                if (this.GanttSettings.MaxZoomLevel == ZoomLevels.Granularity)
                {
                    switch (Model.Granularity)
                    {
                        case Granularities.Day: return hm.DayHeader.NeededPixelsPerDay(this, g);
                        case Granularities.QuarterDay:
                        case Granularities.HalfDay:
                        case Granularities.Hour: return Math.Max(hm.DayHeader.NeededPixelsPerDay(this, g), hm.HourHeader.NeededPixelsPerDay(this, g));
                        case Granularities.TenMinutes:
                        case Granularities.FiveMinutes:
                        case Granularities.QuarterHour:
                        case Granularities.HalfHour:
                        case Granularities.Minute: return Math.Max(hm.DayHeader.NeededPixelsPerDay(this, g), Math.Max(hm.HourHeader.NeededPixelsPerDay(this, g), hm.MinuteHeader.NeededPixelsPerDay(this, g)));
                    }
                    return 32.0;
                }

                return Math.Max(
                        hm.DayHeader.NeededPixelsPerDay(this, g)
                    , Math.Max(
                        hm.HourHeader.NeededPixelsPerDay(this, g)
                      , hm.MinuteHeader.NeededPixelsPerDay(this, g)
                    )
                );
            }
        }

        /// <summary>
        /// A slave control in a vertical split passes the call to the controller's main
        /// GanttControl, so both panes scroll as one. Otherwise it steps up by SmallChange, never
        /// below Minimum.
        /// </summary>
        public void ScrollUp()
        {
            if (IsSlaveControl && Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
            {
                Controller.GanttControl.ScrollUp();
            }
            else
            {
                if (vScrollBar.Enabled || IsSlaveControl)
                    vScrollBar.Value = Math.Max(vScrollBar.Minimum, vScrollBar.Value - vScrollBar.SmallChange);
            }
        }

        public void ScrollDown()
        {
            if (IsSlaveControl && Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
            {
                Controller.GanttControl.ScrollDown();
            }
            else
            {
                // The upper bound is Maximum - LargeChange. For example, Value 90, SmallChange 10,
                // Maximum 100 and LargeChange 20 give min(80, 100) = 80.
                if (vScrollBar.Enabled || IsSlaveControl)
                    vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(vScrollBar.Maximum - vScrollBar.LargeChange, vScrollBar.Value + vScrollBar.SmallChange));
            }
        }

        public void ScrollPageUp()
        {
            if (IsSlaveControl && Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
            {
                Controller.GanttControl.ScrollPageUp();
            }
            else
            {
                // Pages up by LargeChange, clamped to Minimum, with the same forwarding for split
                // slaves.
                if (vScrollBar.Enabled || IsSlaveControl)
                    vScrollBar.Value = Math.Max(vScrollBar.Minimum, vScrollBar.Value - vScrollBar.LargeChange);
            }
        }

        public void ScrollPageDown()
        {
            if (IsSlaveControl && Controller.SplitViewController.SplitViewMode == SplitViewControllerClass.SplitViewModes.Vertical)
            {
                Controller.GanttControl.ScrollPageDown();
            }
            else
            {
                // Pages down by LargeChange, clamped to between Minimum and Maximum - LargeChange.
                if (vScrollBar.Enabled || IsSlaveControl)
                    vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(vScrollBar.Maximum - vScrollBar.LargeChange, vScrollBar.Value + vScrollBar.LargeChange));
            }
        }

        /// <summary>
        /// Moves the date window later while keeping its length. The step is DeltaDays / 24 days
        /// plus one granularity unit, where one unit is 1 / GetDayFactor day. Minute is used as the
        /// unit when MaxZoomLevel is Minute. For example, DeltaDays 48 with a day factor of 24
        /// moves the window by 2 + 1/24 days.
        /// </summary>
        public void ShiftLeft()
        {
            TimeSpan span = m_EndDate.Subtract(m_StartDate);
            double numDays = DeltaDays / 24.0;


            var c = this.GanttSettings.MaxZoomLevel == ZoomLevels.Minute ? Granularities.Minute : Model.Granularity;

            double num20 = 1.0 / GranularityHelpers.GetDayFactor(c);

            DateTime d = m_StartDate.AddDays(numDays + num20);    // left up
            DateTime d2 = d.Add(span);

            m_StartDate = d;
            m_EndDate = d2;

            // Every shift rebuilds the scrollbars and raises the horizontal-scroll notification
            // before repainting, so other panes can follow.
            SetUpScrollbars();

            Controller.OnHorizontalScrollChanged();

            Invalidate();
        }

        /// <summary>
        /// Moves the window exactly one day later, keeping its length.
        /// </summary>
        public void ShiftLeftDay()
        {
            System.TimeSpan ts = m_EndDate.Subtract(m_StartDate);
            DateTime d = m_StartDate.AddDays(1);    // left +1
            DateTime d2 = d.Add(ts);
            m_StartDate = d;
            m_EndDate = d2;

            SetUpScrollbars();

            Controller.OnHorizontalScrollChanged();

            Invalidate();
        }

        /// <summary>
        /// Moves the window earlier by DeltaDays / 24 days. Unlike ShiftLeft, no granularity unit
        /// is added.
        /// </summary>
        public void ShiftRight()
        {
            TimeSpan ts = m_EndDate.Subtract(m_StartDate);
            double num = DeltaDays / 24.0;

            DateTime d = m_StartDate.AddDays(0 - num);    // right down
            DateTime d2 = d.Add(ts);
            m_StartDate = d;
            m_EndDate = d2;

            SetUpScrollbars();

            Controller.OnHorizontalScrollChanged();

            Invalidate();
        }

        /// <summary>
        /// Moves the window exactly one day earlier, keeping its length.
        /// </summary>
        public void ShiftRightDay()
        {
            System.TimeSpan ts = m_EndDate.Subtract(m_StartDate);
            DateTime d = m_StartDate.AddDays(-1);    // right -1
            DateTime d2 = d.Add(ts);
            m_StartDate = d;
            m_EndDate = d2;

            SetUpScrollbars();

            Controller.OnHorizontalScrollChanged();

            Invalidate();
        }

        /// <summary>
        /// Narrows the window by 1/16 of its span at each end, so the span becomes 14/16. For
        /// example, 32 days loses 2 days on each side and becomes 28. Does nothing when zoom is
        /// disabled or the headers' maximum pixels per day has been reached.
        /// </summary>
        public void ZoomIn()
        {
            if ((!Controller.SettingsController.AllowZoom) || (PixelsPerDay >= GetZoomMaxPixelsPerDay())) return;

            var num1 = Math.Round(m_EndDate.Subtract(m_StartDate).TotalSeconds / 16); // 1/16
            DateTime d = m_StartDate.AddSeconds(num1);    // >>>-
            DateTime d2 = m_EndDate.AddSeconds(0 - num1);    // -<<<
            m_StartDate = d;
            m_EndDate = d2;

            SetUpScrollbars();
            Controller.OnZoomChanged(this);

            Invalidate();
        }

        public void ZoomOut()
        {
            // Stops at the configured minimum pixels per day, and also once the year header's
            // needed width is reached. Otherwise it widens the window by 1/16 of its span at each
            // end. For example, 32 days becomes 36.
            if ((!Controller.SettingsController.AllowZoom) || (PixelsPerDay <= Controller.SettingsController.MinPixelsPerDay)) return;

            using (var gfx = this.CreateGraphics())
            {
                if (this.PixelsPerDay <= Controller.HeaderManager.YearHeader.NeededPixelsPerDay(this, gfx)) return;
            }

            {
                var num1 = m_EndDate.Subtract(m_StartDate).TotalSeconds / 16; // 1/16

                DateTime d = m_StartDate.AddSeconds(0 - num1);   // <<<-
                DateTime d2 = m_EndDate.AddSeconds(num1);   // ->>>

                m_StartDate = d;
                m_EndDate = d2;
            }

            SetUpScrollbars();
            Controller.OnZoomChanged(this);

            Invalidate();
        }

        /// <summary>
        /// Sets the window directly, replaces undefined dates through FixDateSpan, and raises the
        /// zoom notification, because the scale can change.
        /// </summary>
        public void SetStartAndEndDate(DateTime startDate, DateTime endDate)
        {
            this.m_StartDate = startDate;
            this.m_EndDate = endDate;

            FixDateSpan();

            SetUpScrollbars();
            this.Invalidate();

            Controller.OnZoomChanged(this);
        }

        /// <summary>
        /// When either end is undefined, both are replaced by now ± 21 days. The time of day is
        /// kept, so the window is not aligned to midnight.
        /// </summary>
        public void FixDateSpan()
        {
            if (!m_StartDate.IsDefined() || !m_EndDate.IsDefined())
            {
                m_StartDate = System.DateTime.Now.AddDays(-21);
                m_EndDate = System.DateTime.Now.AddDays(21);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            bool ctrlPressed = (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control;
            bool altPressed = (System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == Keys.Alt;

            //
            // recognize the standard mode and process it differently
            //
            if (GanttSettings.MouseWheelMode == MouseWheelModes.Scroll ? !ctrlPressed && !altPressed : ctrlPressed || altPressed)
            {
                // Scrolling moves one SmallChange per wheel event, whatever the delta.
                if (e.Delta > 0)
                {
                    ScrollUp();
                }
                else
                {
                    ScrollDown();
                }
            }
            else if (e.Delta > 0)
            {
                // One zoom step per 120-unit notch, and at least one. For example, delta 240 gives
                // two ZoomIn calls, while delta 60 gives max(120, 60) / 120 = 1.
                for (int i = 0; i < System.Math.Max(120, e.Delta) / 120; i++)
                {
                    ZoomIn();
                }
            }
            else
            {
                for (int i = 0; i < System.Math.Max(120, System.Math.Abs(e.Delta)) / 120; i++)
                {
                    ZoomOut();
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, so KeyDown subscribers can set Handled and keep these
            // shortcuts from firing.
            base.OnKeyDown(e);

            if (e.Handled)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Shift+Delete or Ctrl+Delete cuts; a plain Delete deletes.
                    if (e.Shift || e.Control)
                    {
                        Cut();
                    }
                    else
                    {
                        Delete();
                    }
                    e.Handled = true;
                    break;

                case Keys.X:
                    if (e.Control)
                    {
                        Cut();
                        e.Handled = true;
                    }
                    break;

                case Keys.A:
                    if (e.Control)
                    {
                        SelectAll();
                        e.Handled = true;
                    }
                    break;

                case Keys.C:
                    if (e.Control)
                    {
                        Copy();
                        e.Handled = true;
                    }
                    break;

                case Keys.V:
                    if (e.Control)
                    {
                        Paste();
                        e.Handled = true;
                    }
                    break;

                // Ctrl+Insert copies and Shift+Insert pastes, alongside Ctrl+C and Ctrl+V.
                case Keys.Insert:
                    if (e.Control)
                    {
                        Copy();
                        e.Handled = true;
                    }
                    else if (e.Shift)
                    {
                        Paste();
                        e.Handled = true;
                    }
                    break;

                case Keys.Z:
                    if (e.Control)
                    {
                        Undo();
                        e.Handled = true;
                    }
                    break;
                case Keys.Y:
                    if (e.Control)
                    {
                        Redo();
                        e.Handled = true;
                    }
                    break;

                case Keys.T:
                    // Switching the view mode from the keyboard works only for the Gantt diagram
                    // and only when m_AllowChangeViewMode is set; otherwise the key stays
                    // unhandled.
                    if (e.Control && DiagramType == DiagramTypes.Gantt && m_AllowChangeViewMode)
                    {
                        ViewMode = ViewModes.Tasks;
                        e.Handled = true;
                    }
                    break;

                case Keys.R:
                    if (e.Control && DiagramType == DiagramTypes.Gantt && m_AllowChangeViewMode)
                    {
                        ViewMode = ViewModes.Resources;
                        e.Handled = true;
                    }
                    break;

                case Keys.M:
                    // Ctrl+M zooms to fit; Alt+M centres on now.
                    if (e.Control)
                    {
                        ZoomToFit();
                        e.Handled = true;
                    }
                    else if (e.Alt)
                    {
                        CenterNow();
                        e.Handled = true;
                    }
                    break;

                case Keys.Oemplus:
                    if (e.Control)
                    {
                        ExpandAll();
                        e.Handled = true;
                    }
                    break;

                case Keys.OemMinus:
                    if (e.Control)
                    {
                        CollapseAll();
                        e.Handled = true;
                    }
                    break;

                case Keys.F:
                    if (e.Control && CanSearch)
                    {
                        ShowSearchDialog();
                        e.Handled = true;
                    }
                    break;

                case Keys.F3:
                    // A plain F3 continues the last search when possible, and otherwise opens the
                    // search dialog.
                    if (!e.Control && !e.Alt && !e.Shift && CanSearch)
                    {
                        if (!CanSearchMore)
                        {
                            ShowSearchDialog();
                        }
                        else
                        {
                            Search();
                        }
                        e.Handled = true;
                    }
                    break;
            }
        }
    }
}
