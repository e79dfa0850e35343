/*
 * Holds the four child renderers that a concrete view renderer draws with: task items, group
 * items, baselines and task relations. Subclasses supply Render and use the filters here to keep
 * only visible, unselected items of the gantt's current model. Selected items take two separate
 * passes: one pre-renders them together with their linked tasks and dependency lines, the other
 * renders the items themselves. Disposing this renderer disposes all four children.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Renderer;

public abstract class ViewRendererBase : RendererBase
{
    private TaskItemRendererBase m_TaskItemRenderer;

    private GroupItemRendererBase m_GroupItemRenderer;

    private BaselineItemRenderer m_BaselineItemRenderer;

    private TaskRelationRenderer m_TaskRelationRenderer;

    public bool IsMoving;

    public abstract void Render(GanttControl gantt, IEnumerable<GanttItem> items, IEnumerable<GanttItem> selecteditems, Graphics gfx, Rectangle Bounds);

    public TaskItemRendererBase TaskItemRenderer
    {
        get => m_TaskItemRenderer;
        set
        {
            // All four renderer setters work the same way: the reference check keeps a renderer
            // from being disposed when it is assigned again, and the renderer it replaces is
            // disposed, so nothing may go on using it.
            if (m_TaskItemRenderer != value)
            {
                m_TaskItemRenderer?.Dispose();
                m_TaskItemRenderer = value;
            }
        }
    }

    public GroupItemRendererBase GroupItemRenderer
    {
        get => m_GroupItemRenderer;
        set
        {
            if (m_GroupItemRenderer != value)
            {
                m_GroupItemRenderer?.Dispose();
                m_GroupItemRenderer = value;
            }
        }
    }

    public BaselineItemRenderer BaselineItemRenderer
    {
        get => m_BaselineItemRenderer;
        set
        {
            if (m_BaselineItemRenderer != value)
            {
                m_BaselineItemRenderer?.Dispose();
                m_BaselineItemRenderer = value;
            }
        }
    }

    public TaskRelationRenderer TaskRelationRenderer
    {
        get => m_TaskRelationRenderer;
        set
        {
            if (m_TaskRelationRenderer != value)
            {
                m_TaskRelationRenderer?.Dispose();
                m_TaskRelationRenderer = value;
            }
        }
    }

    public ViewRendererBase(ViewModelBase view)
        : base(view)
    {
    }

    public override void SetupStyles(GanttControl gantt)
    {
    }

    /// <summary>
    /// Renderers left unset are skipped here, whereas the override in ViewRendererGantt calls all
    /// four without null checks.
    /// </summary>
    protected override void InitRendering(GanttControl gantt)
    {
        m_TaskItemRenderer?.SetupStyles(gantt);

        m_GroupItemRenderer?.SetupStyles(gantt);

        m_TaskRelationRenderer?.SetupStyles(gantt);

        m_BaselineItemRenderer?.SetupStyles(gantt);
    }

    public bool ShouldRenderTask(GanttControl gantt, GanttItem task)
    {
        // Selected items are rejected because the selected-item passes draw them. The cast throws
        // unless the item derives from FoundationItem.
        if (task != null && task.ItemType == GanttItemType.TaskItem && task.Visible && !task.Selected)
        {
            return ((FoundationItem)task).ModelContext == gantt.Model;
        }

        return false;
    }

    public bool ShouldRenderDependencyToTask(GanttControl gantt, GanttItem task)
    {
        // This differs from ShouldRenderTask only in not checking the item type.
        if (task != null && task.Visible && !task.Selected)
        {
            return ((FoundationItem)task).ModelContext == gantt.Model;
        }

        return false;
    }

    public bool ShouldRenderGroup(GanttControl gantt, GanttItem group)
    {
        if (group != null && group.ItemType == GanttItemType.GroupItem && group.Visible && !group.Selected)
        {
            return ((FoundationItem)group).ModelContext == gantt.Model;
        }

        return false;
    }

    public bool ShouldRenderGanttItem(GanttControl gantt, GanttItem item)
    {
        // Accepts every item type except resource items.
        if (item != null && item.ItemType != GanttItemType.ResourceItem && item.Visible && !item.Selected)
        {
            return ((FoundationItem)item).ModelContext == gantt.Model;
        }

        return false;
    }

    public virtual void PreRenderSelectedItems(GanttControl gantt, IEnumerable<GanttItem> selecteditems, Graphics gfx, Rectangle Bounds)
    {
        if (selecteditems == null)
        {
            return;
        }

        // Styles are set up here too, so this pass also works when called on its own.
        InitRendering(gantt);
        selecteditems.Where((GanttItem t) => t.ItemType == GanttItemType.TaskItem && t.Visible)
            .ForEach(delegate (GanttItem t)
            {
                m_TaskItemRenderer.PreRender(gantt, t as TaskItem, gfx, Bounds);
            });

        // Dependency lines are drawn only when the model allows dependencies and the view is in
        // task mode or the diagram is a resource plan.
        if (!gantt.Model.AllowDependencies || (gantt.ViewMode != GanttControl.ViewModes.Tasks && gantt.DiagramType != GanttControl.DiagramTypes.ResourcePlan))
        {
            return;
        }

        selecteditems.Where(t => t.ItemType == GanttItemType.TaskItem && t.Visible).ForEach(delegate (GanttItem t)
        {
            // Predecessor links are drawn even to hidden or selected predecessors. Successor links
            // are skipped when the successor is hidden or selected. So a link between two selected
            // tasks A→B is drawn once, from B's predecessor loop.
            foreach (TaskRelation item in ((TaskItem)t).Predecessors)
            {
                if (item != null && item.Predecessor != null)
                {
                    TaskItemRenderer.PreRender(gantt, item.Predecessor, gfx, Bounds);

                    TaskRelationRenderer.RenderDependency(gantt, item.Predecessor, t as TaskItem, item.IsCriticalPath, gfx, Bounds);
                }
            }

            foreach (TaskRelation successor in ((TaskItem)t).Successors)
            {
                if (successor != null && successor.Successor != null && successor.Successor.Visible && !successor.Successor.Selected)
                {
                    TaskItemRenderer.PreRender(gantt, successor.Successor, gfx, Bounds);

                    TaskRelationRenderer.RenderDependency(gantt, t as TaskItem, successor.Successor, successor.IsCriticalPath, gfx, Bounds);
                }
            }
        });
    }

    /// <summary>
    /// Only task and group items are drawn. This pass does not set up styles, so it relies on an
    /// earlier InitRendering call.
    /// </summary>
    public virtual void RenderSelectedItems(GanttControl gantt, IEnumerable<GanttItem> selecteditems, Graphics gfx, Rectangle Bounds)
    {
        if (selecteditems == null)
        {
            return;
        }

        selecteditems.ForEach(delegate (GanttItem item)
        {
            switch (item.ItemType)
            {
                case GanttItemType.TaskItem:
                    m_TaskItemRenderer.Render(gantt, item as TaskItem, gfx, Bounds);
                    break;
                case GanttItemType.GroupItem:
                    m_GroupItemRenderer.Render(gantt, item as GroupItem, gfx, Bounds);
                    break;
            }
        });
    }

    /// <summary>
    /// Worked examples: 0 gives translucent green with alpha 80. 0.5 gives ARGB (127,0,127,127),
    /// because the byte cast truncates 127.5. 1.5 gives (255,255,0,127). Anything above 2 is
    /// clamped to 2, which gives opaque magenta.
    /// </summary>
    public virtual Color PercentToColor(double percent)
    {
        if (percent == 0.0)
        {
            return Color.FromArgb(80, Color.Green);
        }

        if (percent > 2.0)
        {
            percent = 2.0;
        }

        double blue = 0.0;
        double green = 0.0;
        double red = 0.0;
        double alpha = 0.0;
        if (percent <= 1.0)
        {
            green = 255.0 - 255.0 * percent;
            blue = 255.0 * percent;
            alpha = 255.0 * percent;
        }
        else
        {
            red = 255.0;
            blue = 255.0 * (percent - 1.0);
            alpha = 255.0;
        }

        return Color.FromArgb((byte)alpha, (byte)red, (byte)green, (byte)blue);
    }

    public virtual Color PercentToForeColor(Color PercentBackColor)
    {
        // GetBrightness returns HSL lightness from 0 to 1, so light backgrounds get black text.
        if (PercentBackColor.GetBrightness() > 0.5)
        {
            return Color.Black;
        }

        return Color.White;
    }

    protected override void CleanupManagedResources()
    {
        m_TaskItemRenderer?.Dispose();

        m_GroupItemRenderer?.Dispose();

        m_BaselineItemRenderer?.Dispose();

        m_TaskRelationRenderer?.Dispose();

        base.CleanupManagedResources();
    }
}
