/*
 * Lays out and paints ordinary task bars. PreRenderInternal runs first and stores each bar's
 * rectangle in item.Bounds from its dates and row; milestones are handed to PreRenderMilestone.
 * RenderPercentBar then reads those bounds to fill the finished share of the bar.
 */
using System;
using System.Linq;
using System.Drawing;
using IS.Foundation;
using System.Drawing.Drawing2D;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Renderer
{
    public class TaskItemRenderer : TaskItemRendererBase
    {
        public TaskItemRenderer(ViewModelBase view)
            : base(view)
        {

        }

        public override void PreRenderInternal(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            // Only items with a row index of 0 or more that are visible and expanded get new
            // bounds; other items keep their previous Bounds.
            if (item != null && item.RowIndex >= 0 && item.IsVisibleExpanded)
            {
                if (item.IsMilestone)
                {
                    PreRenderMilestone(gantt, item, gfx, Bounds);
                }
                else
                {
                    int left = gantt.Date2x(item.StartDate);
                    int right = gantt.Date2x(item.EndDateForRendering);

                    Rectangle rect = Rectangle.Empty;
                    // numy is the height left in the row beside the bar, and half of it goes above
                    // the bar to centre it. With RowHeight 24 and BarHeight 16, numy is 8 and the
                    // bar starts 4 px below the row top.
                    int numy = (int)(gantt.GanttSettings.RowHeight - gantt.GanttSettings.BarHeight);
                    RowInfo row = item.RowInfo(View);
                    if (gantt.HasVariableHeightRows)
                    {
                        // When the bar is at least as tall as the row, it fills the variable row's
                        // own height.
                        if (numy <= 0)
                        {
                            // Math.Max keeps the bar at least 1 px wide even when the end date
                            // maps at or before the start.
                            rect = new Rectangle(left, (row.RowTop + gantt.VerticalOffset), Math.Max(1, right - left), row.RowHeight);
                        }
                        else
                        {
                            rect = new Rectangle(left, (row.RowTop + gantt.VerticalOffset + (int)((double)numy / 2.0)), Math.Max(1, right - left), gantt.GanttSettings.BarHeight);
                        }
                    }
                    else
                    {
                        rect = new Rectangle((int)left, (row.RowTop + gantt.VerticalOffset + (int)((double)numy / 2.0)), Math.Max(1, (int)(right - left)), (int)(gantt.GanttSettings.RowHeight - numy));
                    }

                    // Moves the bar from diagram coordinates into the drawing area's coordinates.
                    rect.Offset(Bounds.Location);

                    item.Bounds = rect;
                }
            }
        }

        public override void RenderPercentBar(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds, BackgroundStyle percentBarStyle)
        {
            int left = item.Bounds.X;
            int top = item.Bounds.Y;
            int right = item.Bounds.Right;

            Rectangle Percentage;

            // With a positive deflate height, the percent bar is inset by half the deflate on each
            // axis, and splitting items are filled completely. A 100 px bar with deflate width 10
            // at 50 % gives a width of 90 × 0.5 − 1 = 44.
            if (gantt.GanttSettings.PercentBarDeflate.Height > 0)
            {
                Size deflate = gantt.GanttSettings.PercentBarDeflate;
                double pd = item.PercentDone;
                if (item.IsSplitting)
                {
                    pd = 1.0;
                }

                Percentage = new Rectangle(left + 1 + deflate.Width / 2, top + 1 + deflate.Height / 2, (int)((right - left - deflate.Width) * pd) - 1, (int)(gantt.GanttSettings.BarHeight - 1 - deflate.Height));
            }
            else
            {
                // Otherwise the inset is 1 px, so a 100 px bar at 25 % gives a width of 24.
                Percentage = new Rectangle(left + 1, top + 1, (int)((right - left) * item.PercentDone - 1.0), (int)(gantt.GanttSettings.BarHeight - 1));
            }
            // A width of zero or less, as at 0 % done, means nothing is filled.
            if (Percentage.Width > 0)
            {
                percentBarStyle.FillRectangle(gfx, Percentage);
            }
        }
    }
}
