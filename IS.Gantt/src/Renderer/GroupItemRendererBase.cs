/*
 * Abstract base for group-item renderers; subclasses supply Render to draw one GroupItem onto a
 * Graphics within given bounds.
 */
#pragma warning disable CA1416

namespace IS.Gantt.Renderer;

using System.Drawing;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

public abstract class GroupItemRendererBase : ItemRendererBase
{
    public abstract void Render(GanttControl gantt, GroupItem group, Graphics gfx, Rectangle Bounds);

    public GroupItemRendererBase(ViewModelBase view) : base(view)
    {
    }
}
