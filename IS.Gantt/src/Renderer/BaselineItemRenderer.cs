#pragma warning disable CA1416

namespace IS.Gantt.Renderer;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

/// <summary>
/// This class represents a baseline item renderer.
/// </summary>
public class BaselineItemRenderer : ItemRendererBase
{
    /// <summary>
    /// Gets or sets a boolean indicating whether the shadow of the baseline item should be rendered or not.
    /// </summary>
    public bool BaselineShadows { get; set; } = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="BaselineItemRenderer"/> class.
    /// </summary>
    /// <param name="view">The view mode to render for.</param>
    public BaselineItemRenderer(ViewModelBase view) : base(view)
    {
    }

    /// <summary>
    /// Initializes rendering.
    /// </summary>
    /// <param name="gantt">The Gantt control.</param>
    protected override void InitRendering(GanttControl gantt)
    {
        // nothing to do here
    }

    /// <summary>
    /// Sets up styles for rendering.
    /// </summary>
    /// <param name="gantt">The Gantt control.</param>
    public override void SetupStyles(GanttControl gantt)
    {
        base.SetupStyles(gantt);
    }

    /// <summary>
    /// Pre-renders the baseline item.
    /// </summary>
    /// <param name="gantt">The Gantt control.</param>
    /// <param name="item">The baseline item to render.</param>
    /// <param name="parentItem">The parent task item.</param>
    /// <param name="gfx">The graphics object to render onto.</param>
    /// <param name="Bounds">The bounding rectangle of the item.</param>
    public virtual void PreRender(GanttControl gantt, ProjectBaselineItem item, TaskItem? parentItem,
        Graphics gfx, Rectangle Bounds)
    {
        if (item == null || item.RowIndex < 0)
        {
            return;
        }

        int left = gantt.Date2x(item.StartDate);
        int right = gantt.Date2x(item.EndDate);

        // Each sub-row moves the bar down by one row height. The width is at least 1, so an item
        // with zero duration still gets a rectangle.
        Rectangle r = new Rectangle(
            left, parentItem!.Bounds.Top + (item.SubRowIndex * gantt.GanttSettings.RowHeight),
            Math.Max(1, right - left), parentItem.Bounds.Height);

        if (item.Data.IsMilestone)
        {
            // The parent item is a milestone, so the rectangle needs to be shifted to overlay it's position.
            Bounds.Offset(-(parentItem.Bounds.Width / 2), 0);
        }

        r.Offset(Bounds.Location);
        item.Bounds = r;
    }

    /// <summary>
    /// Renders a baseline item.
    /// For milestones <see cref="RenderMilestone"/> does the rendering.
    /// </summary>
    /// <param name="gantt">The Gantt control.</param>
    /// <param name="item">The baseline item to render.</param>
    /// <param name="parentItem">The parent task item.</param>
    /// <param name="gfx">The graphics object to render onto.</param>
    /// <param name="Bounds">The bounding rectangle of the item.</param>
    public virtual void Render(GanttControl gantt, ProjectBaselineItem item, TaskItem? parentItem,
        Graphics gfx, Rectangle Bounds)
    {
        if (item == null || item.RowIndex < 0)
        {
            return;
        }

        // first calculate the Bounds of the item
        PreRender(gantt, item, parentItem, gfx, Bounds);

        if (item.Data.IsMilestone)
        {
            RenderMilestone(gantt, item, parentItem, gfx, Bounds);
            return;
        }

        // if we are rendering in the Bounds, do so
        Rectangle r = item.Bounds;
        // Local copies are taken so that dimming can change them without touching the item's
        // stored colors.
        Color areaColor = item.GetBackColor(Opacity);
        Color colorEffect = item.GetColorEffect(Opacity);

        // while repainting dont make change styles and colors !!!
        BarFormatStyle formatStyle = item.FormatStyle;
        GradientLineStyle borderStyle = formatStyle.BorderStyle;
        BackgroundStyle percentBarStyle = formatStyle.PercentBarFillStyle;

        //
        // if the task should be dimmed down - eg. while path dimming
        //
        bool dim = false;

        if (r.IntersectsWith(Bounds))
        {
            // Dimming applies only when exactly one task is selected and the control has focus. It
            // also requires that task to be in a different connected component from the parent
            // task.
            if (gantt.GanttSettings.PathDimming && gantt.ViewMode == GanttControl.ViewModes.Tasks
                && gantt.LastSelectedItem != null && gantt.LastSelectedItem.ItemType == GanttItemType.TaskItem
                && gantt.SelectedItemsCount == 1 && gantt.Focused && ((TaskItem)gantt.LastSelectedItem).ConnectedComponentIndex != parentItem!.ConnectedComponentIndex)
            {
                // Halving the alpha dims the fill. For example, an alpha of 200 becomes 100.
                areaColor = Color.FromArgb(areaColor.A / 2, areaColor);
                colorEffect = Color.FromArgb(colorEffect.A / 2, colorEffect);
                borderStyle = DimmedBorderStyle;
                percentBarStyle = DimmedPercentBarStyle;
                dim = true;
            }

            GraphicsPath? path = null;
            float halfHeight = 0;
            if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Normal)
            {
                // normal style
                if (BaselineShadows)
                {
                    RenderBaselineShadow(gantt, item, gfx, Bounds, dim);
                }

                formatStyle.BackgroundStyle.FillRectangle(gfx, r, areaColor, colorEffect, item.GetHatch(),
                    item.GetHatchStyle());
            }
            else
            {
                // other style
                halfHeight = (float)(gantt.GanttSettings.BarHeight / 2.0);
                // A corner radius of half the bar height gives round ends. With a bar height of 16
                // the radius is 8.
                path = r.GetRoundedRect(halfHeight, halfHeight);
                if (path != null)
                {
                    formatStyle.BackgroundStyle.FillPath(gfx, path, r, areaColor, colorEffect,
                        item.GetHatch(), item.GetHatchStyle());
                }
            }

            if (item.Data.PercentDone > 0)
            {
                Region oldClip = gfx.Clip;
                // In the rounded style, the percent bar is clipped to the rounded path so it does
                // not stick out past the curved ends.
                if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Rounded && path != null)
                {
                    gfx.SetClip(path, CombineMode.Intersect);
                }

                RenderPercentBar(gantt, item, item.Data.PercentDone, gfx, Bounds, percentBarStyle);

                if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Rounded)
                {
                    gfx.SetClip(oldClip, CombineMode.Replace);
                }
            }

            // border
            if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Normal)
            {
                borderStyle.DrawBox(gfx, r);
            }
            else if (path != null)
            {
                borderStyle.DrawPath(gfx, path, r);
            }

            // border for selected
            if (item.Selected)
            {
                DrawSelectionBorder(gantt, r, 6, gfx);
            }

            // The path is created for each call, so it is disposed here after the border has been
            // drawn.
            path?.Dispose();
        }

        // ITEM DISPLAY TEXT
        DrawItemDisplayText(gantt, item, gfx, Bounds);
    }

    public virtual void RenderMilestone(GanttControl gantt, ProjectBaselineItem item, TaskItem? parentItem,
        Graphics gfx, Rectangle Bounds)
    {
        // cube wäre die höhe eines Würfels mit dem Durchmesser des Kreises. y2=x2+x2.
        // die höhe kann also wie folgt festgelegt werden
        // here we have not the "real" linespacing, its the bar height
        int cube = (int)(Math.Sqrt((gantt.GanttSettings.BarHeight * gantt.GanttSettings.BarHeight) * 2) / 2);
        int shouldBeX = gantt.Date2x(item.StartDate);
        // This grows the bounds vertically to cube*2, centered on the old bounds. Note that it is
        // overwritten below by the diamond's own rectangle.
        item.Bounds.Inflate(0, (int)((((cube * 2) - item.Bounds.Height) / 2.0)));
        int rectTop = item.Bounds.Top;
        int x = rectTop + cube - 1;
        Point[] points =
        [
            new Point(shouldBeX - cube, x),
            new Point(shouldBeX, x - cube),
            new Point(shouldBeX + cube, x),
            new Point(shouldBeX, x + cube)
        ];

        // Points are moved into device space only when the bounds are not at the origin.
        if (Bounds.Left != 0 || Bounds.Top != 0)
        {
            for (int i = 0; i < 4; i++)
            {
                points[i].Offset(Bounds.Location);
            }
        }

        Rectangle r = item.Bounds = new Rectangle(points[0].X, points[1].Y,
            points[2].X - points[0].X, points[3].Y - points[1].Y);
        byte areaOpacity = gantt.GanttSettings.BarOpacity;

        // while repainting dont make change styles and colors !!!
        BarFormatStyle formatStyle = item.FormatStyle;
        Color areaColor = item.GetBackColor(areaOpacity);

        if (r.IntersectsWith(Bounds))
        {
            if (gantt.GanttSettings.PathDimming && gantt.ViewMode == GanttControl.ViewModes.Tasks
                && gantt.LastSelectedItem != null && gantt.LastSelectedItem.ItemType == GanttItemType.TaskItem
                && gantt.SelectedItemsCount == 1 && ((TaskItem)gantt.LastSelectedItem).ConnectedComponentIndex != parentItem!.ConnectedComponentIndex)
            {
                areaColor = Color.FromArgb(areaColor.A / 2, areaColor);
            }

            if (item.RowBackgroundStyle != null)
            {
                DrawRowBackground(gantt, item, gfx, Bounds);
            }

            // The fill is shifted right by 1 pixel. Only the left point moves back for the border,
            // and then it is shifted again for the percent fill.
            r.Offset(1, 0);
            points[0].X += 1;

            // actual rendering
            formatStyle.BackgroundStyle.FillPolygon(gfx, points, r, areaColor, item.GetColorEffect(areaOpacity),
                item.GetHatch(), item.GetHatchStyle());

            points[0].X -= 1;
            formatStyle.BorderStyle.DrawPolygon(gfx, points);
            points[0].X += 1;

            // bar for percent values
            if (item.Data.PercentDone > 0.99)
            {
                // deflate
                Size deflate = gantt.GanttSettings.PercentBarDeflate;
                // The deflate is scaled by sqrt(2) to match the diamond's 45-degree edges, and it
                // is at least 1. For a deflate width of 2: sqrt(8) ≈ 2.83, which becomes 3.
                int deflatePercentBar =
                    (int)Math.Max(1, Math.Ceiling(Math.Sqrt((deflate.Width * deflate.Width) * 2)));
                points[0].X += deflatePercentBar;
                points[1].Y += deflatePercentBar;
                points[2].X -= deflatePercentBar;
                points[3].Y -= deflatePercentBar;
                Rectangle percentR = new Rectangle(points[0].X, points[1].Y,
                    points[2].X - points[0].X, points[3].Y - points[1].Y);
                formatStyle.PercentBarFillStyle.FillPolygon(gfx, points, percentR);
            }
        }

        // ITEM DISPLAY TEXT
        DrawItemDisplayText(gantt, item, gfx, Bounds);
    }

    /// <summary>
    /// The fill width is the bar width times PercentDone, minus 1. For a width of 101 at 0.5, that
    /// is 49. Nothing is drawn when the width is not positive. The style must be non-null whenever
    /// the width is positive.
    /// </summary>
    public virtual void RenderPercentBar(GanttControl gantt, GanttItem item, double PercentDone,
        Graphics gfx, Rectangle Bounds, BackgroundStyle? percentBarStyle)
    {
        int left = item.Bounds.X;
        int top = item.Bounds.Y;
        int right = item.Bounds.Right;

        Rectangle percentR;
        if (gantt.GanttSettings.PercentBarDeflate.Height > 0)
        {
            Size deflate = gantt.GanttSettings.PercentBarDeflate;
            // mit x und y verschieben
            percentR = new Rectangle(left + 1 + (deflate.Width / 2), top + 1 + (deflate.Height / 2),
                (int)(((right - left - deflate.Width) * PercentDone) - 1),
                gantt.GanttSettings.BarHeight - 1 - deflate.Height);
        }
        else
        {
            percentR = new Rectangle(left + 1, top + 1, (int)(((right - left) * PercentDone) - 1),
                gantt.GanttSettings.BarHeight - 1);
        }

        if (percentR.Width > 0)
        {
            percentBarStyle!.FillRectangle(gfx, percentR);
        }
    }

    public virtual void RenderBaselineShadow(GanttControl gantt, ProjectBaselineItem item,
        Graphics gfx, Rectangle Bounds, bool dimmed)
    {
        Rectangle shadowR = new Rectangle(item.Bounds.Location, item.Bounds.Size);
        shadowR.Offset(1, 1);
        Region oldClip = gfx.Clip;
        // Excluding the bar's own area means the 1-pixel offset shadow shows only along the right
        // and bottom edges.
        gfx.SetClip(item.Bounds, CombineMode.Exclude);
        if (dimmed)
        {
            gfx.FillRectangle(Brushes.LightSlateGray, shadowR);
        }
        else
        {
            using (Brush sh = new SolidBrush(Color.FromArgb(100, Color.DimGray)))
            {
                gfx.FillRectangle(sh, shadowR);
            }
        }

        gfx.SetClip(oldClip, CombineMode.Replace);
    }
}
