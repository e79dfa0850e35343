/*
 * Draws Gantt task bars and milestone diamonds onto a GDI+ surface in two passes per item.
 * PreRender has the subclass compute each item's screen rectangle (or PreRenderMilestone the
 * diamond's box) and store it in item.Bounds. Render then reads those bounds to cull, fill, clip
 * the percent bar, outline and decorate the item, so PreRender has to run for an item before
 * Render. Both passes repeat for the split children of a split parent. SetupStyles loads the
 * connector style that joins split pieces, and until it runs no connector is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using Region = System.Drawing.Region;

namespace IS.Gantt.Renderer
{
    public abstract class TaskItemRendererBase : ItemRendererBase
    {
        /// <summary>
        /// Connector style for split pieces. It stays null until SetupStyles runs, and also when
        /// the configured template is not a LineStyle, because the as cast then yields null and
        /// RenderInternal skips the line.
        /// </summary>
        private LineStyle m_SplitLineStyle;

        /// <summary>
        /// Set to true by the constructor, and only read when the bar style is Normal, so rounded
        /// bars never get a shadow.
        /// </summary>
        public bool TaskShadows { get; set; }
        public LineStyle SplitLineStyle => m_SplitLineStyle;

        public TaskItemRendererBase(ViewModelBase view)
            : base(view)
        {
            TaskShadows = true;
        }

        public override void SetupStyles(GanttControl gantt)
        {
            base.SetupStyles(gantt);
            m_SplitLineStyle = (gantt.GanttSettings.FormatStyleTemplates.GetDiagramStyle(
                GanttDiagramFormatStyles.SplitTaskRelationLineStyle)) as LineStyle;
        }

        public abstract void PreRenderInternal(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds);
        public abstract void RenderPercentBar(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds, BackgroundStyle percentBarStyle);

        /// <summary>
        /// Computes bounds for the item and then, for a split parent with children, for each child
        /// with the same clip rectangle, so every piece has bounds before Render reads them.
        /// </summary>
        public void PreRender(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            PreRenderInternal(gantt, item, gfx, Bounds);
            if (item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent) && item.SplitChildrenCount > 0)
            {
                item.SplitChildren.ForEach((t) => PreRenderInternal(gantt, t, gfx, Bounds));
            }
        }

        public void Render(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            RenderInternal(gantt, item, gfx, Bounds);
            if (item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent) && item.SplitChildrenCount > 0)
            {
                // Selected pieces are skipped unless they are flagged Cloned, so a selected split
                // piece is left out of this pass while cloned copies are still drawn.
                item.SplitChildren.Where((t) => !t.Selected || (t.ItemFlags.HasFlag(GanttItemFlags.Cloned))).
                    ForEach((t) => RenderInternal(gantt, t, gfx, Bounds));
            }
        }

        #region rendering

        /// <summary>
        /// Draws one task bar from the bounds stored by PreRender, and hands milestones to
        /// RenderMilestone. Items lying fully above or below the clip rectangle draw nothing. Items
        /// that overlap it vertically but not horizontally skip the bar itself, yet can still draw
        /// the split connector and, outside resource plans, the label.
        /// </summary>
        public virtual void RenderInternal(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            if (item == null || !item.IsVisibleExpanded || item.RowIndex < 0)
                return;

            if (item.IsMilestone)
            {
                RenderMilestone(gantt, item, gfx, Bounds);
                return;
            }

            var itemBounds = item.Bounds;
            bool visible = false;

            // This test is vertical only: an item beside the band passes here and is caught by
            // IntersectsWith below.
            if (Bounds.Bottom <= itemBounds.Top || Bounds.Top >= itemBounds.Bottom)
                return;

            var formatStyle = item.FormatStyle;
            if (formatStyle == null)
                return;
            var backColor = item.GetBackColor(Opacity);
            var colorEffect = item.GetColorEffect(Opacity);
            var borderStyle = formatStyle.BorderStyle;
            var percentBarStyle = formatStyle.PercentBarFillStyle;
            bool dimmed = false;

            if (itemBounds.IntersectsWith(Bounds))
            {
                // Path dimming needs task view, exactly one selected task item and a focused
                // control. Bars whose ConnectedComponentIndex differs from that task's are faded
                // by halving alpha (A 200 becomes 100) and switch to the dimmed border and percent
                // bar styles.
                visible = true;
	            //dim items
	            if (gantt.GanttSettings.PathDimming && gantt.ViewMode == GanttControl.ViewModes.Tasks &&
		            gantt.LastSelectedItem != null && gantt.LastSelectedItem.ItemType == GanttItemType.TaskItem &&
		            gantt.SelectedItemsCount == 1 && gantt.Focused)
	            {
		            if (((TaskItem)gantt.LastSelectedItem).ConnectedComponentIndex != item.ConnectedComponentIndex)
		            {
			            backColor = Color.FromArgb(backColor.A / 2, backColor);
			            colorEffect = Color.FromArgb(colorEffect.A / 2, colorEffect);
			            borderStyle = DimmedBorderStyle;
			            percentBarStyle = DimmedPercentBarStyle;
			            dimmed = true;
		            }
	            }

                if (item.RowBackgroundStyle != null)
                    DrawRowBackground(gantt, item, gfx, Bounds);

                GraphicsPath path = null;
                float roundSize = 0f;

                if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Normal)
                {
                    // The shadow is painted before the fill, and RenderTaskShadow clips the bar
                    // area out, so only a one-pixel sliver along the right and bottom edges stays
                    // visible.
                    if (TaskShadows)
                    {
                        RenderTaskShadow(gantt, item, gfx, Bounds, dimmed);
                    }

                    formatStyle.BackgroundStyle.FillRectangle(gfx, itemBounds, backColor, colorEffect, item.GetHatch(),
                        item.GetHatchStyle());
                }
                else
                {
                    // Rounded bars use a corner radius of half BarHeight, so BarHeight 20 gives 10
                    // and the ends of a bar of that height become semicircles.
                    roundSize = (float) (gantt.GanttSettings.BarHeight/2d);
                    path = itemBounds.GetRoundedRect(roundSize, roundSize);
                    // GetRoundedRect may return null, and then neither the fill nor the outline is
                    // drawn for this bar.
                    if (path != null)
                        formatStyle.BackgroundStyle.FillPath(gfx, path, itemBounds, backColor, colorEffect,
                            item.GetHatch(), item.GetHatchStyle());
                }

                if (item.PercentDone > 0)
                {
                    // The current clip is saved so the intersection with the rounded path, which
                    // keeps the percent bar inside the rounded ends, can be undone with Replace
                    // afterwards. Normal bars never change the clip, so they don't reset it.
                    Region clip = gfx.Clip;
                    if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Rounded && path != null)
                    {
                        gfx.SetClip(path, CombineMode.Intersect);
                    }
                    RenderPercentBar(gantt, item, gfx, Bounds, percentBarStyle);
                    if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Rounded)
                    {
                        gfx.SetClip(clip, CombineMode.Replace);
                    }
                }

                if (gantt.GanttSettings.BarStyle == GanttControl.BarStyles.Normal)
                {
                    borderStyle.DrawBox(gfx, itemBounds);
                }
                else if (path != null)
                {
                    borderStyle.DrawPath(gfx, path, itemBounds);
                }

                if (item.Selected)
                    DrawSelectionBorder( gantt,itemBounds, 6, gfx);

                // The path serves the fill, the clip and the outline, so it is disposed only after
                // all three are done.
                path?.Dispose();

                if (item.HasRuleErrors)
                {
                    // The warning icon is drawn 8 pixels up and left of the bar's top-left corner,
                    // so it overhangs that corner.
                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Warning],
                        itemBounds.X - 8, itemBounds.Y - 8);
                }
                // Constraint pins appear only on bars wider than 4 pixels. Each icon's y is the
                // bar middle minus 8, so Y 100 and height 20 give 102.
                if (item.Bounds.Width > 4)
                {
                    if (item.EarliestStartDate.IsDefined() )
                    {
                        // Equal earliest and latest starts mean a fixed start, shown by a Pinned
                        // icon 2 pixels left of the bar edge.
                        if (item.LatestStartDate.IsDefined() && item.EarliestStartDate == item.LatestStartDate)
                        {
                            gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Pinned],
                               itemBounds.X - 2, itemBounds.Y + (int)(itemBounds.Height / 2d)-8);
                        }
                        else
                        {
                            // The earliest start is first moved by the item's combined calendar,
                            // and the bar counts as pinned left when its start is on or before
                            // that shifted date. The calendar object is disposed once the
                            // comparison is done.
                            using (CombinedCalendar cal = item.CombinedCalendar)
                            {
	                            var earlyStart = cal.ShiftStartDate(item.EarliestStartDate);
                                if (item.StartDate <= earlyStart)
                                {
                                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.PinnedLeft],
                                        itemBounds.X, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                                }
                            }
                        }
                    }
                    else if (item.LatestStartDate.IsDefined() && item.StartDate >= item.LatestStartDate)
                    {
                        // PinnedRight is only reached when no earliest start is defined, and the
                        // latest start is compared without a calendar shift.
                        gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.PinnedRight],
                            itemBounds.X, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                    }

                    // End pins mirror the start pins at the right edge. A fixed end shows Pinned
                    // at Right - 13, and an end on or before the earliest end shows PinnedLeft at
                    // Right - 15. Only the latest-end check shifts its date through the calendar.
                    if (item.EarliestEndDate.IsDefined() && item.LatestEndDate.IsDefined() && item.EarliestEndDate == item.LatestEndDate)
                    {
                        gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Pinned],
                           itemBounds.Right - 13, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                    }
                    else if (item.EarliestEndDate.IsDefined() && item.EndDate <= item.EarliestEndDate)
                    {
                        gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.PinnedLeft],
                           itemBounds.Right - 15, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                    }
                    else if (item.LatestEndDate.IsDefined())
                    {
                        using (CombinedCalendar cal = item.CombinedCalendar)
                        {
	                        var latestEnd = cal.ShiftEndDate(item.LatestEndDate);
                            if (item.EndDate >= latestEnd)
                            {
                                gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.PinnedRight],
                                   itemBounds.Right - 15, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                            }
                        }
                    }
                }

                // Flag icons are skipped for split pieces and alien resource-allocation tasks. The
                // 16-pixel icon box sits 20 pixels left of the bar, or 32 when the item has
                // dependencies, centered vertically: Left 100 and height 20 with dependencies give
                // x 68 and y Top + 2.
                if (!item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem) && !item.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask) )
                {
                    var offset = (itemBounds.Height - 16) / 2;
                    int xOffset = 20;
                    if (!item.Dependencies.IsNullOrEmpty())
                    {
                        xOffset += 12;
                    }

                    var infoBounds = new Rectangle(itemBounds.Left - xOffset, itemBounds.Top + offset, 16, itemBounds.Bottom - offset);
                    if (infoBounds.IntersectsWith(Bounds))
                    {
                        var icon = gantt.Model.ItemFlagsProvider.GetFlag(item).FlagIcon;
                        if (icon != null)
                            gfx.DrawIcon(icon, infoBounds.Location.X, infoBounds.Location.Y);
                    }
                }
            }

            // A split piece is joined to the item resolved from its parent key and split
            // predecessor key. A horizontal line runs from that item's right edge to this piece's
            // left edge, one pixel below its middle, so parent top 100 and height 20 give y 111.
            if (item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem))
            {
                var parentItem = View.ResolveViewModelItem(item.ParentItemKey, item.SplitPredecessorKey) as TaskItem;
                if (parentItem != null && m_SplitLineStyle != null)
                {
                    int y = parentItem.Bounds.Top + parentItem.Bounds.Height / 2 + 1;
                    m_SplitLineStyle.DrawLine(gfx, parentItem.Bounds.Right, y, item.Bounds.Left, y);
                }
            }

            // In resource plans the label is drawn only for bars that intersect the clip
            // rectangle; elsewhere it is drawn whenever the item passed the vertical test.
            if (visible || gantt.DiagramType != GanttControl.DiagramTypes.ResourcePlan)
            {
                // Labels are left off items being split and off split parents. Among split pieces
                // only the tail gets one, so a split task shows its label once, at its end.
                if (!item.IsSplitting && !item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent) &&
                    (!item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem) || item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskTail)))
                {
                    DrawItemDisplayText(gantt, item, gfx, Bounds);
                }
            }
        }

        /// <summary>
        /// Computes the milestone diamond's bounding box into item.Bounds. Only the top of the
        /// intermediate rectangle is used, to put the diamond's center d below it, where d is half
        /// BarHeight. BarHeight 20, x 300 and top 50 give center y 60 and bounds (290, 50, 20, 20).
        /// </summary>
        public virtual void PreRenderMilestone(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            int d = (int) (gantt.GanttSettings.BarHeight/2.0);
            int x = gantt.Date2x(item.StartDate);
            Rectangle bounds = Rectangle.Empty;
            int optRowSpace = gantt.GanttSettings.RowHeight - gantt.GanttSettings.BarHeight;
            var rowInfo = item.RowInfo(View);
            Point[] vertices;
            // Fixed-height rows center the bar band using half the spare space. Variable rows
            // outside resource plans do the same, or take the whole row when there is no spare
            // space. Resource plans stack sub-rows.
            if (gantt.HasVariableHeightRows)
            {
                if (gantt.DiagramType != GanttControl.DiagramTypes.ResourcePlan)
                {
                    bounds = optRowSpace <= 0
                        ? new Rectangle(x - d, rowInfo.RowTop + gantt.VerticalOffset, x + d, rowInfo.RowHeight)
                        : new Rectangle(x - d, rowInfo.RowTop + gantt.VerticalOffset + (int)(optRowSpace / 2.0), x + d,
                            gantt.GanttSettings.BarHeight);
                }
                else
                {
                    // In resource plans the row top and height come from the item's first assigned
                    // resource. While a bar is dragged, the sub-row count comes instead from the
                    // resource item at the item's current row index, after the row top and height
                    // were already read.
                    int ky = rowInfo.RowTop;
                    int numSubRows = 0;
                    int subRowIndex = item.SubRowIndex;

                    if (item.Resources.Any())
                    {
                        var res = item.Resources.First().Resource;
                        var ri = res.RowInfo(View);
                        if (gantt.IsBarMoving)
                        {
                            var vmir = gantt.ItemByRowIndex(item.RowIndex);
                            if (vmir != null && vmir.ItemType == GanttItemType.ResourceItem)

                                res = (ResourceItem)vmir;
                        }
                        ky = ri.RowTop;
                        numSubRows = res.SubRowCount;
                        // Spare space removes one bar height per sub-row plus one, so row height
                        // 70, BarHeight 20 and one sub-row leave 30.
                        optRowSpace = ri.RowHeight - gantt.GanttSettings.BarHeight * (numSubRows + 1);

                    }

                    // The sub-row index is clamped to the sub-row count, so items without
                    // resources always land in sub-row 0.
                    if (subRowIndex > numSubRows)
                    {
                        subRowIndex = numSubRows;
                    }

                    // Each sub-row gets half the spare space above and below its bar, and d is
                    // subtracted here because midY adds it back. With spare 30, BarHeight 20 and
                    // sub-row 1, ny is 45 + 20 - 10 = 55, which puts the center 65 below the row
                    // top.
                    int ny = (subRowIndex * 2 + 1) * (optRowSpace / 2) + subRowIndex * gantt.GanttSettings.BarHeight -
                             d;
                    bounds = new Rectangle(x - d, ky + ny + gantt.VerticalOffset, x + d, gantt.GanttSettings.BarHeight);

                }
            }
            else
            {
                bounds = new Rectangle(x - d, rowInfo.RowTop + gantt.VerticalOffset + (int) (optRowSpace/2.0), x + d,
                    gantt.GanttSettings.RowHeight - optRowSpace);
            }

            int midY = bounds.Top + d;
            vertices = new[] {new Point(x - d, midY), new Point(x, midY - d), new Point(x + d, midY), new Point(x, midY + d)};

            // Vertices are shifted by the clip rectangle's location, so the stored bounds include
            // that offset.
            if (Bounds.Left != 0 || Bounds.Top != 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    vertices[i].Offset(Bounds.Location);
                }
            }
            // The stored bounds are the diamond's bounding square, 2d on each side.
            Rectangle newBounds = new Rectangle(vertices[0].X, vertices[1].Y, vertices[2].X - vertices[0].X, vertices[3].Y-vertices[1].Y);
            item.Bounds = newBounds;
        }

        /// <summary>
        /// Draws a diamond whose half-diagonal d is BarHeight times root 2 over 2, which makes it a
        /// square of side BarHeight turned 45 degrees. BarHeight 20 gives d 14, truncated from
        /// 14.14.
        /// </summary>
        public virtual void RenderMilestone(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds)
        {
            int d = (int)(Math.Sqrt(gantt.GanttSettings.BarHeight * gantt.GanttSettings.BarHeight * 2) / 2);
            int x = gantt.Date2x(item.StartDate);
            // Inflates the bounds vertically by half the gap between 2d and the current height
            // before culling, so height 20 and d 14 give 4 per side.
            item.Bounds.Inflate(0, (int) ((d*2 - item.Bounds.Height)/2.0));
         
            if (Bounds.Bottom <= item.Bounds.Top || Bounds.Top >= item.Bounds.Bottom)
            {
                return;
            }

            // midx holds the center's y, d - 1 below the bounds top, and x is recomputed from the
            // start date.
            int midY = item.Bounds.Top;
            int midx = midY + d - 1;
            Point[] vertices = new[] { new Point(x - d, midx), new Point(x, midx - d), new Point(x + d, midx), new Point(x, midx + d) };
            
            if (Bounds.Left != 0 || Bounds.Top != 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    vertices[i].Offset(Bounds.Location);
                }
            }
            var itemBounds = item.Bounds = new Rectangle(vertices[0].X, vertices[1].Y, vertices[2].X - vertices[0].X,
                vertices[3].Y - vertices[1].Y);

           
            // Milestones take opacity from the BarOpacity setting instead of the Opacity used for
            // bars.
            byte opacityValue = gantt.GanttSettings.BarOpacity;
            var backColor = item.GetBackColor(opacityValue);
            var colorEffect = item.GetColorEffect(opacityValue);
            var with = item.FormatStyle;

            if (itemBounds.IntersectsWith(Bounds))
            {
	            //dim items
	            if (gantt.GanttSettings.PathDimming && gantt.ViewMode == GanttControl.ViewModes.Tasks &&
		            gantt.LastSelectedItem != null && gantt.LastSelectedItem.ItemType == GanttItemType.TaskItem && 
		            gantt.SelectedItemsCount == 1 &&
		            ((TaskItem)gantt.LastSelectedItem).ConnectedComponentIndex != item.ConnectedComponentIndex)
	            {
		            // Unlike bars, milestone dimming does not require focus and only halves the
		            // fill colors, keeping the normal border.
		            backColor = Color.FromArgb(backColor.A / 2, backColor);
		            colorEffect = Color.FromArgb(colorEffect.A / 2, colorEffect);
	            }

                if (item.RowBackgroundStyle != null)
                    DrawRowBackground(gantt, item, gfx, Bounds);
                // The fill is drawn with the bounds and the left vertex one pixel right, and the
                // outline with that vertex restored. The vertex is then shifted right again, so
                // the percent fill starts from it.
                itemBounds.Offset(1, 0);
                vertices[0].X++;
                with.BackgroundStyle.FillPolygon(gfx, vertices, itemBounds, backColor, colorEffect, 
                    item.GetHatch(), item.GetHatchStyle());
                vertices[0].X--;
                with.BorderStyle.DrawPolygon(gfx, vertices);
                vertices[0].X++;
                if (item.Selected)
                    DrawSelectionBorder(gantt, itemBounds, 4, gfx);

                // The percent fill appears only above 0.99. Each vertex moves inward by max(1,
                // ceil(deflate width times root 2)), so deflate width 2 gives ceil(2.83) = 3.
                if (item.PercentDone > 0.99)
                {
                    Size percentBarDeflate = gantt.GanttSettings.PercentBarDeflate;
                    var optPercentBarDeflate = (int) Math.Max(1,
                        Math.Ceiling(Math.Sqrt(percentBarDeflate.Width * percentBarDeflate.Width * 2)));
                    vertices[0].X += optPercentBarDeflate;
                    vertices[1].Y += optPercentBarDeflate;
                    vertices[2].X -= optPercentBarDeflate;
                    vertices[3].Y -= optPercentBarDeflate;

                    Rectangle PercentBarBounds = new Rectangle(vertices[0].X, vertices[1].Y, vertices[2].X - vertices[0].X, vertices[3].Y - vertices[1].Y);
                    
                    with.PercentBarFillStyle.FillPolygon(gfx, vertices, PercentBarBounds);
                }
                if (item.HasRuleErrors)
                {
                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Warning],
                        itemBounds.X - 8, itemBounds.Y - 8);
                }
                // Pinned shows whenever both earliest and latest starts are defined, without an
                // equality check. The left and right pins compare the start directly with no
                // calendar shift, and all icons are centered on the diamond.
                if (item.EarliestStartDate.IsDefined() && item.LatestStartDate.IsDefined())
                {
                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.Pinned],
                        itemBounds.X + (int)(itemBounds.Width / 2d)-8, itemBounds.Y+(int)(itemBounds.Height/2d)-8);
                }
                else if (item.EarliestStartDate.IsDefined() && item.StartDate <= item.EarliestStartDate)
                {
                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.PinnedLeft],
                        itemBounds.X + (int)(itemBounds.Width / 2d) - 8, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                }
                else if (item.LatestStartDate.IsDefined() && item.StartDate >= item.LatestStartDate)
                {
                    gfx.DrawIcon(BuiltIn.Icons[BuiltInIcons.PinnedRight],
                        itemBounds.X + (int)(itemBounds.Width / 2d) - 8, itemBounds.Y + (int)(itemBounds.Height / 2d) - 8);
                }

                if (!item.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem) && !item.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask))
                {
                    var infoBounds = itemBounds;
                    var offset = (infoBounds.Height - 16) / 2;
                    int xOffset = 20;
                    if (!item.Dependencies.IsNullOrEmpty())
                    {
                        xOffset += 12;
                    }
                    infoBounds = new Rectangle(infoBounds.Left - xOffset, infoBounds.Top + offset, 16, infoBounds.Bottom - offset);
                    if (infoBounds.IntersectsWith(Bounds))
                    {
                        var icon = gantt.Model.ItemFlagsProvider.GetFlag(item).FlagIcon;
                        if (icon != null)
                            gfx.DrawIcon(icon, infoBounds.Location.X, infoBounds.Location.Y);
                    }
                }
            }

            // The label is drawn even when the diamond lies outside the clip rectangle
            // horizontally, as long as it passed the vertical test.
            DrawItemDisplayText(gantt, item, gfx, Bounds);
        }

        public virtual void RenderTaskShadow(GanttControl gantt, TaskItem item, Graphics gfx, Rectangle Bounds, bool dimmed)
        {
            // The shadow is the bar rectangle moved one pixel right and down. Excluding the bar
            // from the clip leaves only the one-pixel strips along the right and bottom edges
            // painted.
            Rectangle ShadowBounds = new Rectangle(item.Bounds.Location, item.Bounds.Size);
            ShadowBounds.Offset(1, 1);
            Region clip = gfx.Clip;
            gfx.SetClip(item.Bounds, CombineMode.Exclude);
            if (dimmed)
            {
                // Dimmed bars get an opaque LightSlateGray shadow. Other bars get DimGray at alpha
                // 100 through a brush that is disposed after the fill.
                gfx.FillRectangle(Brushes.LightSlateGray, ShadowBounds);
            }
            else
            {
                using (var br = new SolidBrush(Color.FromArgb(100, Color.DimGray)))
                    gfx.FillRectangle(br, ShadowBounds);
            }
            // The saved clip is restored with Replace, so later drawing is not confined by the
            // exclusion.
            gfx.SetClip(clip, CombineMode.Replace);
        }

        #endregion

        #region dispose

        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();
        }

        #endregion
    }
}
