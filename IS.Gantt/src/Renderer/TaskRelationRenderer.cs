using System;
using System.Drawing;

namespace IS.Gantt.Renderer;

/// <summary>
/// Draws dependency lines as orthogonal segments that end in a filled arrow, picking the route from
/// where the two task bars sit relative to each other.
/// </summary>
public class TaskRelationRenderer : RendererBase
{
    protected ArrowRenderer m_ArrowRenderer;

    /// <summary>
    /// The arrow width is truncated to whole pixels and serves both as the arrow size and as the
    /// minimum gap used when choosing a route.
    /// </summary>
    protected int ArrowWidth => (int)m_ArrowRenderer.Width;

    public override void SetupStyles(GanttControl gantt)
    {
        base.SetupStyles(gantt);
        if (gantt.GanttSettings != null)
        {
            // Without settings the arrow keeps the width of 8 given in the constructor.
            m_ArrowRenderer.Width = gantt.GanttSettings.TaskRelationLineArrowWidth;
        }
    }

    public TaskRelationRenderer(Controller.ViewModelBase view)
        : base(view)
    {
        m_ArrowRenderer = new ArrowRenderer(8f, 1f, bLeft: true, 0);
    }

    /// <summary>
    /// bDimmed has no effect on the returned style; only the critical-path flag and setting choose
    /// between the two line styles.
    /// </summary>
    protected virtual LineStyle GetDependencyLineStyle(GanttControl gantt, bool bDimmed, bool CriticalPath)
    {
        if (CriticalPath && gantt.GanttSettings.ShowCriticalPath)
        {
            return gantt.GanttSettings.CriticalPathLineStyle;
        }

        return gantt.GanttSettings.RelationLineStyle;
    }

    /// <summary>
    /// Render a relational dependency line from one task item to another. The line is rendered if it is on the
    /// critical path or if the area spanned by both items intersects the given bounds.
    /// </summary>
    /// <param name="gantt">The gantt control being drawn.</param>
    /// <param name="item1">The task item the line starts at.</param>
    /// <param name="item2">The task item the arrow at the end of this line points to.</param>
    /// <param name="CriticalPath"></param>
    /// <param name="gfx">The Graphics object to draw to.</param>
    /// <param name="Bounds">The area being drawn.</param>
    public virtual void RenderDependency(GanttControl gantt, TaskItem item1, TaskItem item2, bool CriticalPath, Graphics gfx, Rectangle Bounds)
    {
        // A null end or a task related to itself draws nothing.
        if (item1 == null || item2 == null || item1.Key == item2.Key)
        {
            return;
        }

        // The caller's flag is overwritten, so a line counts as critical only when both tasks are
        // on the critical path.
        CriticalPath = item1.IsCriticalPath && item2.IsCriticalPath;

        // A negative row index means a task has no row in the view, so there is no position to
        // draw between.
        if (item1.RowIndex < 0 || item2.RowIndex < 0)
        {
            return;
        }

        // Critical-path lines skip this clip test and are always drawn; other lines are drawn only
        // if the rectangle spanning both bars touches the area being drawn.
        if (!CriticalPath && Rectangle.Union(item1.Bounds, item2.Bounds).IntersectsWith(Bounds) == false)
        {
            return;
        }

        bool bDimmed = false;
        // With path dimming on, one focused task selected in the Gantt view hides every line
        // outside that task's connected component rather than dimming it.
        if (gantt.GanttSettings.PathDimming && gantt.ViewMode == GanttControl.ViewModes.Tasks &&
            gantt.LastSelectedItem != null && gantt.LastSelectedItem.ItemType == GanttItemType.TaskItem &&
            gantt.SelectedItemsCount == 1 && gantt.Focused)
        {
            if (((TaskItem)gantt.LastSelectedItem).ConnectedComponentIndex != item1.ConnectedComponentIndex)
            {
                return;
            }

            bDimmed = false;
        }
        else
        {
            bDimmed = false;
        }

        int nArrowWidth = ArrowWidth;

        int ItemLeft;
        int ItemRight;

        // For a milestone both target columns are its centre, so a line on either side ends at the
        // diamond's middle.
        if (item2.IsMilestone)
        {
            ItemLeft = item2.Bounds.X + (int)((double)item2.Bounds.Width / 2.0);
            ItemRight = ItemLeft;
        }
        else
        {
            // For a bar the target columns are inset by one arrow width from each end, e.g. X=100,
            // width 60, arrow 8 gives 108 and 152.
            ItemLeft = item2.Bounds.X + nArrowWidth;
            ItemRight = item2.Bounds.X + item2.Bounds.Width - nArrowWidth;
        }

        // When item text is displayed, the right-hand route is never chosen, presumably because
        // text to the right of the bar occupies that space.
        if (gantt.GanttSettings.ItemTextDisplay != GanttControl.ItemTextDisplayModes.None)
        {
            if (item1.RowIndex == item2.RowIndex)
            {
                DrawDependencySameRow(gantt, item1, item2, CriticalPath, gfx, bDimmed);
            }
            else if (item1.Bounds.X - (ArrowWidth + 2) > ItemLeft)
            {
                DrawDependencyLeft(gantt, item1, item2, CriticalPath, gfx, bDimmed);
            }
            else if (item1.Bounds.X + item1.Bounds.Height + ArrowWidth + 2 < item2.Bounds.X)
            {
                DrawDependencyDown(gantt, item1, item2, CriticalPath, gfx, bDimmed);
            }
            else
            {
                DrawDependencyCase(gantt, item1, item2, CriticalPath, gfx, bDimmed);
            }
        }
        else if (item1.RowIndex == item2.RowIndex)
        {
            DrawDependencySameRow(gantt, item1, item2, CriticalPath, gfx, bDimmed);
        }
        else if (item1.Bounds.X + item1.Bounds.Width + ArrowWidth + 2 < ItemRight)
        {
            DrawDependencyRight(gantt, item1, item2, CriticalPath, gfx, bDimmed);
        }
        else if (item1.Bounds.X - (ArrowWidth + 2) > ItemLeft)
        {
            DrawDependencyLeft(gantt, item1, item2, CriticalPath, gfx, bDimmed);
        }
        else if (item1.Bounds.X + item1.Bounds.Height + ArrowWidth + 2 < item2.Bounds.X)
        {
            DrawDependencyDown(gantt, item1, item2, CriticalPath, gfx, bDimmed);
        }
        else
        {
            DrawDependencyCase(gantt, item1, item2, CriticalPath, gfx, bDimmed);
        }
    }

    /// <summary>
    /// Draws a task dependency line that leaves item1 at the middle of its right side, runs right
    /// and then turns with an arrow towards the top (or bottom, when item2 lies above) of item2.
    /// </summary>
    /// <param name="item1"></param>
    /// <param name="item2"></param>
    /// <param name="CriticalPath"></param>
    /// <param name="gfx"></param>
    /// <param name="bDimmed"></param>
    public virtual void DrawDependencyRight(GanttControl gantt, TaskItem item1, TaskItem item2, bool CriticalPath, Graphics gfx, bool bDimmed)
    {
        int num = ArrowWidth;
        // Starts at the vertical middle of item1's right edge.
        Point point = new Point(item1.Bounds.Right, item1.Bounds.Top + (int)((double)item1.Bounds.Height / 2.0));
        // The arrow tip sits one pixel above item2, at its centre for a milestone or half a bar
        // height in from its left edge otherwise.
        Point point2 = ((!item2.IsMilestone) ? new Point(item2.Bounds.Left + (int)((double)item2.Bounds.Height / 2.0), item2.Bounds.Top - 1) : new Point(item2.Bounds.Left + (int)((double)item2.Bounds.Width / 2.0), item2.Bounds.Top - 1));

        // When item2 is in a row above, the arrow points up into item2's bottom edge instead.
        if (item2.RowIndex < item1.RowIndex)
        {
            point2.Y = item2.Bounds.Bottom;
        }

        // Keeps at least one arrow width of horizontal run so the turn and arrowhead do not sit on
        // item1's edge.
        if (point2.X - point.X < num)
        {
            point2.X = point.X + num;
        }

        Point[] points = new Point[2]
        {
            point, new Point(point2.X, point.Y)
        };
        LineStyle dependencyLineStyle = GetDependencyLineStyle(gantt, bDimmed, CriticalPath);
        using (Pen pen = dependencyLineStyle.GetPen())
        {
            gfx.DrawLines(pen, points);
            ArrowRenderer arrowRenderer = new ArrowRenderer(ArrowWidth, 1f, bLeft: true, 0);
            using SolidBrush solidBrush = new SolidBrush(dependencyLineStyle.Color);

            arrowRenderer.DrawArrow(gfx, pen, solidBrush, new PointF(point2.X, point.Y), new PointF(point2.X, point2.Y));
        }
    }

    /// <summary>
    /// Draws a task dependency line that leaves item1 at the middle of its left side, runs left
    /// and then turns with an arrow towards the top (or bottom, when item2 lies above) of item2.
    /// </summary>
    /// <param name="item1"></param>
    /// <param name="item2"></param>
    /// <param name="CriticalPath"></param>
    /// <param name="gfx"></param>
    /// <param name="bDimmed"></param>
    public virtual void DrawDependencyLeft(GanttControl gantt, TaskItem item1, TaskItem item2, bool CriticalPath, Graphics gfx, bool bDimmed)
    {
        Point point = new Point(item1.Bounds.Left, item1.Bounds.Top + (int)((double)item1.Bounds.Height / 2.0));
        Point point2 = ((!item2.IsMilestone) ? new Point(item2.Bounds.Left + (int)((double)item2.Bounds.Height / 2.0), item2.Bounds.Top - 1) : new Point(item2.Bounds.Left + (int)((double)item2.Bounds.Width / 2.0), item2.Bounds.Top - 1));

        if (item2.RowIndex < item1.RowIndex)
        {
            // One pixel below the bottom edge here, while the right-hand route uses the bottom
            // edge itself.
            point2.Y = item2.Bounds.Bottom + 1;
        }

        Point[] points = new Point[2]
        {
            point, new Point((int)point2.X, (int)point.Y)
        };

        LineStyle dependencyLineStyle = GetDependencyLineStyle(gantt, bDimmed, CriticalPath);
        using Pen pen = dependencyLineStyle.GetPen();
        gfx.DrawLines(pen, points);
        ArrowRenderer arrowRenderer = new ArrowRenderer(ArrowWidth, 1f, bLeft: true, 0);
        using SolidBrush solidBrush = new SolidBrush(dependencyLineStyle.Color);

        arrowRenderer.DrawArrow(gfx, pen, solidBrush, new PointF(point2.X, point.Y), new PointF(point2.X, point2.Y));
    }

    /// <summary>
    /// Draws a task dependency line that runs vertically from the bottom (or top, when item2 lies above) of item1
    /// to the middle height of item2, and then turns with an arrow to the left side of item2.
    /// </summary>
    /// <param name="item1"></param>
    /// <param name="item2"></param>
    /// <param name="CriticalPath"></param>
    /// <param name="gfx"></param>
    /// <param name="bDimmed"></param>
    public virtual void DrawDependencyDown(GanttControl gantt, TaskItem item1, TaskItem item2, bool CriticalPath,
        Graphics gfx, bool bDimmed)
    {
        // Two arrow widths leave room for the vertical drop plus the arrowhead before item2's left
        // edge.
        var horizontalSpace = ArrowWidth * 2;
        // Arrow tip: one pixel left of item2 at its vertical middle.
        Point Ptemp = new Point(item2.Bounds.X - 1, item2.Bounds.Y + (int)(item2.Bounds.Height * 0.5));

        var startPoint = item1.IsMilestone
            ? new Point(item1.Bounds.X + (int)(item1.Bounds.Width / 2.0), item1.Bounds.Bottom)
            : (gantt.GanttSettings.ItemTextDisplay != GanttControl.ItemTextDisplayModes.None)
                ? new Point(Math.Max(item1.Bounds.X + 1, Math.Min(Math.Max(item1.Bounds.Right - gantt.GanttSettings.BarHeight, item1.Bounds.X + 1 + item1.Bounds.Width / 2), Ptemp.X - horizontalSpace)),
                    item1.Bounds.Bottom + 1)
                : new Point(Ptemp.X - horizontalSpace, item1.Bounds.Bottom + 1);

        // When item2 lies above, the line leaves item1's top edge and runs upward.
        if (item2.RowIndex < item1.RowIndex)
        {
            startPoint.Y = item1.Bounds.Top;
        }

        LineStyle dependencyLineStyle = GetDependencyLineStyle(gantt, bDimmed, CriticalPath);
        using Pen pen = dependencyLineStyle.GetPen();
        gfx.DrawLine(pen, startPoint.X, startPoint.Y, startPoint.X, Ptemp.Y);
        ArrowRenderer arrowRenderer = new ArrowRenderer(ArrowWidth, 1f, bLeft: true, 0);
        using SolidBrush solidBrush = new SolidBrush(dependencyLineStyle.Color);

        arrowRenderer.DrawArrow(gfx, pen, solidBrush, new PointF(startPoint.X, Ptemp.Y), new PointF(Ptemp.X, Ptemp.Y));
    }

    /// <summary>
    /// Draws a dependency line between two tasks that leaves item1 at the middle of its left side, runs left
    /// past both items, turns vertically to the middle height of item2, and then turns with an arrow
    /// to the left side of item2.
    /// </summary>
    /// <param name="item1"></param>
    /// <param name="item2"></param>
    /// <param name="CriticalPath"></param>
    /// <param name="gfx"></param>
    public virtual void DrawDependencyCase(GanttControl gantt, TaskItem item1, TaskItem item2, bool CriticalPath, Graphics gfx, bool bDimmed)
    {
        Point point = new Point(item1.Bounds.Left, item1.Bounds.Top + (int)((double)item1.Bounds.Height / 2.0));
        Point point2 = new Point(item2.Bounds.Left - 1, item2.Bounds.Top + (int)((double)item2.Bounds.Height / 2.0));
        // The vertical leg must lie left of both start and end points.
        int num = Math.Min(point.X, point2.X);

        if (item1.IsMilestone)
        {
            // A milestone whose target is already to its right only moves the leg left when the
            // gap is shorter than an arrow width plus 4 pixels.
            if (point2.X > point.X)
            {
                if (point2.X - point.X < ArrowWidth + 4)
                {
                    // Here num equals point.X, so num ends at point2.X + arrow width + 4, to the
                    // right of point2, and the final arrow points left; e.g. point 100, point2
                    // 105, arrow 8 gives num 117.
                    num -= point.X - point2.X + ArrowWidth + 4;
                }
            }
            else
            {
                num -= ArrowWidth + 4;
            }
        }
        else
        {
            // Otherwise the leg sits an arrow width plus 4 pixels left of the leftmost end so the
            // arrowhead has room before item2.
            num -= ArrowWidth + 4;
        }

        LineStyle dependencyLineStyle = GetDependencyLineStyle(gantt, bDimmed, CriticalPath);
        using (Pen pen = dependencyLineStyle.GetPen())
        {
            Point[] points = new Point[3]
            {
                point,
                new Point(point.X - (point.X - num), point.Y),
                new Point((int)(point.X - (point.X - num)), point2.Y)
            };
            gfx.DrawLines(pen, points);

            ArrowRenderer arrowRenderer = new ArrowRenderer(ArrowWidth, 1f, bLeft: true, 0);
            using SolidBrush solidBrush = new SolidBrush(dependencyLineStyle.Color);

            arrowRenderer.DrawArrow(gfx, pen, solidBrush, new PointF(point.X - (point.X - num), point2.Y),
                new PointF(point2.X, point2.Y));
        }
    }

    /// <summary>
    /// Draws a task dependency line between two tasks that are in the same row of
    /// a gantt view before or after the other item.
    /// </summary>
    /// <param name="gantt"></param>
    /// <param name="item1"></param>
    /// <param name="item2"></param>
    /// <param name="CriticalPath"></param>
    /// <param name="gfx"></param>
    /// <param name="bDimmed"></param>
    /// <remarks>
    /// If the second task starts after the first task ends, a line is drawn from the middle of the first's
    /// right side to the middle of the second's left side. If the second task ends more than an arrow width
    /// before the first task starts, a line is drawn from the middle of the first's left side to the middle
    /// of the second's right side. The arrow is only drawn when the line is longer than an arrow width.
    /// </remarks>
    public virtual void DrawDependencySameRow(GanttControl gantt, TaskItem item1, TaskItem item2, bool CriticalPath, Graphics gfx, bool bDimmed)
    {
        LineStyle dependencyLineStyle = GetDependencyLineStyle(gantt, bDimmed, CriticalPath);
        using Pen pen = dependencyLineStyle.GetPen();
        int num = ArrowWidth;
        // Bars that overlap, or that are closer than an arrow width on the left, draw nothing.
        if (item2.Bounds.Left > item1.Bounds.Right)
        {
            Point point = new Point(item1.Bounds.Right + 1, item1.Bounds.Top + (int)((double)item1.Bounds.Height / 2.0));
            Point point2 = new Point(item2.Bounds.Left, item2.Bounds.Top + (int)((double)item2.Bounds.Height / 2.0));
            gfx.DrawLine(pen, point, point2);
            // Lines no longer than an arrow width are drawn without an arrowhead so the head does
            // not cover the bars.
            if (point2.X - point.X > num)
            {
                ArrowRenderer arrowRenderer = new ArrowRenderer(ArrowWidth, 1f, bLeft: true, 0);
                using SolidBrush solidBrush = new SolidBrush(dependencyLineStyle.Color);

                arrowRenderer.DrawArrow(gfx, pen, solidBrush, new PointF(point.X, point.Y), new PointF(point2.X, point2.Y));
            }
        }
        else if (item2.Bounds.Right < item1.Bounds.Left - num)
        {
            Point point3 = new Point(item1.Bounds.Left, item1.Bounds.Top + (int)((double)item1.Bounds.Height / 2.0));
            Point point4 = new Point(item2.Bounds.Right + 1, item2.Bounds.Top + (int)((double)item2.Bounds.Height / 2.0));
            gfx.DrawLine(pen, point3, point4);
            if (point3.X - point4.X > num)
            {
                ArrowRenderer arrowRenderer2 = new ArrowRenderer(ArrowWidth, 1f, bLeft: true, 0);
                using SolidBrush solidBrush2 = new SolidBrush(dependencyLineStyle.Color);

                arrowRenderer2.DrawArrow(gfx, pen, solidBrush2, new PointF(point3.X, point3.Y), new PointF(point4.X, point4.Y));
            }
        }
    }
}
