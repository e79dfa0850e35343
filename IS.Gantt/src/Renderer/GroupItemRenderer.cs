#pragma warning disable CA1416

namespace IS.Gantt.Renderer;

using System;
using System.Drawing;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

/// <summary>
/// this class represents an group item renderer.
/// You can establish your own group renderer by derriving from this base class - or implementing the GroupItemBaseRenderer.
/// </summary>
public class GroupItemRenderer : GroupItemRendererBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupItemRenderer"/> class.
    /// </summary>
    /// <param name="view">The view mode to render for.</param>
    public GroupItemRenderer(ViewModelBase view) : base(view)
    {
    }

    /// <summary>
    /// Initializes the rendering with the given gantt control.
    /// </summary>
    /// <param name="gantt">An <see cref="GanttControl"/> instance to use to initialize the rendering.</param>
    protected override void InitRendering(GanttControl gantt)
    {
        // nothing to do here
    }

    /// <summary>
    /// Renders a group with the given format style.
    /// </summary>
    /// <param name="gantt">The <see cref="GanttControl"/> to use for rendering the group item.</param>
    /// <param name="group">The group to render.</param>
    /// <param name="gfx">The <see cref="System.Drawing.Graphics"/> to use to render the item.</param>
    /// <param name="Bounds">The <see cref="System.Drawing.Rectangle"/> in <paramref name="gfx">gfx</paramref> to render the item on.</param>
    public override void Render(GanttControl gantt, GroupItem group, Graphics gfx, Rectangle Bounds)
    {
        // calculate the Bounds of the item
        if (!group.IsVisibleExpanded || group.RowIndex < 0 || !group.StartDate.IsDefined())
        {
            return;
        }

        int left = gantt.Date2x(group.StartDate);
        int right = gantt.Date2x(group.EndDate);
        const int height = 4;
        RowInfo rowInfo = group.RowInfo(View);
        // The bracket is 2*height = 8 pixels high and is centered vertically in the row.
        int top = rowInfo.RowTop + gantt.VerticalOffset + (int)(((rowInfo.RowHeight - (height * 2)) / 2.0));

        // BarAreaHeight only ever grows here. It records the lowest group top drawn so far.
        if (top > gantt.BarAreaHeight)
        {
            gantt.BarAreaHeight = top;
        }

        Rectangle r = new Rectangle(left, top, right - left, 2 * height);
        r.Offset(Bounds.Location);
        group.Bounds = r;
        // The stored Bounds are 4 pixels taller on each side than the drawn rectangle r.
        group.Bounds.Inflate(0, 4);
        if (Bounds.Bottom <= r.Top || Bounds.Top >= r.Bottom)
        {
            return;
        }

        BarFormatStyle formatStyle = group.FormatStyle;

        if (!r.IntersectsWith(Bounds))
        {
            return;
        }

        if (group.RowBackgroundStyle != null)
        {
            DrawRowBackground(gantt, group, gfx, Bounds);
        }

        int center = left + (int)((right - left) / 2.0);
        // Seven points form a bracket: feet at both ends and a peak at the center.
        Point[] points =
        [
            new Point(left, top + (2 * height)),
            new Point(left + height, top + height),
            new Point(center - height, top + height),
            new Point(center, top),
            new Point(center + height, top + height),
            new Point(right - height, top + height),
            new Point(right, top + (2 * height))
        ];

        if (Bounds.Left != 0 || Bounds.Top != 0)
        {
            for (int i = 0; i < 7; i++)
            {
                points[i].Offset(Bounds.Location);
            }
        }

        formatStyle.BorderStyle.DrawLines(gfx, points, r);

        // border for selected
        if (group.Selected)
        {
            DrawSelectionBorder(gantt, r, 4, gfx);
        }

        // render icon
        if (group.ChildCount <= 0 || !(group.Duration > new TimeSpan(0)))
        {
            return;
        }

        int space = (r.Height - 16) / 2;
        int deflate = 20;
        // The icon is placed 20 pixels to the left of the bracket.
        Rectangle flagR = new Rectangle(r.Left - deflate, r.Top + space, 16, r.Bottom - space);
        if (flagR.IntersectsWith(Bounds))
        {
            Icon? flag = gantt.Model.ItemFlagsProvider.GetFlag(group).FlagIcon;
            if (flag != null)
            {
                gfx.DrawIcon(flag, flagR.Location.X, flagR.Location.Y);
            }
        }

        DrawItemDisplayText(gantt, group, gfx, Bounds);
    }
}
