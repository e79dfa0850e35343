using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

namespace IS.Gantt.Renderer;

public class ViewRendererGantt : ViewRendererBase
{
    protected Font m_StatusBarFont;

    protected StringFormat m_StringFormat;

    public ViewRendererGantt(ViewModelBase view)
        : base(view)
    {
        // The label font reuses the control's font family at 8 points and is disposed in
        // CleanupManagedResources.
        m_StatusBarFont = new Font(View.GanttControl.Font.FontFamily, 8f, FontStyle.Regular);
        TaskItemRenderer = new TaskItemRenderer(view);
        GroupItemRenderer = new GroupItemRenderer(view);
        TaskRelationRenderer = new TaskRelationRenderer(view);
        BaselineItemRenderer = new BaselineItemRenderer(view);

        m_StringFormat = new StringFormat
        {
            LineAlignment = StringAlignment.Center,
            Alignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap
        };
    }

    /// <summary>
    /// Setting any child renderer to null makes this throw.
    /// </summary>
    protected override void InitRendering(GanttControl gantt)
    {
        TaskItemRenderer.SetupStyles(gantt);

        GroupItemRenderer.SetupStyles(gantt);

        TaskRelationRenderer.SetupStyles(gantt);

        BaselineItemRenderer.SetupStyles(gantt);
    }

    public override void Render(GanttControl gantt, IEnumerable<GanttItem> items, IEnumerable<GanttItem> selecteditems, Graphics gfx, Rectangle Bounds)
    {
        // Drawing order matters here. Selected items' links come first, then the links of
        // unselected tasks, then the bars and baselines, and selected items last, so the selected
        // ones paint over everything else.
        InitRendering(gantt);
        PreRenderSelectedItems(gantt, selecteditems, gfx, Bounds);

        // Pre-render the task items and their dependencies first...
        items.ForEach(delegate (GanttItem rowItem)
        {
            // All dependency lines in this loop are drawn before the second loop renders any bar,
            // so bars cover the line ends. A link is drawn only when both ends pass
            // ShouldRenderTask. Links that touch a selected task are left to
            // PreRenderSelectedItems.
            if (rowItem.ItemType == GanttItemType.TaskItem && ShouldRenderTask(gantt, rowItem))
            {
                TaskItemRenderer.PreRender(gantt, rowItem as TaskItem, gfx, Bounds);

                ((TaskItem)rowItem).Predecessors.ForEach(delegate (TaskRelation rel)
                {
                    if (rel.Predecessor != null && ShouldRenderTask(gantt, rel.Predecessor))
                    {
                        TaskItemRenderer.PreRender(gantt, rel.Predecessor, gfx, Bounds);

                        TaskRelationRenderer.RenderDependency(gantt, rel.Predecessor, rowItem as TaskItem, rel.IsCriticalPath, gfx, Bounds);
                    }
                });
            }
        });

        items.ForEach(delegate (GanttItem rowItem)
        {
            if (ShouldRenderGanttItem(gantt, rowItem))
            {
                switch (rowItem.ItemType)
                {
                    case GanttItemType.TaskItem:
                        TaskItemRenderer.Render(gantt, rowItem as TaskItem, gfx, Bounds);
                        break;
                    case GanttItemType.GroupItem:
                        GroupItemRenderer.Render(gantt, rowItem as GroupItem, gfx, Bounds);
                        break;
                }
            }

            // Baselines are drawn for every visible task, whether or not it is selected or belongs
            // to the current model.
            if (rowItem.ItemType == GanttItemType.TaskItem)
            {
                if (rowItem.Visible && ((TaskItem)rowItem).BaselineItems != null && ((TaskItem)rowItem).BaselineItems.Any())
                {
                    ((TaskItem)rowItem).BaselineItems.ForEach(delegate (ProjectBaselineItem bli)
                    {
                        BaselineItemRenderer.Render(gantt, bli, rowItem as TaskItem, gfx, Bounds);
                    });
                }
            }
        });

        RenderSelectedItems(gantt, selecteditems, gfx, Bounds);
    }

    protected virtual void RenderTaskAllocations(GanttControl gantt, TaskItem task, Graphics gfx, Rectangle Bounds)
    {
        if (task == null)
        {
            return;
        }

        int nBarHeight = gantt.GanttSettings.BarHeight;
        // Centres the bar in the row. For example, RowHeight 24 and BarHeight 16 give y = 4, so
        // nTop = RowBottom − 20 + VerticalOffset.
        int y = ((gantt.GanttSettings.RowHeight - nBarHeight) / 2);
        int nTop = task.RowInfo(View).RowBottom - (nBarHeight + y) + gantt.VerticalOffset;

        foreach (AllocationRange allocation in task.GetLevelAllocationsForTask(gantt.StartDate, gantt.EndDate))
        {
            int nStartLocation = gantt.Date2x(allocation.StartDate);
            int nEndLocation = gantt.Date2x(allocation.EndDate);
            int nWidth = nEndLocation - nStartLocation;
            // Ranges whose end maps at or before their start on screen are skipped.
            if (nWidth <= 0)
            {
                continue;
            }

            Rectangle r = new Rectangle(nStartLocation, nTop + 1, nWidth, nBarHeight - 1);
            Color fillColor = PercentToColor(allocation.Units);
            // Adds lightness to transparency so that faint fills get dark text. For Units 0.5 the
            // fill is (127,0,127,127): lightness is about 0.249 and transparency about 0.502, and
            // the sum of 0.751 picks black.
            double dBand = fillColor.GetBrightness() + (1.0 - (double)fillColor.A / 255.0);
            Brush textBrush = ((dBand > 0.75) ? Brushes.Black : Brushes.White);

            using (SolidBrush fill = new SolidBrush(PercentToColor(allocation.Units)))
            {
                gfx.FillRectangle(fill, r);
            }

            gfx.DrawLine(Pens.Black, nStartLocation, nTop, nStartLocation, nTop + nBarHeight);
            gfx.DrawLine(Pens.Black, nEndLocation, nTop, nEndLocation, nTop + nBarHeight);

            // Units of 0.5 become "50%". The "n0" format is culture-dependent and may insert group
            // separators.
            string text = (allocation.Units * 100.0).ToString("n0") + "%";

            // The label is drawn only when it fits strictly inside the segment.
            if (gfx.MeasureString(text, m_StatusBarFont).Width < r.Width)
            {
                gfx.DrawString(text, m_StatusBarFont, textBrush, r, m_StringFormat);
            }
        }
    }

    protected override void CleanupManagedResources()
    {
        // The font is disposed first, then the base disposes the child renderers.
        if (m_StatusBarFont != null)
        {
            m_StatusBarFont.Dispose();
        }

        base.CleanupManagedResources();
    }
}
