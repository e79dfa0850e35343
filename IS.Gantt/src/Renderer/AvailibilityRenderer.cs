#pragma warning disable CA1416

namespace IS.Gantt.Renderer;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using IS.Foundation;

using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;

/// <summary>
/// implements the rendering of Availibilities on the given device context.
/// </summary>
public class AvailibilityRenderer : RendererBase
{
    private BoxForegroundFormatStyle? m_AvailableHardStyle;
    private BoxForegroundFormatStyle? m_AvailableSoftStyle;
    private BoxForegroundFormatStyle? m_UnavailableHardStyle;
    private BoxForegroundFormatStyle? m_UnavailableSoftStyle;

    /// <summary>
    /// The StringFormat object to use when rendering text, anchored at Near
    /// </summary>
    protected StringFormat DefaultStringFormatNear { get; set; }

    /// <summary>
    /// The StringFormat object to use when rendering text, anchored at Far
    /// </summary>
    protected StringFormat DefaultStringFormatFar { get; set; }

    protected BoxForegroundFormatStyle? AvailableHardStyle => m_AvailableHardStyle;
    protected BoxForegroundFormatStyle? AvailableSoftStyle => m_AvailableSoftStyle;
    protected BoxForegroundFormatStyle? UnavailableHardStyle => m_UnavailableHardStyle;
    protected BoxForegroundFormatStyle? UnavailableSoftStyle => m_UnavailableSoftStyle;

    /// <summary>
    /// The icon list the indexes to the images of which are specified in the availabilities.
    /// </summary>
    /// <remarks>If it isn't set, icons will not be rendered.</remarks>
    public ImageList? AvailabilityIcons { get; set; }

    /// <summary>
    /// Initialized a new instance of the <see cref="AvailibilityRenderer"/> class.
    /// </summary>
    /// <param name="view">The view mode that the rendere will be used for.</param>
    public AvailibilityRenderer(ViewModelBase view) : base(view)
    {
        // Far anchoring is used for labels drawn at the right end of a box whose start date is
        // undefined. NoWrap with ellipsis keeps each label on one line within the box.
        DefaultStringFormatFar = new StringFormat();
        DefaultStringFormatFar.LineAlignment = StringAlignment.Near;
        DefaultStringFormatFar.Alignment = StringAlignment.Far;
        DefaultStringFormatFar.FormatFlags |= StringFormatFlags.NoWrap;
        DefaultStringFormatFar.Trimming = StringTrimming.EllipsisCharacter;

        DefaultStringFormatNear = new StringFormat();
        DefaultStringFormatNear.LineAlignment = StringAlignment.Near;
        DefaultStringFormatNear.Alignment = StringAlignment.Near;
        DefaultStringFormatNear.FormatFlags |= StringFormatFlags.NoWrap;
        DefaultStringFormatNear.Trimming = StringTrimming.EllipsisCharacter;
    }

    /// <summary>
    /// Sets up the styles used by the renderer.
    /// </summary>
    /// <param name="gantt">An instance of the gantt control that this renderer is for.</param>
    public override void SetupStyles(GanttControl gantt)
    {
        base.SetupStyles(gantt);

        m_AvailableHardStyle = gantt.GanttSettings.AvailibleHardStyle;
        m_AvailableSoftStyle = gantt.GanttSettings.AvailibleSoftStyle;
        m_UnavailableHardStyle = gantt.GanttSettings.UnavailableHardStyle;
        m_UnavailableSoftStyle = gantt.GanttSettings.UnavailableSoftStyle;
    }

    /// <summary>
    /// called by the default implementation of <see cref="RenderAvailabilities"/> to obtain the FormatStyle to render the given availability.
    /// You can override this method to implement your own color logic for an availability.
    /// </summary>
    /// <param name="p">The <see cref="Availability"/> to obtain a <see cref="IFormatStyle"/> for.</param>
    /// <returns>The <see cref="IFormatStyle"/> to use for rendering of the specified availability.</returns>
    public virtual IFormatStyle? GetFormatStyleForAvailability(GanttControl gantt, Availability? p)
    {
        if (p == null)
        {
            return null;
        }

        if (p.IsAvailable)
        {
            if (p.AvailabilityMode == CalendarAvailabilityModes.Hard)
            {
                return AvailableHardStyle;
            }

            return AvailableSoftStyle;
        }

        if (p.AvailabilityMode == CalendarAvailabilityModes.Hard)
        {
            return UnavailableHardStyle;
        }

        return UnavailableSoftStyle;
    }

    /// <summary>
    /// called by the Gantt to render the availabilities of the items onto the Bounds area of the gfx.
    /// </summary>
    /// <param name="gantt">The <see cref="GanttControl"/> calling the method.</param>
    /// <param name="items">The items in the Gantt with availabilities to render.</param>
    /// <param name="gfx">The <see cref="System.Drawing.Graphics"/> object to render availabilities on.</param>
    /// <param name="Bounds">The <see cref="Rectangle"/> in the <paramref name="gfx">gfx</paramref> to constrain the rendering of availabilities to.</param>
    public virtual void RenderAvailabilities(GanttControl gantt, IEnumerable<GanttItem> items,
        Graphics gfx, Rectangle Bounds)
    {
        // Only resources with a ResourceCalendar that holds at least one availability are visited.
        // The casts inside the loop rely on this filter.
        items.OfType<ResourceItem>().Where(item => item.Calendar is ResourceCalendar resourceCalendar && resourceCalendar.AvailCount > 0)
            .ForEach(item =>
                {
                    var resItem = item as ResourceItem;
                    var calendar = (resItem!.Calendar as ResourceCalendar)!;
                    BoxForegroundFormatStyle? formatStyle = null;

                    calendar.AvailabilitiesInRange(gantt.StartDate, gantt.EndDate).ForEach((p) =>
                        {
                            // Any style that is not a BoxForegroundFormatStyle comes back as null
                            // here, and the availability is then skipped.
                            formatStyle = GetFormatStyleForAvailability(gantt, p) as BoxForegroundFormatStyle;
                            if (formatStyle != null)
                            {
                                int leftEdgeSize = 2;
                                SizeF mySize = SizeF.Empty;
                                if (!string.IsNullOrWhiteSpace(p.Text))
                                {
                                    mySize = gfx.MeasureString(p.Text, formatStyle.ForegroundStyle.Font);
                                }

                                // With no start date the box reaches off the left edge, starting
                                // at x = -200. Its label is right-aligned, so it stays next to the
                                // end date.
                                if (!p.StartDate.IsDefined())
                                {
                                    int leftEdge = -200;
                                    // The right edge is capped a few pixels past the client width.
                                    // For a client width of 500, the cap is 508.
                                    int width = Math.Min((gantt.ClientRectangle.Width + 2) + 6, gantt.Date2x(p.EndDate));
                                    RowInfo row = item.RowInfo(View);
                                    Rectangle availRect = new Rectangle(leftEdge,
                                        row.RowTop + gantt.VerticalOffset + 1, width - leftEdge, row.RowHeight - 2);
                                    availRect.Offset(Bounds.Location);
                                    // 16 pixels are reserved for the icon only when the box is
                                    // wider than 18, which leaves room for it.
                                    if (p.ImageIndex >= 0 && AvailabilityIcons != null && availRect.Width > 18)
                                    {
                                        leftEdgeSize += 16;
                                    }

                                    formatStyle.DrawBox(gfx, availRect, GanttControl.BarStyles.Normal);

                                    // The label backdrop, icon and text are drawn only when there
                                    // is both an image index and text.
                                    if (p.ImageIndex >= 0 && !string.IsNullOrWhiteSpace(p.Text))
                                    {
                                        Region oldClip = gfx.Clip;
                                        // Clipping to the box keeps the backdrop and text inside
                                        // it. The earlier clip is put back at the end.
                                        gfx.SetClip(availRect, CombineMode.Intersect);

                                        // This is how far the box's right edge goes past the
                                        // visible area, minus the scrollbar. The label is shifted
                                        // left by this amount so it stays on screen.
                                        int offScreen = Math.Max(0, -(Bounds.Width - gantt.VScrollBarWidth - availRect.Right));

                                        // first draw a background for the text otherwise it may be illegible as it overlaps other boxes
                                        using (SolidBrush br = new SolidBrush(formatStyle.BorderStyle.Color))
                                        {
                                            gfx.FillRectangle(br, availRect.Right - mySize.Width - leftEdgeSize - offScreen,
                                                availRect.Top, (int)mySize.Width + leftEdgeSize,
                                                (int)mySize.Height + 2);
                                        }

                                        if (p.ImageIndex >= 0 && AvailabilityIcons != null && availRect.Width > 18)
                                        {
                                            gfx.DrawImage(AvailabilityIcons.Images[p.ImageIndex],
                                                (availRect.Right - mySize.Width - leftEdgeSize) + 1 - offScreen,
                                                availRect.Top + 1);
                                        }

                                        if (!string.IsNullOrWhiteSpace(p.Text))
                                        {
                                            using (SolidBrush br = new SolidBrush(formatStyle.ForegroundStyle.Color))
                                            {
                                                availRect.Offset(leftEdgeSize, 0);
                                                availRect.Width -= leftEdgeSize + 4;
                                                if (offScreen > 0)
                                                {
                                                    // The width shrinks by twice the shift because the
                                                    // rectangle also moves right by that shift. This
                                                    // keeps the far-aligned text clear of the hidden
                                                    // part.
                                                    availRect.Width -= (int)(offScreen * 2);
                                                    availRect.Offset((int)offScreen, 0);
                                                }

                                                gfx.DrawString(p.Text, formatStyle.ForegroundStyle.Font, br, availRect,
                                                    DefaultStringFormatFar);
                                            }
                                        }

                                        gfx.SetClip(oldClip, CombineMode.Replace);
                                    }
                                }
                                else
                                {
                                    int leftEdge = gantt.Date2x(p.StartDate);
                                    // Both edges come from dates. The right edge is capped at the
                                    // bounds width plus 8.
                                    int width = Math.Min((Bounds.Width + 2) + 6, gantt.Date2x(p.EndDate));
                                    RowInfo row = item.RowInfo(View);
                                    Rectangle availRect = new Rectangle(leftEdge, row.RowTop + gantt.VerticalOffset + 1,
                                        width - leftEdge, row.RowHeight - 2);
                                    availRect.Offset(Bounds.Location);
                                    if (p.ImageIndex >= 0 && AvailabilityIcons != null && availRect.Width > 18)
                                    {
                                        leftEdgeSize += 16;
                                    }

                                    formatStyle.DrawBox(gfx, availRect, GanttControl.BarStyles.Normal);

                                    if (p.ImageIndex >= 0 && !string.IsNullOrWhiteSpace(p.Text))
                                    {
                                        Region oldClip = gfx.Clip;
                                        gfx.SetClip(availRect, CombineMode.Intersect);

                                        // first draw a background for the text otherwise it may be illegible as it overlaps other boxes
                                        using (SolidBrush br = new SolidBrush(formatStyle.BorderStyle.Color))
                                        {
                                            // The backdrop is at least 18 pixels high so that it
                                            // covers the 16-pixel icon plus its 1-pixel offset.
                                            gfx.FillRectangle(br, availRect.Left, availRect.Top,
                                                (int)mySize.Width + leftEdgeSize + 1, Math.Max(18, (int)(mySize.Height + 2)));
                                        }

                                        if (p.ImageIndex >= 0 && AvailabilityIcons != null && availRect.Width > 18)
                                        {
                                            gfx.DrawImage(AvailabilityIcons.Images[p.ImageIndex],
                                                availRect.Left + 1, availRect.Top + 1);
                                        }

                                        if (!string.IsNullOrWhiteSpace(p.Text))
                                        {
                                            using (SolidBrush br = new SolidBrush(formatStyle.ForegroundStyle.Color))
                                            {
                                                availRect.Offset(leftEdgeSize, 0);
                                                availRect.Width -= leftEdgeSize;
                                                gfx.DrawString(p.Text, formatStyle.ForegroundStyle.Font, br, availRect,
                                                    DefaultStringFormatNear);
                                            }
                                        }

                                        gfx.SetClip(oldClip, CombineMode.Replace);
                                    }
                                }
                            }
                        }
                    );
                });
    }

    /// <summary>
    /// Releases managed resources held by instances of this class.
    /// </summary>
    protected override void CleanupManagedResources()
    {
        // Only the references are dropped. The StringFormat objects are not released here.
        m_AvailableHardStyle = null;
        m_AvailableSoftStyle = null;
        m_UnavailableHardStyle = null;
        m_UnavailableSoftStyle = null;
        base.CleanupManagedResources();
    }
}
