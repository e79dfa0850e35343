/*
 * Draws a resources view. Task rows show their bars and baselines. Resource rows show an
 * allocation band whose segments are colored by the summed units of the allocations active in each
 * stretch of time. Render sets up styles, paints availabilities as the backdrop, pre-renders
 * selected items, handles each row by item type and draws selected items last.
 * RenderResourceAllocations records the resource's bar rectangle and raises the control's
 * BarAreaHeight. It then builds load ranges with the same start/end sweep the resource-plan
 * renderer uses and paints each range with a color and a label. The label font and availability
 * renderer are owned and disposed here.
 */
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IS.Gantt.Renderer
{
    /// <summary>
    /// Renderer for resources
    /// </summary>
    public class ViewRendererResources : ViewRendererBase
    {
        private AvailibilityRenderer m_AvailabilityRenderer;
        private Font m_StatusBarFont { get; set; }
        /// <summary>
        /// Shared label layout: centered both ways and never wrapped, reused for every segment.
        /// </summary>
        private StringFormat sf;
        /// <summary>
        /// Font used for the allocation percentage labels.
        /// </summary>
        public Font StatusBarFont
        {
            get
            {
                return m_StatusBarFont;
            }
            // The previous font is disposed when a different one is assigned, and the current one
            // is disposed on cleanup, so the renderer takes ownership of the assigned font.
            set
            {
                if (m_StatusBarFont != value)
                {
                    if (m_StatusBarFont != null)
                        m_StatusBarFont.Dispose();
                    m_StatusBarFont = value;
                }
            }
        }

        /// <summary>
        /// Renders availabilities for the resource rows
        /// </summary>
        public AvailibilityRenderer AvailabilityRenderer
        {
            get
            {
                return m_AvailabilityRenderer;
            }
            // Replacing the availability renderer disposes the old one; the renderer owns the
            // assigned instance.
            set
            {
                if (m_AvailabilityRenderer != value)
                {
                    if (m_AvailabilityRenderer != null)
                        m_AvailabilityRenderer.Dispose();
                    m_AvailabilityRenderer = value;
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        public ViewRendererResources(ViewModelBase view) : base(view)
        {
            sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            sf.FormatFlags |= StringFormatFlags.NoWrap;

            // No relation renderer is created, and Render draws no dependency links in this view.
            TaskItemRenderer = new TaskItemRenderer(view);
            GroupItemRenderer = new GroupItemRenderer(view);

            // Labels use 8-point regular text in the control's font family.
            m_StatusBarFont = new Font(View.GanttControl.Font.FontFamily, 8, FontStyle.Regular);
            m_AvailabilityRenderer = new AvailibilityRenderer(view);
        }

        /// <summary>
        /// Runs at the start of each Render so styles follow the control's current settings.
        /// </summary>
        protected override void InitRendering(GanttControl gantt)
        {
            TaskItemRenderer.SetupStyles(gantt);
            GroupItemRenderer.SetupStyles(gantt);
            AvailabilityRenderer.SetupStyles(gantt);
        }

        public override void Render(GanttControl gantt, IEnumerable<GanttItem> items, IEnumerable<GanttItem> selecteditems, Graphics gfx, Rectangle Bounds)
        {
            InitRendering(gantt);
            // Availabilities go down first, beneath every bar and band.
            m_AvailabilityRenderer.RenderAvailabilities(gantt, items, gfx, Bounds);

            // If either edge of the visible area maps to an undefined date, only the
            // availabilities are drawn.
            DateTime minDate = gantt.x2Date(0);
            DateTime maxDate = gantt.x2Date(Bounds.Right - Bounds.Left);

            if (!minDate.IsDefined() || !maxDate.IsDefined()) return;

            PreRenderSelectedItems(gantt, selecteditems, gfx, Bounds);

            items.ForEach(rowItem =>
            {
                // Only task and resource rows draw anything. Group items and any other type pass
                // through the switch untouched.
                switch (rowItem.ItemType)
                {
                    case GanttItemType.TaskItem:

                        var task = rowItem as TaskItem;
                        // ShouldRenderTask gates only the task bar. Baselines are drawn whenever
                        // the task has any.
                        if (ShouldRenderTask(gantt, task))
                        {
                            TaskItemRenderer.PreRender(gantt, task, gfx, Bounds);
                            TaskItemRenderer.Render(gantt, task, gfx, Bounds);
                        }
                        if (!task.BaselineItems.IsNullOrEmpty())
                        {
                            task.BaselineItems.ForEach(bli =>
                            {
                                BaselineItemRenderer.Render(gantt, bli, rowItem as TaskItem, gfx, Bounds);
                            });
                        }
                        break;
                    case GanttItemType.ResourceItem:
                        // Resource rows get the allocation band instead of a task bar.
                        RenderResourceAllocations(gantt, rowItem as ResourceItem, gfx, Bounds);
                        break;
                }
            });

            RenderSelectedItems(gantt, selecteditems, gfx, Bounds);
        }

        /// <summary>
        /// Draws the resource allocation bands
        /// </summary>
        /// <param name="gantt"></param>
        /// <param name="resource"></param>
        /// <param name="gfx"></param>
        /// <param name="Bounds"></param>
        protected virtual void RenderResourceAllocations(GanttControl gantt, ResourceItem resource, Graphics gfx, Rectangle Bounds)
        {
            if (resource == null)
                return;

            RowInfo rowInfo = resource.RowInfo(View);

            // The rectangle is updated only for a visible resource with a row index of 0 or more
            // and both dates defined. Otherwise resource.Bounds keeps its earlier value.
            if (resource.Visible && (resource.RowIndex >= 0))
            {
                if (resource.StartDate.IsDefined() && resource.EndDate.IsDefined())
                {
                    int barStartX = gantt.Date2x(resource.StartDate);
                    int barEndX = gantt.Date2x(resource.EndDate);
                    int resourceBarHeight = 4;
                    // The bar is 8 pixels high (twice 4) and centered in the row. With RowTop 40
                    // and RowHeight 24, its top is 40 + (24 - 8) / 2 = 48, plus the scroll offset.
                    int resourceBarTop = rowInfo.RowTop + gantt.VerticalOffset + (int)((rowInfo.RowHeight - (resourceBarHeight * 2)) / 2.0);
                    // BarAreaHeight only grows, so after a pass it is at least the largest bar top
                    // seen.
                    if (resourceBarTop > gantt.BarAreaHeight)
                        gantt.BarAreaHeight = resourceBarTop;
                    Rectangle resourceBounds = new Rectangle(barStartX, resourceBarTop, barEndX - barStartX, resourceBarHeight * 2);
                    resourceBounds.Offset(Bounds.Location);
                    // The rectangle is stored on the resource, not drawn.
                    resource.Bounds = resourceBounds;
                    resource.Bounds.Inflate(0, 4);
                }
            }

            // A resource without children stops after its rectangle is recorded, with no band.
            if (resource.ChildCount == 0)
                return;

            DateTime minDate = gantt.x2Date(0);
            DateTime maxDate = gantt.x2Date(Bounds.Right - Bounds.Left);
            var allocations = resource.AllocationsItemsOverlappingWith(minDate, maxDate);
            // The band's background spans the children's earliest to latest dates and is not
            // clamped to the window.
            DateTime valueMinDate = resource.ChildItemsMinDate;
            DateTime valueMaxDate = resource.ChildItemsMaxDate;
            int valueStartX = gantt.Date2x(valueMinDate);
            // A start at exactly x 0 becomes -1, so the fill begins one pixel further left and its
            // outline's left edge is drawn at -1.
            if (valueStartX == 0)
                valueStartX = -1;
            int valueEndX = gantt.Date2x(valueMaxDate);

            int barHeight = gantt.GanttSettings.BarHeight;
            int barSep = (gantt.GanttSettings.RowHeight - barHeight) / 2;
            // The band is bottom-aligned. With RowHeight 24 and BarHeight 16, the gap is 4, so its
            // top is 20 above RowBottom, plus the scroll offset.
            int barTop = rowInfo.RowBottom - (barHeight + barSep) + gantt.VerticalOffset;

            if (valueEndX - valueStartX > 0)
            {
                Rectangle areaFillBounds = new Rectangle(valueStartX, barTop, valueEndX - valueStartX, barHeight);
                areaFillBounds.Offset(Bounds.Location);
                // The background gets the 0% color, which remains wherever no allocation is
                // active.
                using (SolidBrush backCol = new SolidBrush(PercentToColor(0)))
                    gfx.FillRectangle(backCol, areaFillBounds);
                gfx.DrawRectangle(Pens.DarkSlateGray, areaFillBounds);
            }
            
            // With no allocations in the window, only that background is left.
            if ((allocations == null) || (!allocations.Any()))
                return;

            // Open allocations live in enddateslist, with Last treated as the one ending first.
            // currUnits is their summed units. Allocations are expected in ascending start order.
            SortedAllocationList enddateslist = new SortedAllocationList();
            AllocationList outlist = new AllocationList();
            double currUnits = 0.0;
            DateTime startEvent = DateTime.MinValue;
            foreach (IResourceAllocation item in allocations)
            {
                // Null allocations are skipped. Unlike the resource-plan renderer, an allocation
                // without a task still counts.
                if (item == default(IResourceAllocation))
                    continue;
                if (startEvent != DateTime.MinValue)
                {
                    // Each open allocation ending at or before this start is closed: the range up
                    // to its end is emitted at the current load, then its units are removed.
                    // Zero-length ranges are not emitted.
                    while ((enddateslist.Count > 0) && (enddateslist.Last.EndDate <= item.StartDate))
                    {
                        if (startEvent != enddateslist.Last.EndDate)
                            outlist.AddOrUpdateLast(new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits));
                        startEvent = enddateslist.Last.EndDate;
                        currUnits -= enddateslist.Last.Units;
                        enddateslist.RemoveLast();
                    }
                    // While allocations remain open, the stretch up to the new start keeps the
                    // current load. When none are open, the gap is left as background.
                    if ((enddateslist.Count > 0) && (startEvent != item.StartDate))
                        outlist.AddOrUpdateLast(new AllocationRange(startEvent, item.StartDate, currUnits));
                }

                enddateslist.Add(new AllocationRange(item.StartDate, item.EndDate, item.Unit));
                currUnits += item.Unit;
                startEvent = item.StartDate;
            }

            // The allocations still open are then closed in end order. For example, A from 1 to 5
            // at 0.5 and B from 3 to 8 at 0.5 yield 0.5, 1.0 and 0.5 ranges.
            while (enddateslist.Count > 0)
            {
                if (startEvent != enddateslist.Last.EndDate)
                    outlist.AddOrUpdateLast(new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits));
                startEvent = enddateslist.Last.EndDate;
                currUnits -= enddateslist.Last.Units;
                enddateslist.RemoveLast();
            }

            if (outlist.Count <= 0)
                return;

            foreach (AllocationRange kv in outlist)
            {
                int startX = gantt.Date2x(kv.StartDate);
                int endX = gantt.Date2x(kv.EndDate);

                // Ranges under one pixel wide are skipped.
                if (endX - startX <= 0)
                    continue;

                Rectangle drawBounds = new Rectangle(startX, barTop, endX - startX, barHeight);
                drawBounds.Offset(Bounds.Location);
                Color barColor = PercentToColor(kv.Units);
                // Adding transparency to lightness means faint colors count as bright. Above 0.75
                // the text turns black, otherwise white.
                double brightness = barColor.GetBrightness() + (1.0 - (barColor.A / 255.0));

                Brush tCol = (brightness > 0.75) ? Brushes.Black : Brushes.White;

                using (SolidBrush barCol = new SolidBrush(PercentToColor(kv.Units)))
                {
                    gfx.FillRectangle(barCol, drawBounds);
                    gfx.DrawRectangle(Pens.DarkSlateGray, drawBounds);
                }

                // Segment edges get black dividers, moved into Bounds horizontally.
                startX += Bounds.Left;
                endX += Bounds.Left;
                gfx.DrawLine(Pens.Black, startX, barTop, startX, barTop + barHeight);
                gfx.DrawLine(Pens.Black, endX, barTop, endX, barTop + barHeight);

                // The whole-number percentage, for example "75%" for 0.75, is drawn only if it is
                // narrower than the segment.
                string pct = String.Format("{0}%", (kv.Units * 100.0).ToString("n0"));
                if (gfx.MeasureString(pct, m_StatusBarFont).Width < drawBounds.Width)
                    gfx.DrawString(pct, m_StatusBarFont,
                        tCol, drawBounds, sf);
            }
        }

        /// <summary>
        /// The owned font and availability renderer are disposed before the base cleanup runs.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            if (m_StatusBarFont != default(Font))
                m_StatusBarFont.Dispose();
            if (m_AvailabilityRenderer != default(AvailibilityRenderer))
                m_AvailabilityRenderer.Dispose();

            base.CleanupManagedResources();
        }

    }
}
