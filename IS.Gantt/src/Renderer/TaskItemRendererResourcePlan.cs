/*
 * Lays out task bars for the resource plan renderer and paints their progress marker.
 * PreRenderInternal turns the start and end dates into x positions and picks a vertical band by
 * row mode. It stores the result, offset by the clip rectangle's location, in item.Bounds, and
 * sends milestones to the base diamond layout. RenderPercentBar then reads those bounds.
 */
using System;
using System.Drawing;
using System.Linq;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Renderer
{
    public class TaskItemRendererResourcePlan : TaskItemRendererBase
    {
        public TaskItemRendererResourcePlan(ViewModelBase view) : base(view)
        {
        }

        public override void PreRenderInternal(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            if (item == null || item.RowIndex < 0 || !item.IsVisibleExpanded)
                return;

            if (item.IsMilestone)
            {
                PreRenderMilestone(gantt, item, gfx, Bounds);
                return;
            }

            int x, optRowSpace;
            Rectangle bounds = Rectangle.Empty;
            optRowSpace = gantt.GanttSettings.RowHeight - gantt.GanttSettings.BarHeight;

            var rowInfo = item.RowInfo(View);

            x = gantt.Date2x(item.StartDate);
            // Width is the end x minus the start x, kept at least 1, so zero-length or reversed
            // spans still get a one-pixel bar.
            int x1 = gantt.Date2x(item.EndDate);
            if (gantt.HasVariableHeightRows)
            {
                if (gantt.DiagramType != GanttControl.DiagramTypes.ResourcePlan)
                {
                    bounds = optRowSpace <= 0 ? new Rectangle(x, rowInfo.RowTop + gantt.VerticalOffset,
                        Math.Max(1, (x1 - x)), rowInfo.RowHeight) :
                        new Rectangle(x, rowInfo.RowTop + gantt.VerticalOffset + (int)(optRowSpace / 2.0),
                        Math.Max(1, (x1 - x)), gantt.GanttSettings.BarHeight);
                }
                else
                {
                    // Bars stack by sub-row with half the spare row space above and below each
                    // one: RowHeight 30, BarHeight 20 and sub-row 1 give a top 3*5 + 20 = 35 below
                    // the row top. The index is clamped to the resource's sub-row count, which
                    // comes from the row under the item while dragging.
                    int numSubRows = 0;
                    int subRowIndex = item.SubRowIndex;
                    int ky1;


                    if (item.Resources.Any())
                    {
                        var res = item.Resources.First().Resource;

                        if (gantt.IsBarMoving)
                        {
                            var vmir = gantt.ItemByRowIndex(item.RowIndex);
                            if (vmir != null && vmir.ItemType == GanttItemType.ResourceItem)
                                res = (ResourceItem)vmir;
                        }


                        numSubRows = res.SubRowCount;

                    }
                    if (subRowIndex > numSubRows)
                        subRowIndex = numSubRows;
                    ky1 = (subRowIndex * 2 + 1) * (optRowSpace / 2) + subRowIndex * gantt.GanttSettings.BarHeight;

                    bounds = new Rectangle(x,
                        rowInfo.RowTop + ky1 + gantt.VerticalOffset, Math.Max(1, x1 - x),
                        gantt.GanttSettings.BarHeight);
                }
            }
            else
            {
                // Fixed-height rows center the BarHeight band, so RowHeight 30 and BarHeight 20
                // put the bar 5 below the row top.
                bounds = new Rectangle(x,
                    rowInfo.RowTop + gantt.VerticalOffset + (int)(optRowSpace / 2.0),
                    Math.Max(1, (x1 - x)), gantt.GanttSettings.RowHeight - optRowSpace);
            }

            bounds.Offset(Bounds.Location);
            item.Bounds = bounds;
        }

        public override void RenderPercentBar(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds, BackgroundStyle percentBarStyle)
        {
            // The progress marker is a red strip up to 4 pixels wide inside the left edge, rising
            // from the bottom in proportion to PercentDone. Height 20 at 0.25 gives 5 pixels, and
            // a rounded height of 0 draws nothing.
            var percentBarHeight = (int)Math.Round(item.Bounds.Height * item.PercentDone);
            if ( percentBarHeight >0 )
            {
                Rectangle percentBarRectangle = new Rectangle(item.Bounds.Left + 1, item.Bounds.Bottom - percentBarHeight,
                    Math.Min(4, item.Bounds.Width), percentBarHeight);
                gfx.FillRectangle(Brushes.Red, percentBarRectangle);
            }
        }
    }
}
