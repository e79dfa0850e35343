/*
 * Draws the grid side of a Gantt chart and converts item property values to and from cell text.
 * DrawRows hands each visible row to InternalDrawRow, passing shared tree-line state by reference:
 * a stack of open group starts, the rightmost tree-line x, the last group level and a center y. It
 * then draws the remaining tree lines, the row-header border and the column separators.
 * DrawTextCell draws one cell's text and grows its column's DesiredWidth; DrawRows zeroes that
 * width before the rows and widens columns from it afterwards. SetItemProperty writes an edited
 * cell value back to an item and to a second item with the same key, and GetItemPropertyString
 * formats a property for display by the column's edit type.
 */
using IS.Foundation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace IS.Gantt
{
    public partial class GanttDataGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize
    {
        #region drawing
        /// <summary>
        /// Picks font and color in three ways. Group rows, and resource rows in a Gantt diagram,
        /// use the row's foreground style or else a bold copy of the control font with ForeColor.
        /// Other rows use the row's style or else the control font with FormatStyle's color or
        /// ForeColor. With Near line alignment the text box is moved down before drawing, so the
        /// text does not sit on the row's top edge.
        /// </summary>
        protected virtual void DrawTextCell(GanttDataColumn col, Rectangle RText, GanttItem itm, string text, Graphics gfx, Rectangle Bounds)
        {
            var FormatString = TextCellStringFormat(col);

            int h = 0;
            int MaxWidth = 0;
            // Fixed 5-pixel downward shift for single-line text under Near alignment; multiline
            // text uses half the font height minus 2 instead.
            int d; // Amount of pixel for moving text because LineAlignment.Near

            d = 5;

            // Right-aligned text gets a box 4 pixels narrower, leaving a gap at the cell's right
            // edge. The tooltip width check below also compares against this narrower width.
            if (col.TextAlignment == StringAlignment.Far)
                RText.Width -= 4;

            if (itm.ItemType == GanttItemType.GroupItem || (itm.ItemType == GanttItemType.ResourceItem && GanttControl.DiagramType == GanttControl.DiagramTypes.Gantt))
            {
                // Bold copy of the control's font, disposed when the block ends; it is only drawn
                // with when the row has no foreground style.
                using (var GroupBarFont = new System.Drawing.Font(Font.FontFamily, Font.Size, FontStyle.Bold))
                {
                    if (itm.DataGridRowForegroundStyle != null)
                    {
                        if (col.LineAlignment == StringAlignment.Near)
                        {
                            if (!(col.EditType == GanttEditTypes.MultilineText))
                            {
                                RText.Offset(0, d);
                            }
                            else
                            {
                                // Multiline shift derived from the style font, e.g. a font height
                                // of 16 gives h = 8 and a downward offset of 6 pixels.
                                h = itm.DataGridRowForegroundStyle.Font.Height / 2;
                                RText.Offset(0, h - 2);
                            }
                        }
                        using (var forgroundBrush = new SolidBrush(itm.DataGridRowForegroundStyle.Color))
                        {
                            gfx.DrawString(text, itm.DataGridRowForegroundStyle.Font, forgroundBrush, RText, FormatString);
                        }
                    }
                    else
                    {
                        if (col.LineAlignment == StringAlignment.Near)
                        {
                            if (!(col.EditType == GanttEditTypes.MultilineText))
                            {
                                RText.Offset(0, d);
                            }
                            else
                            {
                                // Same multiline shift, but measured on the bold font that this
                                // branch draws with.
                                h = GroupBarFont.Height / 2;
                                RText.Offset(0, h - 2);
                            }
                        }
                        using (var forgroundBrush = new SolidBrush(this.ForeColor))
                        {
                            gfx.DrawString(text, GroupBarFont, forgroundBrush, RText, FormatString);
                        }
                    }
                }
            }
            else
            {
                if (itm.DataGridRowForegroundStyle != null)
                {
                    if (col.LineAlignment == StringAlignment.Near)
                    {
                        if (!(col.EditType == GanttEditTypes.MultilineText))
                        {
                            RText.Offset(0, d);
                        }
                        else
                        {
                            h = itm.DataGridRowForegroundStyle.Font.Height / 2;
                            RText.Offset(0, h - 2);
                        }
                    }
                    using (var forgroundBrush = new SolidBrush(itm.DataGridRowForegroundStyle.Color))
                    {
                        gfx.DrawString(text, itm.DataGridRowForegroundStyle.Font, forgroundBrush, RText, FormatString);
                    }
                }
                else
                {
                    if (col.LineAlignment == StringAlignment.Near)
                    {
                        if (!(col.EditType == GanttEditTypes.MultilineText))
                        {
                            RText.Offset(0, d);
                        }
                        else
                        {
                            // For ordinary rows without a row style the shift uses the control
                            // font, e.g. height 13 gives h = 6 (integer division) and an offset of
                            // 4.
                            h = this.Font.Height / 2;
                            RText.Offset(0, h - 2);
                        }
                    }
                    // The item's FormatStyle color replaces ForeColor, but the font stays the
                    // control font; only a row foreground style changes the font.
                    Color cl = this.ForeColor;
                    if (itm.FormatStyle != null)
                    {
                        cl = itm.FormatStyle.ForegroundStyle.Color;
                    }
                    using (var forgroundBrush = new SolidBrush(cl))
                    {
                        gfx.DrawString(text, Font, forgroundBrush, RText, FormatString);
                    }
                }
            }

            // Measuring happens only when tooltips or automatic widening need it. It always uses
            // the control's Font, whichever font drew the text.
            if (m_CellToolTips || col.AutoMinWidth)
            {
                // measure string width
                var StringMeasure = gfx.MeasureString(text, Font);
                // Truncated to whole pixels. No layout box is passed to MeasureString, so the
                // result is not bounded by the cell.
                int StringWidth = (int)StringMeasure.Width;
                // Text wider than its box registers a tooltip region. The region is the already
                // shifted RText, so it sits where the text was drawn.
                if (m_CellToolTips && StringWidth > RText.Width)
                {
                    // create cell tooltip
                    ControlItems.Add(new MouseControlItem(RText, MouseControlItemTypes.Tooltip, text));
                }

                // new width of text
                if (col.AutoMinWidth)
                {
                    // MaxWidth is 0 at this point, so the wanted width is text width plus 8. For
                    // example, text measuring 93 px raises DesiredWidth to 101 unless a previous
                    // row already asked for more.
                    col.DesiredWidth = System.Math.Max(col.DesiredWidth, MaxWidth + 8 + StringWidth);
                } // new width of text

            } // cell tooltips
        }

        /// <summary>
        /// Paints all visible rows, then the tree lines and grid lines that span rows. Finally it
        /// widens AutoMinWidth columns whose text did not fit. items is enumerated several times
        /// (Any, First, Where, Last), so it should yield the same sequence each time.
        /// </summary>
        protected virtual void DrawRows(IEnumerable<GanttItem> items, Graphics gfx, Rectangle Bounds)
        {
            // Image settings are looked up once and handed to every row.
            var ganttItemImages = GanttControl.Controller.SettingsController.GanttItemImages;
            Region region1;
            Region region2;
            Pen penTreeLines;

            // call every row's draw method which draws a row from left to right
            var format = new System.Drawing.StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.LineAlignment = StringAlignment.Center;

            // With no items, nothing is drawn, the clip is left untouched, and column DesiredWidth
            // values are not reset.
            if (items.Any() == false)
                return;

            var columns = Columns;

            // Keeps the current column index within the known maximum before rows use it.
            if (ColumnIndex > m_MaxColumnIndex)
            {
                ColumnIndex = m_MaxColumnIndex;
            }

            // Clipping Header rect
            Rectangle clipRect;
            // First clip: everything below the top of the bar area, full width; it is kept as
            // region1 for the rows.
            clipRect = new Rectangle(Bounds.X, GanttControl.BarAreaTop + 1, Bounds.Width, Bounds.Height - GanttControl.BarAreaTop);
            gfx.SetClip(clipRect, CombineMode.Replace);
            region1 = gfx.Clip;

            // Clipping Content rect
            clipRect = new Rectangle(Bounds.X + m_RowHeaderWidth + 1, GanttControl.BarAreaTop, Bounds.Width, Bounds.Height - GanttControl.BarAreaTop);
            // Second clip: the first one intersected with the area right of the row header, kept
            // as region2. Each row receives both regions so it can switch between them.
            gfx.SetClip(clipRect, CombineMode.Intersect);
            region2 = gfx.Clip;

            // Dotted pen in the fore color, shared by all rows for tree lines and disposed in the
            // finally block.
            penTreeLines = new Pen(ForeColor);
            try
            {
                penTreeLines.DashStyle = DashStyle.Dot;

                // Zeroing DesiredWidth first means the widening pass below reflects only rows
                // drawn in this paint.
                columns.ForEach((GanttDataColumn c) => c.DesiredWidth = 0);

                // Each entry marks a group whose vertical tree line is still open; rows push and
                // pop entries, and the lines left on the stack are drawn after the loop.
                var stackGroups = new System.Collections.Generic.Stack<GroupStart>();
                int treeLinesMaxX = -1;

                var Left = columns.TreeColumn.Left;

                int i;
                // If the first visible item is nested, its ancestors are scrolled out of view, so
                // one placeholder per missing level is pushed. Each has x = tree column left +
                // level × group indent + 10. For example, level 2 with indent 16 and left 20 gives
                // x = 30 and 46.
                for (i = 0; i < items.First().GroupLevel; i++)
                    stackGroups.Push(new GroupStart(i, Left + i * m_GroupIndent + 10, 0, 0));

                // ### HERE IS THE LOOP TO DRAW ALL VISIBLE ROWS ###
                int centerYCell = 0;
                int lastGroupLevel = 0;

                // save cached row index
                int cachedRowIndex = RowIndex;

                // Baseline items get no grid row. The ref arguments carry tree-line state from one
                // row to the next, so rows must be drawn in order.
                items.Where(t => t.ItemType != GanttItemType.ProjectBaselineItem)
                    .ForEach((GanttItem item) =>
                     {
                         InternalDrawRow(item, gfx, Bounds, ganttItemImages, region1, region2, ref treeLinesMaxX, cachedRowIndex, ref centerYCell, ref lastGroupLevel, stackGroups, penTreeLines);
                     });  // each row

                // Draw tree lines

                // Calculate y coordinate of last line item  for last partial item
                int yBottomOfLastLine = GanttControl.CurrentView.LastRowBottom + GanttControl.VerticalOffset;
                // True when the last drawn item is also the last row of the whole chart, so no
                // group continues below the visible area.
                bool hadLastLevelItem = items.Last().RowIndex == GanttControl.MaxRowIndex;

                // Keep y max at client area
                yBottomOfLastLine = System.Math.Min(yBottomOfLastLine, Bounds.Height);

                // Keep line x at client area
                treeLinesMaxX = System.Math.Min(treeLinesMaxX, Bounds.Right);

                // Draw tree lines
                bool isLastLevel = true;

                // Entries pop from deepest to outermost. isLastLevel is not changed in the loop.
                // So when the chart's last row is not drawn, every remaining line runs to the
                // bottom of the last row. Otherwise a line ends at its YBottom, and only if that
                // is positive.
                while (stackGroups.Count > 0)
                {
                    var grp = stackGroups.Pop();

                    // Skips groups whose line would be at or right of the rightmost tree-line x,
                    // or that start below the visible height.
                    if (grp.X < treeLinesMaxX && grp.YTop < Bounds.Height)
                    {
                        // Draw line if still last item
                        if (isLastLevel && (!hadLastLevelItem))
                        {
                            gfx.DrawLine(penTreeLines, grp.X, grp.YTop, grp.X, yBottomOfLastLine);
                        }
                        else if (grp.YBottom > 0)
                        {
                            gfx.DrawLine(penTreeLines, grp.X, grp.YTop, grp.X, grp.YBottom);
                        }
                    }

                }

                // Clipping Content rect
                clipRect = new Rectangle(Bounds.X + RowHeaderWidth, GanttControl.BarAreaTop - m_HeaderHeight, Bounds.Width, Bounds.Height - GanttControl.BarAreaTop + m_HeaderHeight);
                // New clip reaching up into the header by its height, so the border and separators
                // are also visible over the header.
                gfx.SetClip(clipRect, CombineMode.Replace);

                if (yBottomOfLastLine > 0)
                {
                    // The border right of the row header is drawn only when the rows end below the
                    // top of the control.
                    m_HeaderBorder.DrawLine(gfx, Bounds.X + RowHeaderWidth, Bounds.Top, Bounds.X + RowHeaderWidth, yBottomOfLastLine - 1);
                }

                // Draw vertical lines to separate columns
                int x = ColumnStartX();
                // Separators go at the right edge of each visible column in display order. Hidden
                // columns add no width, so later lines stay aligned.
                foreach (var dc in Columns.SortedColumns)
                {
                    if (dc.Visible)
                    {
                        int xline = x + dc.Width;
                        RowBorder.DrawLine(gfx, xline, GanttControl.BarAreaTop, xline, yBottomOfLastLine);
                        x += dc.Width;
                    }
                }
            }
            finally
            {
                // Disposed here so an exception while drawing rows does not leak the pen.
                if (penTreeLines != null) penTreeLines.Dispose();
            }

            gfx.ResetClip();

            // After drawing all rows, check for columns with AutoMinWidth set
            bool changed = false;
            // Example: DesiredWidth 101 against Width 90 sets Width to 105 and repaints. On the
            // next paint the text again asks for 101, which is now below 105, so the widening
            // settles after one extra pass.
            for (int ci = 0; ci < columns.Count; ci++)
            {
                var dc = columns[ci];
                if (dc != null && dc.Visible && dc.AutoMinWidth && dc.DesiredWidth > dc.Width)
                {
                    // increase column width by DesiredWidth + 4
                    dc.Width = dc.DesiredWidth + 4;
                    changed = true;
                }
            }

            if (changed)
            {
                // Schedules a repaint so rows are drawn again with the new column widths.
                this.Invalidate();
            }

        } // DrawRows

        /// <summary>
        /// Takes year, month and day from datePart and hour through millisecond from timePart. The
        /// new DateTime has Unspecified kind, and ticks finer than a millisecond are dropped.
        /// </summary>
        protected System.DateTime DateAndTime2DateTime(System.DateTime datePart, System.DateTime timePart)
        {
            return new DateTime(datePart.Year, datePart.Month, datePart.Day, timePart.Hour, timePart.Minute, timePart.Second, timePart.Millisecond);
        } // DateAndTime2DateTime
        #endregion

        #region properties

        /// <summary>
        /// Called when an edited cell is committed. Returns false when a key is rejected for the
        /// item, a string does not parse as a date, or any exception occurs, including a failed
        /// cast of Value; every exception is swallowed. Otherwise returns true, even for keys that
        /// change nothing. Non-resource edits are also copied to the item found in
        /// GanttControl.Tasks by the same key, when that is a different instance.
        /// </summary>
        public virtual bool SetItemProperty(GanttItem itm, string Key, object Value)
        {
            // called from columncontroller editmodetimer  set ganttitem properties when cells were edited in gridview
            try
            {
                // For resource items don't update any linked items
                if (itm.ItemType == GanttItemType.ResourceItem)
                {
                    // If itm is not actually a ResourceItem, this is null and the assignments
                    // below throw, which the catch turns into false.
                    var resourceItem = itm as ResourceItem;
                    switch (Key)
                    {
                    case "Text":
                    case "Resource":
                        // Resource text is set only on this item; no second item is looked up in
                        // this branch.
                        resourceItem.Text = Value.ToString();
                        break;
                    case "Wbs":
                        if (itm.ItemType == GanttItemType.TaskItem || itm.ItemType == GanttItemType.GroupItem)
                        {
                            itm.WbsNumber = (WbsNumber)Value;
                        }
                        break;
                    case "Role":
                        resourceItem.Role = Value.ToString();
                        break;
                    case "Description":
                        resourceItem.Description = Value.ToString();
                        break;
                    case "Duration":
                    case "PercentDone":
                    case "StartDate":
                    case "StartTime":
                    case "EndDate":
                    case "EndTime":
                        // Ignore these properties in resource items
                        return false;
                    default:
                        // Other keys go through the item's generic setter.
                        itm.SetProperty(Key, Value);
                        break;
                    }
                }
                else
                {
                    // Looked up once for all keys below; a null result or the same instance means
                    // there is nothing to mirror.
                    var OtherItem = GanttControl.Tasks.FindItemByKey(itm.Key);
                    switch (Key)
                    {
                    case "Text":
                    case "Resource":
                        itm.Text = Value.ToString();
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.Text = Value.ToString();
                        }
                        break;
                    case "Wbs":
                        if (itm.ItemType == GanttItemType.TaskItem || itm.ItemType == GanttItemType.GroupItem)
                        {
                            itm.WbsNumber = new WbsNumber(Value.ToString());
                        }
                        break;
                    // Role is accepted but ignored for non-resource items, and the method still
                    // returns true.
                    case "Role":
                        break;
                    case "Description":
                        itm.Description = Value.ToString();
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.Description = Value.ToString();
                        }
                        break;
                    case "Duration":
                        // Only task items have a duration; other item types return false. Value
                        // must be a boxed TimeSpan, otherwise the cast throws and the method
                        // returns false.
                        switch (itm)
                        {
                        case TaskItem _:
                            var task = itm as TaskItem;
                            // The duration is set between BeginEdit and EndEdit. The mirrored item
                            // gets the resulting duration and ends its edit with EndEdit(true).
                            task.BeginEdit();
                            task.Duration = (TimeSpan)Value;
                            task.EndEdit();
                            if (OtherItem != null && OtherItem != itm)
                            {
                                var other = OtherItem as TaskItem;
                                other.BeginEdit();
                                other.Duration = task.Duration;
                                other.EndEdit(true);
                            }

                            break;
                        default:
                            return false;
                        }

                        break;
                    case "PercentDone":
                        if (itm.ItemType == GanttItemType.TaskItem)
                        {
                            var taskItem = itm as TaskItem;
                            // The grid takes 0–100 and the item stores a fraction: 42 becomes
                            // 0.42, 150 is clamped to 1.0, -5 to 0. Non-task items are left
                            // unchanged but still return true.
                            taskItem.PercentDone = System.Math.Max(0, System.Math.Min(100, System.Convert.ToDouble(Value))) / 100.0;
                            if (OtherItem != null && OtherItem != itm)
                            {
                                (OtherItem as TaskItem).PercentDone = taskItem.PercentDone;
                            }
                        }
                        break;
                    case "StartDate":
                        // The new date comes from the value, and the time of day is kept from the
                        // current StartDate. A string value is parsed with DateTime.TryParse, so
                        // its culture decides the format, and a string that does not parse returns
                        // false.
                        System.DateTime newStartDate;
                        if (Value is DateTime)
                        {
                            newStartDate = DateAndTime2DateTime((DateTime)Value, itm.StartDate);
                        }
                        else if (!DateTime.TryParse(Value.ToString(), out newStartDate))
                        {
                            return false;
                        }
                        else
                        {
                            newStartDate = DateAndTime2DateTime(newStartDate, itm.StartDate);
                        }

                        itm.BeginEdit();
                        itm.StartDate = newStartDate;
                        // Ends the edit with true and fromLeft; the mirrored item gets the final
                        // StartDate of itm and the same EndEdit arguments.
                        itm.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.BeginEdit();
                            OtherItem.StartDate = itm.StartDate;
                            OtherItem.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                        }

                        break;
                    case "StartTime":
                        // The reverse of StartDate: the date is kept from the current StartDate
                        // and the time of day comes from the value.
                        System.DateTime newStartTime;
                        if (Value is DateTime)
                        {
                            newStartTime = DateAndTime2DateTime(itm.StartDate, (DateTime)Value);
                        }
                        else if (!DateTime.TryParse(Value.ToString(), out newStartTime))
                        {
                            return false;
                        }
                        else
                        {
                            newStartTime = DateAndTime2DateTime(itm.StartDate, newStartTime);
                        }

                        itm.BeginEdit();
                        itm.StartDate = newStartTime;
                        itm.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.BeginEdit();
                            OtherItem.StartDate = itm.StartDate;
                            OtherItem.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                        }

                        break;
                    case "EndDate":
                        // The end date works on SplitGroupEndDate and keeps its time of day. The
                        // edit ends with false and fromRight, unlike the start edits.
                        System.DateTime newEndDate;
                        if (Value is DateTime)
                        {
                            newEndDate = DateAndTime2DateTime((DateTime)Value, itm.SplitGroupEndDate);
                        }
                        else if (!DateTime.TryParse(Value.ToString(), out newEndDate))
                        {
                            return false;
                        }
                        else
                        {
                            newEndDate = DateAndTime2DateTime(newEndDate, itm.SplitGroupEndDate);
                        }

                        itm.BeginEdit();
                        itm.SplitGroupEndDate = newEndDate;
                        itm.EndEdit(false, GanttItem.TaskShiftModes.fromRight);
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.BeginEdit();
                            OtherItem.SplitGroupEndDate = itm.SplitGroupEndDate;
                            OtherItem.EndEdit(false, GanttItem.TaskShiftModes.fromRight);
                        }

                        break;
                    case "EndTime":
                        // Keeps the date of SplitGroupEndDate and replaces its time of day with
                        // the value's.
                        System.DateTime newEndTime;
                        if (Value is DateTime)
                        {
                            newEndTime = DateAndTime2DateTime(itm.SplitGroupEndDate, (DateTime)Value);
                        }
                        else if (!DateTime.TryParse(Value.ToString(), out newEndTime))
                        {
                            return false;
                        }
                        else
                        {
                            newEndTime = DateAndTime2DateTime(itm.SplitGroupEndDate, newEndTime);
                        }

                        itm.BeginEdit();
                        itm.SplitGroupEndDate = newEndTime;
                        itm.EndEdit(false, GanttItem.TaskShiftModes.fromRight);
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.BeginEdit();
                            OtherItem.SplitGroupEndDate = itm.SplitGroupEndDate;
                            OtherItem.EndEdit(false, GanttItem.TaskShiftModes.fromRight);
                        }

                        break;
                    case "Estimated":
                        // Only task items accept Estimated. Value must be a boxed bool, otherwise
                        // the cast throws and the result is false.
                        switch (itm)
                        {
                        case TaskItem _:
                            var ti = itm as TaskItem;
                            ti.Estimated = (bool)Value;
                            if (OtherItem != null && OtherItem != itm)
                            {
                                (OtherItem as TaskItem).Estimated = ti.Estimated;
                            }

                            break;
                        default:
                            return false;
                        } // estimated property

                        break;
                    default:
                        // Unknown keys use the generic setter on both the item and its
                        // counterpart.
                        itm.SetProperty(Key, Value);
                        if (OtherItem != null && OtherItem != itm)
                        {
                            OtherItem.SetProperty(Key, Value);
                        }

                        break;
                    } // handle key
                }
            }
            // try
            catch
            {
                // Any exception from casts, parsing or the item setters ends up here as false.
                return false;
            }
            return true;
        } // GanttItem.SetItemProperty

        /// <summary>
        /// Gets the raw value, then picks a display form from the EditType of the column whose key
        /// equals Key. Without such a column the result is empty. Null values, undefined dates and
        /// values that cannot be converted all give an empty string.
        /// </summary>
        public virtual string GetItemPropertyString(GanttItem itm, string Key, string FormatString)
        {
            // get ganttitem's property for display cell
            object v = GetItemProperty(itm, Key);

            string strValue;

            // get column's editing type for formatting display cell value
            var dc = Columns.FindItemByKey(Key);
            if (dc == null)
            {
                strValue = string.Empty;
                return strValue;
            }

            switch (dc.EditType)
            {
            case GanttEditTypes.Text:
            case GanttEditTypes.MultilineText:
                if (v == null)
                {
                    strValue = string.Empty;
                    break;
                }

                switch (Key)
                {
                case "StartDate":
                case "EndDate":
                    // A text-type column for StartDate or EndDate casts the value to DateTime
                    // directly, so FormatString decides whether the time is shown.
                    System.DateTime dateterm = (DateTime)v;
                    if (dateterm.IsDefined() == false)
                    {
                        strValue = string.Empty;
                        break;
                    }

                    strValue = dateterm.ToString(FormatString); // if user defines time than time will show in cells
                    break;
                default:
                    strValue = v.ToString();   // show user defined property as string
                    break;
                }

                break;
            case GanttEditTypes.Date:
            case GanttEditTypes.Time:
                // Only this branch treats DBNull as empty. A value that is not a DateTime is
                // parsed from its string form, and a failed parse gives an empty cell.
                if (v == null || v == DBNull.Value)
                {
                    // scenario for start and end time cell
                    strValue = string.Empty;
                    break;
                }

                System.DateTime dt;
                if (v is DateTime)
                {
                    dt = (DateTime)v;
                }
                else if (!DateTime.TryParse(v.ToString(), out dt))
                {
                    strValue = string.Empty;
                    break;
                }

                if (dt.IsDefined() == false)
                {
                    strValue = string.Empty;
                    break;
                }

                strValue = dt.ToString(FormatString);
                break;
            // A checked value shows "X" and anything else shows nothing, including a conversion
            // that throws.
            case GanttEditTypes.CheckBox:
                {
                    try
                    {
                        // show user defined bool value in cell for ishpp
                        if (v.SafeBool(false))
                        {
                            strValue = "X";
                        }
                        else
                        {
                            strValue = string.Empty;
                        }
                    }
                    catch (System.Exception)
                    {
                        strValue = string.Empty;
                    }
                    break;
                }
            // Matches the stored value against the value list by comparing string forms; both
            // sides null also match. For example, a stored integer 3 matches a list value "3". The
            // first match's Text wins, and with no match the cell is empty.
            case GanttEditTypes.DropDownList:
                try
                {
                    // get the dropdown value for the selected item
                    foreach (ValueListItem vp in dc.ValueList)
                    {
                        if (vp.Value == null && v == null)
                        {
                            strValue = vp.Text;
                            return strValue;
                        }

                        if (vp.Value != null && v != null && vp.Value.ToString() == v.ToString())
                        {
                            strValue = vp.Text;
                            return strValue;
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Harmless error (perhaps someone has manually edited the MPP zipped file
                    // which has created an invalid value)
                }
                strValue = string.Empty;
                break;
            case GanttEditTypes.DropDownCombo:
                // get the dropdown custom textbox (custom value) value for the selected item
                if (v == null)
                {
                    strValue = string.Empty;
                    break;
                }

                // Combo cells show the stored value as-is, since it may be free text not in the
                // list.
                strValue = v.ToString();
                break;
            case GanttEditTypes.NumericUpDown:
                switch (Key)
                {
                // Only task items show percent done: the value is cast to double, formatted with
                // FormatString, and " %" is appended.
                case "PercentDone" when itm.ItemType == GanttItemType.TaskItem:
                    {
                        // show user defined progress in cell
                        if (v == null)
                        {
                            strValue = string.Empty;
                            break;
                        }

                        strValue = ((double)v).ToString(FormatString) + " %";
                        break;
                    }
                // Percent done on any other item type is shown blank.
                case "PercentDone":
                    // BPM we need to blank the percent done for rollup group items
                    strValue = string.Empty;
                    break;
                default:
                    // for use defined numeric format string (1, 2, 3 digit after decimal point)
                    if (v == null || !v.IsNumeric())
                    {
                        strValue = string.Empty;
                        break;
                    }

                    // A boxed number can only be unboxed to its exact type, so the runtime type
                    // name chooses the cast. Types not listed, such as Int16, fall back to
                    // ToString and ignore FormatString.
                    switch (v.GetType().Name)
                    {
                    case "Int32":
                        int t1;
                        t1 = (int)v;
                        strValue = t1.ToString(FormatString);
                        break;
                    case "Int64":
                        strValue = ((long)v).ToString(FormatString);
                        break;
                    case "Single":
                        strValue = ((float)v).ToString(FormatString);
                        break;
                    case "Double":
                        strValue = ((double)v).ToString(FormatString);
                        break;
                    case "UInt32":
                        strValue = ((uint)v).ToString(FormatString);
                        break;
                    case "UInt64":
                        strValue = ((ulong)v).ToString(FormatString);
                        break;
                    case "Decimal":
                        decimal t2;
                        t2 = (decimal)v;
                        strValue = t2.ToString(FormatString);
                        break;
                    case "Byte":
                        byte t3;
                        t3 = (byte)v;
                        strValue = t3.ToString(FormatString);
                        break;
                    default:
                        // cannot convert, so plain conversion
                        strValue = v.ToString();
                        break;
                    }
                    break;
                } // Key
                break;
            case GanttEditTypes.Duration:
                // Duration display comes from the item's own text, ignoring both the fetched value
                // and FormatString.
                strValue = itm.DurationForDisplay;
                break;
            default:
                // Edit types without their own display rule show an empty cell.
                strValue = string.Empty;
                break;
            }

            return strValue;
        } // GetItemPropertyString
        #endregion
    } // GanttDataGrid

} // iS.Gantt
