#pragma warning disable CA1416

namespace IS.Gantt.Renderer;

using System.Drawing;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

/// <summary>
/// this class represents an group item renderer.
/// You can establish your own group renderer by derriving from this base class - or implementing the GroupItemBaseRenderer.
/// </summary>
public class GroupItemRendererResourcePlan : GroupItemRendererBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupItemRendererResourcePlan"/> class.
    /// </summary>
    /// <param name="view">The view mode to render for.</param>
    public GroupItemRendererResourcePlan(ViewModelBase view) : base(view)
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
        if (!group.IsVisibleExpanded || group.RowIndex < 0)
        {
            return;
        }

        group.Bounds = RowBounds(gantt, group, Bounds);

        if (!group.Bounds.IntersectsWith(Bounds))
        {
            return;
        }

        // background style
        if (group.RowBackgroundStyle != null)
        {
            DrawRowBackground(gantt, group, gfx, Bounds);
        }

        group.FormatStyle.BackgroundStyle.FillRectangle(gfx, group.Bounds);
    }
}
