/*
 * Draws a resource-plan view. Each resource row shows the tasks that overlap the visible date
 * range. When the view model enables it, a status strip under the row is colored by how much of
 * the resource is allocated over time. Render sets the order: styles are set up, availability is
 * painted as the backdrop, selected items are pre-rendered, dependency links are drawn before any
 * task bar, rows are drawn, and selected items are drawn last. RenderTaskStatus sweeps allocation
 * start and end dates into consecutive ranges of constant summed load, then paints each range with
 * a color and a percentage label. This renderer owns and disposes the label font and the
 * availability renderer.
 */
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace IS.Gantt.Renderer
{
    /// <summary>
    /// Renderer for resources
    /// </summary>
    public class ViewRendererResourcePlan : ViewRendererBase
    {
        private AvailibilityRenderer m_AvailabilityRenderer;
        private Font m_StatusBarFont { get; set; }
        /// <summary>
        /// Shared layout for the percentage labels: centered both ways within a segment and kept on
        /// one line.
        /// </summary>
        private StringFormat sf;
        /// <summary>
        /// Font used for the allocation percentage labels of the status row.
        /// </summary>
        public Font StatusBarFont
        {
            get
            {
                return m_StatusBarFont;
            }
            // Assigning a different font disposes the previous one, and the new font is disposed
            // in CleanupManagedResources, so the renderer takes ownership of whatever font is
            // assigned.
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
            // Replacing the availability renderer disposes the old instance, so the renderer owns
            // the one assigned here.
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
        public ViewRendererResourcePlan(ViewModelBase view) : base(view)
        {
            sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            sf.FormatFlags |= StringFormatFlags.NoWrap;

            // A relation renderer is created because Render draws predecessor links for this view.
            TaskItemRenderer = new TaskItemRendererResourcePlan(view);
            GroupItemRenderer = new GroupItemRendererResourcePlan(view);
            TaskRelationRenderer = new TaskRelationRenderer(view);

            // Labels use an 8-point regular font in the owning control's font family, whatever
            // size the control's own font is.
            m_StatusBarFont = new Font(View.GanttControl.Font.FontFamily, 8, FontStyle.Regular);
            m_AvailabilityRenderer = new AvailibilityRenderer(view);
        }

        /// <summary>
        /// Called at the start of every Render, so styles are refreshed from the control before
        /// anything is drawn.
        /// </summary>
        protected override void InitRendering(GanttControl gantt)
        {
            TaskItemRenderer.SetupStyles(gantt);
            GroupItemRenderer.SetupStyles(gantt);
            TaskRelationRenderer.SetupStyles(gantt);
            AvailabilityRenderer.SetupStyles(gantt);
        }

        public override void Render(GanttControl gantt, IEnumerable<GanttItem> items, IEnumerable<GanttItem> selecteditems, Graphics gfx, Rectangle Bounds)
        {
            InitRendering(gantt);
            // Availabilities are painted first, so every later drawing lies over them.
            m_AvailabilityRenderer.RenderAvailabilities(gantt, items, gfx, Bounds);

            // The visible span runs from x 0 to the width of Bounds. If either end maps to an
            // undefined date, nothing beyond the availabilities is drawn.
            DateTime minDate = gantt.x2Date(0);
            DateTime maxDate = gantt.x2Date(Bounds.Right - Bounds.Left);
            if (!minDate.IsDefined() || !maxDate.IsDefined()) return;

            // The view is expected to be a ResourcePlanViewModelClass. The status-row flag is read
            // once and used for all rows.
            var statusRow = View as ResourcePlanViewModelClass;
            bool bStatusRow = statusRow.AllocationStatusRowEnabled;

            bool bDependencies = gantt.Model.AllowDependencies;

            PreRenderSelectedItems(gantt, selecteditems, gfx, Bounds);
            // In this pass every task overlapping the window is pre-rendered, without the
            // ShouldRenderTask filter. A link is drawn to each non-null, unselected predecessor,
            // and that predecessor is pre-rendered first even if it lies outside the window.
            if (bDependencies)
            {
                items.OfType<ResourceItem>().ForEach(rowItem =>
                {
                    rowItem.TasksOverlappingWith(minDate, maxDate).ForEach(task =>
                    {
                        TaskItemRenderer.PreRender(gantt, task, gfx, Bounds);
                        task.Predecessors.ForEach(rel =>
                        {
                            if ((rel.Predecessor != default(TaskItem)) && (!rel.Predecessor.Selected))
                            {
                                TaskItemRenderer.PreRender(gantt, rel.Predecessor, gfx, Bounds);
                                TaskRelationRenderer.RenderDependency(gantt, rel.Predecessor, task, rel.IsCriticalPath, gfx, Bounds);
                            }
                        });
                    });
                });
            }

            items.ForEach(rowItem =>
            {
                if (rowItem.ItemType == GanttItemType.ResourceItem)
                {
                    (rowItem as ResourceItem).TasksOverlappingWith(minDate, maxDate).Where(t => ShouldRenderTask(gantt, t))
                    .ForEach(task =>
                    {
                        // PreRender runs here only when the dependency pass above did not already
                        // do it, so no task is pre-rendered twice in that case.
                        if (!bDependencies)
                            TaskItemRenderer.PreRender(gantt, task, gfx, Bounds);
                        TaskItemRenderer.Render(gantt, task, gfx, Bounds);
                    });
                    // The strip is drawn after the row's tasks, so it covers anything sharing its
                    // area.
                    if (bStatusRow)
                        RenderTaskStatus(gantt, rowItem as ResourceItem, gfx, Bounds);
                }
                else if (rowItem.ItemType == GanttItemType.GroupItem)
                {
                    if (ShouldRenderGroup(gantt, rowItem))
                        GroupItemRenderer.Render(gantt, rowItem as GroupItem, gfx, Bounds);
                }
            });

            // Selected items are drawn last so they appear above every row.
            RenderSelectedItems(gantt, selecteditems, gfx, Bounds);
        }

        /// <summary>
        /// Renders the allocation percentage status row for a resource
        /// </summary>
        /// <param name="gantt"></param>
        /// <param name="resource"></param>
        /// <param name="gfx"></param>
        /// <param name="Bounds"></param>
        protected virtual void RenderTaskStatus(GanttControl gantt, ResourceItem resource, Graphics gfx, Rectangle Bounds)
        {
            // A resource with no children draws nothing, not even the empty background strip.
            if (resource == null || resource.ChildCount == 0)
                return;

            DateTime minDate = gantt.x2Date(0);
            DateTime maxDate = gantt.x2Date(Bounds.Right - Bounds.Left);
            if (!minDate.IsDefined() || !maxDate.IsDefined())
                return;

            var allcations = resource.AllocationsItemsOverlappingWith(minDate, maxDate);
            // The background spans the resource's own dates clamped to the visible window, so it
            // never reaches past either edge.
            DateTime valueMinDate = resource.StartDate.Max(minDate);
            DateTime valueMaxDate = resource.EndDate.Min(maxDate);
            int valueStartX = gantt.Date2x(valueMinDate);
            int valueEndX = gantt.Date2x(valueMaxDate);

            int rowHeight = (View as ResourcePlanViewModelClass).AllocationStatusRowHeight;
            int rowSep = (View as ResourcePlanViewModelClass).AllocationStatusRowMarginBottom;
            // The strip sits at the bottom of the row. With RowBottom 100, height 14 and margin 2,
            // its top is 84, then shifted by the vertical scroll offset.
            int barTop = resource.RowInfo(View).RowBottom - (rowHeight + rowSep) + gantt.VerticalOffset;

            if (valueEndX-valueStartX > 0)
            {
                Rectangle areaFillBounds = new Rectangle(valueStartX, barTop, valueEndX - valueStartX, rowHeight);
                areaFillBounds.Offset(Bounds.Location);
                // The background uses the 0% color, so any stretch without allocations keeps that
                // color.
                using (SolidBrush backCol = new SolidBrush(PercentToColor(0)))
                    gfx.FillRectangle(backCol, areaFillBounds);
                gfx.DrawRectangle(Pens.DarkSlateGray, areaFillBounds);
            }
            if (allcations == null || !allcations.Any())
                return;

            // enddateslist holds the allocations open at the sweep point, and currUnits is their
            // summed units. The sweep treats Last as the open allocation that ends first, and
            // expects allocations in ascending start order.
            SortedAllocationList enddateslist = new SortedAllocationList();
            AllocationList outlist = new AllocationList();
            double currUnits = 0.0;
            DateTime startEvent = DateTime.MinValue;
            // Example: A from day 1 to day 5 at 0.5 and B from day 3 to day 8 at 0.5 yield three
            // ranges: day 1 to 3 at 0.5, day 3 to 5 at 1.0, and day 5 to 8 at 0.5. Allocations
            // with a null Task are ignored.
            allcations.Where(ra => ra.Task != null).ForEach(item =>
            {
                // The first allocation has nothing before it to close; it only opens.
                if (startEvent != DateTime.MinValue)
                {
                    // Each open allocation ending at or before this start is closed. The range up
                    // to its end is emitted at the current load, then its units are subtracted. A
                    // zero-length range is never emitted.
                    while ((enddateslist.Count > 0) && (enddateslist.Last.EndDate <= item.StartDate))
                    {
                        if (startEvent != enddateslist.Last.EndDate)
                            outlist.AddOrUpdateLast(new AllocationRange(startEvent, enddateslist.Last.EndDate, currUnits));
                        startEvent = enddateslist.Last.EndDate;
                        currUnits -= enddateslist.Last.Units;
                        enddateslist.RemoveLast();
                    }
                    // If allocations are still open, the stretch up to the new start is emitted at
                    // the unchanged load. If none are open, the gap is skipped and shows the
                    // background color.
                    if ((enddateslist.Count > 0) && (startEvent != item.StartDate))
                        outlist.AddOrUpdateLast(new AllocationRange(startEvent, item.StartDate, currUnits));
                }

                enddateslist.Add(new AllocationRange(item.StartDate, item.EndDate, item.Unit));
                currUnits += item.Unit;
                startEvent = item.StartDate;
            });
            // After the last start, the allocations still open are closed one by one, each closing
            // emitting one range as the load steps down.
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

                // Ranges narrower than one pixel are skipped entirely, label included.
                if (endX - startX <= 0)
                    continue;

                Rectangle drawBounds = new Rectangle(startX, barTop, endX - startX, rowHeight);
                drawBounds.Offset(Bounds.Location);
                Color barColor = PercentToColor(kv.Units);
                // Transparency adds to the brightness. An opaque color of lightness 0.5 scores 0.5
                // and gets white text. The same color at alpha 128 scores about 1.0 and gets black
                // text.
                double brightness = barColor.GetBrightness() + (1.0 - (barColor.A / 255.0));

                Brush tCol = (brightness > 0.75) ? Brushes.Black : Brushes.White;

                using (SolidBrush barCol = new SolidBrush(PercentToColor(kv.Units)))
                {
                    gfx.FillRectangle(barCol, drawBounds);
                    gfx.DrawRectangle(Pens.DarkSlateGray, drawBounds);
                }

                // Black dividers mark both edges of each segment, shifted into Bounds
                // horizontally.
                startX += Bounds.Left;
                endX += Bounds.Left;
                gfx.DrawLine(Pens.Black, startX, barTop, startX, barTop + rowHeight);
                gfx.DrawLine(Pens.Black, endX, barTop, endX, barTop + rowHeight);

                // Units are shown as a whole percentage, so 1.25 becomes "125%". The label is
                // drawn only when its measured width is less than the segment width.
                string pct = String.Format("{0}%", (kv.Units * 100.0).ToString("n0"));
                if (gfx.MeasureString(pct, m_StatusBarFont).Width < drawBounds.Width)
                    gfx.DrawString(pct, m_StatusBarFont,
                        tCol, drawBounds, sf);
            }
        }

        /// <summary>
        /// Disposes the owned font and availability renderer before the base cleanup.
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
