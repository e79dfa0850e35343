/*
 * Turns keyboard and mouse input on the chart into view changes and item edits. Keys go through
 * ProcessCmdKey to shift, zoom and scroll calls. A press picks one of several modes: panning
 * (m_MouseMoving), bar moving (bBarMoving), bar resizing (bBarSizing) or rectangle selection
 * (bRectangleSelection). Otherwise the press changes the selection or opens the context menu.
 * OnMouseMove acts on whichever mode is set, using the press point, dates and row indices captured
 * at mouse down; with no mode set it tracks the hovered item and builds its tooltip text.
 * OnMouseDoubleClick reuses the press point and m_MouseDownFlag to decide between editing an item
 * and adding a task, and MoveDirectionFromPoint detects a drag at a chart edge so the move timer
 * can take over.
 */
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Reflection;
using IS.Gantt.Properties;
using System;
using System.Drawing;
using IS.Gantt.Controller;
using IS.Gantt.Extensions;
using IS.Foundation;
using System.Collections.Generic;
using System.Linq;
using Granularities = IS.Gantt.Granularities;

namespace IS.Gantt
{
    public partial class GanttControl : Control, ISupportInitialize
    {
        #region Keyboard Handling       

        /// <summary>
        /// Maps navigation keys to view commands before normal key processing, and returns true for
        /// a matched key so it goes no further. Right arrow calls ShiftLeft and Left calls
        /// ShiftRight, with Control switching to the day-step variants. PageUp and PageDown zoom,
        /// and with Control they scroll a page.
        /// </summary>
        protected override bool ProcessCmdKey(
    ref Message msg, Keys keyData)
        {
            bool handled = false;
            switch (keyData)
            {
                case Keys.Control | Keys.Right:
                    ShiftLeftDay();
                    handled = true;
                    break;
                case Keys.Right:
                    ShiftLeft();
                    handled = true;
                    break;
                case Keys.Control | Keys.Left:
                    ShiftRightDay();
                    handled = true;
                    break;
                case Keys.Left:
                    ShiftRight();
                    handled = true;
                    break;
                case Keys.PageUp:
                    ZoomIn();
                    handled = true;
                    break;
                case Keys.Control | Keys.PageUp:
                    ScrollPageUp();
                    handled = true;
                    break;
                case Keys.PageDown:
                    ZoomOut();
                    handled = true;
                    break;
                case Keys.Control | Keys.PageDown:
                    ScrollPageDown();
                    handled = true;
                    break;
                case Keys.Up:
                    ScrollUp();
                    handled = true;
                    break;
                case Keys.Down:
                    ScrollDown();
                    handled = true;
                    break;
                // End, Home and these Control combinations leave handled false, so they reach
                // base.ProcessCmdKey like any unlisted key.
                case Keys.End:
                    break;
                case Keys.Home:
                    break;

                case Keys.Control | Keys.End:
                    break;
                case Keys.Control | Keys.Home:
                    break;
                case Keys.Control | Keys.Up:
                    break;
            }

            if (handled)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Decides what a press starts. On an item it either arms a move or resize of the current
        /// selection, or changes the selection according to Control, Shift and Alt. On empty space
        /// it clears the selection, starts a rectangle selection, arms panning or opens the context
        /// menu. Panning is armed by default through m_MouseMoving, and the branches that do not
        /// pan clear it again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            #region pre 
            // Mouse down can happen anywhere on the panel, not only on an item. 
            // This flag is for distinguishing between down on items and on empty space.

            base.OnMouseDown(e);

            // Taking focus here lets ProcessCmdKey receive the arrow and page keys afterwards.
            if ((!Focused) && CanFocus)
                Focus();
            HideTooltip(0x2ee);
            // A right click above BarAreaTop returns before any state is recorded, so no drag or
            // menu starts from the header.
            if (e.Button == MouseButtons.Right && e.Y < BarAreaTop)
                return;
            m_MouseDownFlag = true;
            m_MouseMoving = true;
            m_MouseStartX = e.X;
            m_MouseStartY = e.Y;
            // The view start date at press time is the anchor that OnMouseMove offsets while
            // panning.
            m_MouseStartDate = m_StartDate;
            GanttItem item = null;
            // Hit testing is skipped while the controller status is "Requesting", so every press
            // then takes the empty-space path.
            if (Controller.ControllerStatus != "Requesting")
                item = FindItem(e.X, e.Y);
            bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            bool alt = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            #endregion

            #region item case
            if (item != null)
            {
                HideTooltip(5000);
                m_LastMouseDownWasItem = true;
                // Each resize handle is a 3-pixel strip centred on the x of the item's start or
                // end date and spanning the bar height; a press on either handle makes the item
                // resizeable. Example: a start date at x=120 gives a handle from x=119 to x=121.
                Rectangle startMarkerRect = new Rectangle(Date2x(item.StartDate) - 1, item.Bounds.Top, 3, item.Bounds.Height);
                Rectangle endMarkerRect = new Rectangle(Date2x(item.EndDate) - 1, item.Bounds.Top, 3, item.Bounds.Height);
                Rectangle mousePointRect = new Rectangle(e.X, e.Y, 1, 1);
                bool resizeable = mousePointRect.IntersectsWith(startMarkerRect) || mousePointRect.IntersectsWith(endMarkerRect);
                ViewModelBase v = CurrentView;
                // Move or resize is armed only for a left press on an already selected item, in a
                // view that allows editing and moving or resizing, with something selected, no
                // Shift, Control only on a handle, and not on a resource row of a resource plan.
                // Anything else falls to click selection below.
                if (
                   e.Button == MouseButtons.Left &&
                   item.Selected &&
                   v.AllowEdit &&
                   (v.AllowItemMove || v.AllowItemResize) &&
                   m_Controller.CurrentView.SelectedItemsCount > 0 && (!ctrl || resizeable) && !shift &&
                   !(DiagramType == DiagramTypes.ResourcePlan && item.ItemType == GanttItemType.ResourceItem)
                   )
                {
                    SelectItem(item, true);
                    // p and s describe the bar area below the header in client coordinates;
                    // Cursor.Clip below needs the corner converted to screen coordinates.
                    Point p = new Point(ClientRectangle.Left, m_BarAreaTop);
                    Size s = new Size(ClientRectangle.Width, ClientRectangle.Height - m_BarAreaTop);
                    // Resizing wins over moving when a handle was hit, but milestones and non-task
                    // items go to the move branch instead.
                    if (resizeable && v.AllowItemResize
                        && item.ItemType == GanttItemType.TaskItem && !((TaskItem)item).IsMilestone)
                    {
                        Cursor = Cursors.VSplit;
                        // Clipping confines the cursor to the bar area for the whole drag;
                        // OnMouseDoubleClick resets it to Rectangle.Empty.
                        Cursor.Clip = new Rectangle(PointToScreen(p), s);
                        // Through this flag, BeginItemMoveResize is deferred to the first movement
                        // in OnMouseMove, so a click without movement never calls it.
                        bSetHistoryOnFirstMoveResizeFlag = true;
                        bBarSizing = true;
                        BarSizingItem = item;
                        // The left edge is dragged unless the end handle was hit, so on a bar too
                        // short to separate its two handles the right edge wins.
                        bBarSizingLeft = !(mousePointRect.IntersectsWith(endMarkerRect));
                        // BarSizingDates holds the original date of the dragged edge for each
                        // selected non-resource item, in GanttItemComparerByBaseDuration order.
                        // OnMouseMove offsets these stored dates by the total drag rather than
                        // changing the live dates step by step.
                        BarSizingDates = new List<DateTime>();
                        var dateSortedForSize = this.SelectedItems;
                        dateSortedForSize.Sort(new GanttItemComparerByBaseDuration());

                        foreach (GanttItem sel in dateSortedForSize)
                        {
                            if (sel.ItemType == GanttItemType.ResourceItem)
                                continue;
                            if (bBarSizingLeft)
                                BarSizingDates.Add(sel.StartDate);
                            else
                                BarSizingDates.Add(sel.EndDate);
                        }
                        dateSortedForSize.Clear();

                        // Days per pixel across the visible range. Example: 30 days over 600
                        // pixels gives 0.05, so a press at x=200 sets BarMovingDeltaLeft to 10
                        // days and BarMovingDeltaRight to 20 days.
                        double deltaDays = DeltaDays / ClientRectangle.Width;

                        BarMovingDeltaLeft = TimeSpan.FromDays(e.X * deltaDays);
                        BarMovingDeltaRight = TimeSpan.FromDays((ClientRectangle.Width - e.X) * deltaDays);
                    }
                    else if (v.AllowItemMove)
                    {

                        bSetHistoryOnFirstMoveResizeFlag = true;
                        bBarMoving = true;
                        BarMovingItem = item;
                        // Row offsets of the selected items are measured against the pressed row,
                        // so the selection keeps its vertical spacing while dragged.
                        BarMovingStartRowIndex = RowIndexFromPoint(e.Y);
                        BarMovingMaxRowIndex = MaxRowIndex;
                        BarMovingStartDates = new List<DateTime>();
                        BarMovingRowIndices = new List<int>();
                        var dateSortedForMove = this.SelectedItems;
                        // Rows are collected in GanttItemComparerByRowIndex order, and OnMouseMove
                        // treats the last entry of BarMovingRowIndices as the bottom of the
                        // selection.
                        dateSortedForMove.Sort(new GanttItemComparerByRowIndex());
                        foreach (GanttItem sel in dateSortedForMove)
                        {
                            if (sel.ItemType == GanttItemType.ResourceItem)
                                continue;
                            // When the view allows splitting, a splittable task stores
                            // SplitDateByPercentDone instead of StartDate as its move anchor.
                            if (CurrentView.AllowTaskSplitting && Model.BusinessLogic.CanSplitTask(sel as TaskItem))
                                BarMovingStartDates.Add(sel.SplitDateByPercentDone);
                            else
                                BarMovingStartDates.Add(sel.StartDate);

                            BarMovingRowIndices.Add(sel.RowIndex);
                        }
                        dateSortedForMove.Clear();

                        double deltaDays = DeltaDays / ClientRectangle.Width;

                        BarMovingDeltaLeft = TimeSpan.FromDays(e.X * deltaDays);
                        BarMovingDeltaRight = TimeSpan.FromDays((ClientRectangle.Width - e.X) * deltaDays);
                    }
                    HideTooltip(750);

                    // Panning stays off on this path even when neither branch above armed a move
                    // or resize.
                    m_MouseMoving = false;

                }
                else
                {
                    // The controller hears of the click first, then the selection changes
                    // according to the modifier keys.
                    Cursor = Cursors.Hand;

                    // control message_item click
                    Controller.OnItemClick(new GanttItemMouseEventArgs(item, e));

                    if (!(v.SelectionMode == SelectionModes.NoSelection))
                    {
                        // The item's selected state before the click decides Control and Alt
                        // toggling, and the previous last selection anchors a Shift range.
                        bool oldSelectedAttr = item.Selected;
                        GanttItem oldSelection = LastSelectedItem;

                        m_MouseMoving = false;

                        // do the right click
                        if (e.Button == MouseButtons.Right && SelectedItemsCount > 0)
                        {
                            OnShowContextMenu(LastSelectedItem, e);
                        }

                        // Layout stays suspended for the selection changes below, until the
                        // ResumeItemLayout at the end of this branch.
                        SuspendItemLayout(false);
                        // just clear all selection upon new selection
                        if (v.SelectionMode != SelectionModes.MultipleSelection || !ctrl || shift)
                        {
                            SelectNone(true);
                        }

                        if (ctrl)
                        {
                            // Control toggles the clicked item and leaves the rest selected.
                            if (oldSelectedAttr)
                                SelectItem(item, false);
                            else
                                SelectItem(item, true);
                        }
                        else if (shift)
                        {
                            // With no earlier selection, or in single-selection mode, Shift just
                            // selects the clicked item.
                            if (oldSelection == null || v.SelectionMode == SelectionModes.SingleSelection)
                                SelectItem(item, true);
                            else if (DiagramType == DiagramTypes.Gantt)
                            {
                                // In a Gantt diagram the range is every item whose row lies
                                // between the two clicked rows inclusive, whichever row was
                                // clicked first.
                                int first = oldSelection.RowIndex;
                                int last = item.RowIndex;
                                if (first > last)
                                {
                                    int swap = first;
                                    first = last;
                                    last = swap;
                                }
                                m_Controller.CurrentView.Items
                                    .Where(t => t.RowIndex >= first && t.RowIndex <= last)
                                    .ForEach(t => t.Selected = true);

                            }
                            else if (oldSelection != null && oldSelection.ItemType == GanttItemType.TaskItem && item.ItemType == GanttItemType.TaskItem)
                            {
                                var firstRowIndex = Math.Min(item.RowIndex, oldSelection.RowIndex);
                                var lastRowIndex = Math.Max(item.RowIndex, oldSelection.RowIndex);
                                DateTime dtStart = DateTime.MaxValue;
                                DateTime dtEnd = DateTime.MinValue;
                                // The relative rows decide the date span. On the same row it is
                                // the union of both bars; otherwise it runs from the start of the
                                // item on the lower row index to the end of the other one.
                                // Example: the earlier item is on row 2 and the click is on row 5,
                                // so CompareTo gives 1, dtStart is the row-2 item's start and
                                // dtEnd is the row-5 item's end.
                                switch (item.RowIndex.CompareTo(oldSelection.RowIndex))
                                {
                                    case 0:
                                        dtStart = KsFoundationExtensions.Min(item.StartDate, oldSelection.StartDate);
                                        dtEnd = KsFoundationExtensions.Max(item.EndDate, oldSelection.EndDate);
                                        break;
                                    case -1:
                                        dtStart = item.StartDate;
                                        dtEnd = oldSelection.EndDate;
                                        break;
                                    case 1:
                                        dtStart = oldSelection.StartDate;
                                        dtEnd = item.EndDate;
                                        break;
                                }
                                SuspendItemLayout(false);
                                m_Controller.CurrentView.Items
                                    .Where(t => t.RowIndex >= firstRowIndex && t.RowIndex <= lastRowIndex)
                                    .OfType<ResourceItem>()
                                    .ForEach(r =>
                                    {
                                        // Across several rows, the first row contributes children
                                        // starting at or after dtStart, the last row contributes
                                        // children ending at or before dtEnd, and rows in between
                                        // contribute all their children.
                                        if (lastRowIndex > firstRowIndex)
                                        {
                                            r.ChildItems
                                                .Where(t =>
                                                    (t.StartDate >= dtStart && t.RowIndex == firstRowIndex) ||
                                                    (t.EndDate <= dtEnd && t.RowIndex == lastRowIndex) ||
                                                    (t.RowIndex > firstRowIndex && t.RowIndex < lastRowIndex)
                                                    )
                                                .ForEach(child => { child.Selected = true; });
                                        }
                                        else
                                        {
                                            // On a single row, only children lying wholly inside
                                            // dtStart to dtEnd are selected.
                                            r.ChildItems
                                                .Where(t => t.StartDate >= dtStart && t.EndDate <= dtEnd)
                                                .ForEach(child => { child.Selected = true; });
                                        }
                                    });

                                ResumeItemLayout(false);
                                // OnSelectionChanged is raised explicitly after the child Selected
                                // flags have been set directly.
                                Controller.OnSelectionChanged();
                            }

                        }

                        else if (alt)
                        {
                            // Alt toggles like Control, and when it selects a task it also selects
                            // that task's path through SelectPath.
                            if (oldSelectedAttr)
                                SelectItem(item, false);
                            else
                            {
                                SelectItem(item, true);
                                if (item.ItemType == GanttItemType.TaskItem)
                                   SelectPath((TaskItem)item);
                            }
                        }
                        else
                            SelectItem(item, !item.Selected);

                        ResumeItemLayout(false);
                    }
                    else
                        m_MouseMoving = alt || ctrl;

                }

            }
            #endregion
            //no item case
            #region Empty space
            else
            {
                // This flag lets OnMouseDoubleClick add a task only when the press was on empty
                // space.
                m_LastMouseDownWasItem = false;
                if (e.Button == MouseButtons.Left)
                {

                    // A plain left press clears the selection; SelectionChangedOnResume is
                    // requested only when something was selected.
                    if (!(alt || ctrl || CurrentView.SelectionMode == SelectionModes.NoSelection))
                    {
                        SuspendItemLayout(false);
                        if (CurrentView.SelectedItemsCount > 0)
                            Controller.SuspensionController.SelectionChangedOnResume();
                        SelectNone(false);
                        ResumeItemLayout(false);

                    }
                    // Control in the tasks view or a resource plan, with multiple selection,
                    // starts a rectangle whose two corners both begin at the press point;
                    // OnMouseMove then moves RectangleSelectionP2.
                    if (ctrl && (m_ViewMode == ViewModes.Tasks || DiagramType == DiagramTypes.ResourcePlan)
                        && m_SelectionMode == SelectionModes.MultipleSelection)
                    {
                        m_MouseMoving = false;
                        bRectangleSelection = true;
                        RectangleSelectionP1 = new Point(e.X, e.Y);
                        RectangleSelectionP2 = new Point(e.X, e.Y);
                        Cursor = Cursors.Default;
                    }
                    else
                    {
                        // Otherwise the left press pans, with m_MouseMoving still set from above.
                        Cursor = Cursors.NoMoveHoriz;
                    }

                }

                // for scrolling with mouse
                else if (alt || ctrl)
                {
                    Cursor = Cursors.NoMoveHoriz;
                }

                // menu
                else
                {
                    // Any other press on empty space opens the context menu for the last selected
                    // item and does not pan.
                    m_MouseMoving = false;

                    OnShowContextMenu(LastSelectedItem, e);
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the item under a client point, or null above the bar area. x is turned into a
        /// date with x2Date, and the view's ItemFromPoint resolves that date together with y.
        /// </summary>
        public GanttItem FindItem(int x, int y)
        {
            if (y < m_BarAreaTop)
                return null;
            return Controller.CurrentView.ItemFromPoint(x2Date(x), y,this); 
        }

        /// <summary>
        /// A double click either opens the editor for an item or adds a task on empty space. It is
        /// ignored while the controller is "Requesting", for buttons other than left, and when the
        /// current view disallows editing.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // ignore double mouse click when requesting the service
            if (Controller.ControllerStatus == "Requesting")
                return;

            // Clearing this flag stops a pending move or resize from calling BeginItemMoveResize
            // if the mouse moves later in this gesture.
            bSetHistoryOnFirstMoveResizeFlag = false;
            // only left mouse
            // check if mouse button is aloowed to double click on item to launch item editor
            if (e.Button != MouseButtons.Left ||
                (CurrentView != null &&
                !CurrentView.AllowEdit))
                return;

            // The hit test uses the press point from OnMouseDown, not the double-click point.
            GanttItem item = FindItem(m_MouseStartX, m_MouseStartY);
            if (item != null) //double click on item
            {

                // OnMouseMove clears m_MouseDownFlag once a bar move leaves its 3-pixel dead zone,
                // so a double click that dragged a bar does not open the editor.
                if (!m_MouseDownFlag)
                {
                    return;
                }

                Point p = PointToClient(Control.MousePosition);

                // The current cursor must be within 16 pixels of the press point on both axes.
                if (Math.Abs(m_MouseStartX - p.X) > 16 || Math.Abs(m_MouseStartY - p.Y) > 16)
                {
                    return;
                }
                // Edge scrolling stops, any armed move or resize is cancelled, and the cursor clip
                // set in OnMouseDown is released before the editor opens.
                tmrMove.Enabled = false;

                bBarMoving = false;
                bBarSizing = false;
                BarMovingItem = null;
                BarSizingItem = null;
                Cursor.Clip = Rectangle.Empty;

                // The editor opens only when the double-click point hits the same item as the
                // press.
                GanttItem d = FindItem(e.X, e.Y);
                if (d == item)
                {
                    // control msgs
                    Controller.OnItemDoubleClick(new GanttItemMouseEventArgs(item, e));
                    EditItem(item);
                  }
            }
            else if (!m_LastMouseDownWasItem && Math.Abs(m_MouseStartX - e.X) <= 8 && Math.Abs(m_MouseStartY - e.Y) <= 8 &&
                     e.Y > BarAreaTop &&
                     (m_ViewMode == ViewModes.Tasks || DiagramType == DiagramTypes.ResourcePlan) && 
                     CurrentView.AllowEdit && CurrentView.AllowAddNew &&
                     !(CurrentView.SelectionMode == SelectionModes.NoSelection))
            {
                // Shift held at the double click is passed to AddTask as its third argument, and
                // the new task is selected before repainting.
                GanttItem t= AddTask(e.X, e.Y, (ModifierKeys & Keys.Shift) == Keys.Shift);
                SelectItem(t, true);
                // select before edit or add
                Invalidate();
            }
        }
        /// <summary>
        /// Classifies a point for edge scrolling during drags. It returns 1 at or left of the left
        /// edge, and 2 at the right edge before the vertical scroll bar. It returns 3 within half a
        /// bar height of the bar area top while scrolled down (ScrollOffsetY below zero), 4 within
        /// half a bar height above the horizontal scroll bar, and 0 otherwise. The checks run in
        /// that order, so a corner reports the horizontal direction, and the result is also stored
        /// in tmrMoveDirection for the move timer.
        /// </summary>
        private int MoveDirectionFromPoint(Point e)
        {
            if (e.X <= 0)
                tmrMoveDirection = 1;
            else if (e.X + 1 >= ClientRectangle.Right - VScrollBarWidth)
                tmrMoveDirection = 2;
            else if (e.Y <= m_BarAreaTop + GanttSettings.BarHeight / 2 && ScrollOffsetY < 0)
                tmrMoveDirection = 3;
            else if (e.Y + 1 >= ClientRectangle.Bottom - HScrollBarHeight - GanttSettings.BarHeight / 2)
                tmrMoveDirection = 4;
            else
                tmrMoveDirection = 0;

            return tmrMoveDirection;
        }

        /// <summary>
        /// Acts on the mode armed by OnMouseDown: panning, bar moving, bar resizing or rectangle
        /// selection, and each of these ends the call. With no mode set it tracks the hovered item,
        /// sets the cursor and prepares the tooltip.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // In a Gantt diagram the tooltip timer stops only when both coordinates differ from
            // the tooltip point. Other diagrams allow 4 pixels of jitter and also hide a shown
            // tooltip.
            if (DiagramType == DiagramTypes.Gantt)
            {
                if (e.X != TooltipX && e.Y != TooltipY)
                    tmrToolTip.Stop();
            }
            else if (Math.Abs(e.X - TooltipX) > 4 || Math.Abs(e.Y - TooltipY) > 4)
            {
                tmrToolTip.Stop();
                HideTooltip(750);
            }

            bool ctrl;

            ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            if (m_MouseMoving)
            {
                Cursor = Cursors.NoMoveHoriz;
                HideTooltip(750);
                // Panning keeps the visible span and moves its start against the drag. Example: at
                // 0.05 days per pixel, pressed at x=300 and now at x=250, the new start is 2.5
                // days after m_MouseStartDate, so dragging left reveals later dates.
                double DeltaD = DeltaDays;
                double dt = DeltaD / ClientRectangle.Width;
                DateTime dt0 = m_MouseStartDate.AddDays(dt * (m_MouseStartX - e.X));

                DateTime t0 = dt0;
                DateTime t1 = t0.AddDays(DeltaD);

                m_StartDate = t0;
                m_EndDate = t1;

                // The scroll bars and the controller follow the new range before the repaint.
                SetUpScrollbars();
                m_Controller.OnHorizontalScrollChanged();
                Invalidate();
                return;
            }

            if (bBarMoving)
            {
                HideTooltip(750);
                // While the press is fresh, a 3-pixel dead zone on both axes keeps small jitter
                // from starting a move. Leaving it clears m_MouseDownFlag until the next press.
                if (m_MouseDownFlag && Math.Abs(e.X - m_MouseStartX) < 3 &&
                    Math.Abs(e.Y - m_MouseStartY) < 3)
                    return;
                m_MouseDownFlag = false;
                Cursor = Cursors.SizeAll;
                // BeginItemMoveResize runs once per drag, on the first movement past the dead
                // zone.
                if (bSetHistoryOnFirstMoveResizeFlag)
                {
                    bSetHistoryOnFirstMoveResizeFlag = false;
                    BeginItemMoveResize("Moving");
                }
                // Near an edge the move timer takes over and the items are not updated here.
                if (MoveDirectionFromPoint(new Point(e.X, e.Y)) > 0)
                    tmrMove.Enabled = true;
                else
                {
                    tmrMove.Enabled = false;

                    double dt = DeltaDays / ClientRectangle.Width;

                    bool canNotMove = false;
                    // The first non-negative original row is the base used when rows are reset
                    // below.
                    int firstVisibleRowIndex = BarMovingRowIndices.FirstOrDefault(t => t >= 0);
                    // for multiple item move implementation
                    int j = 0;
                    bool setLevel = true;
                    foreach (GanttItem gt in SelectedItems)
                    {
                        if (gt.ItemType == GanttItemType.ResourceItem)
                            continue;
                        if (j >= BarMovingStartDates.Count)
                            break;
                        gt.BeginEdit();
                        // Each start is its stored original plus the total drag, rounded to a day
                        // with Control or to the model granularity otherwise; MaxValue dates are
                        // left alone. Example: at 0.05 days per pixel, a drag 40 pixels to the
                        // right shifts the start by 2 days.
                        if (gt.StartDate != DateTime.MaxValue && BarMovingStartDates[j] != DateTime.MaxValue)
                        {
                            DateTime st = BarMovingStartDates[j].AddDays(-dt * (m_MouseStartX - e.X));
                            st = ctrl ? GranularityHelpers.RoundDate(st, Granularities.Day) : GranularityHelpers.RoundDate(st, Model.Granularity);
                            gt.StartDate = st;
                        }

                        if (BarMovingRowIndices[j] >= 0)
                        {
                            // ri is the row under the cursor shifted by the view's MouseRowOffset,
                            // and ri2 keeps the item's original offset from the pressed row.
                            int ri = RowIndexFromPoint(e.Y + CurrentView.MouseRowOffset);
                            // use dragging mouse point to calc the rowIndex
                            int ri2 = ri + (BarMovingRowIndices[j] - BarMovingStartRowIndex);
                            // Only the first item with a row checks the row limits, and its
                            // canNotMove result then applies to every item in this pass.
                            if (setLevel)
                            {
                                // A target row at or below zero, or at or beyond the limit
                                // captured at press time, blocks row changes.
                                canNotMove = ri2 <= 0 || ri2 >= BarMovingMaxRowIndex;
                                if (ri2 >= 0)
                                {
                                    // If the bottom item of the selection would pass MaxRowIndex,
                                    // the selection is packed against the last row instead. Each
                                    // unlocked item keeps its distance from the bottom entry.
                                    // Example: MaxRowIndex 20 and original rows 3, 5 and 8 give
                                    // rows 15, 17 and 20.
                                    if ((ri + BarMovingRowIndices[BarMovingRowIndices.Count - 1] - BarMovingStartRowIndex) >= MaxRowIndex)
                                    {
                                        canNotMove = true;
                                        int m = 0;
                                        SelectedItems.ForEach(t =>
                                        {
                                            if (t.ItemType == GanttItemType.ResourceItem)
                                                return;
                                            if (!t.LockToRow && t.RowIndex >= 0)
                                                t.RowIndex = MaxRowIndex - (BarMovingRowIndices[BarMovingRowIndices.Count - 1] - BarMovingRowIndices[m]);
                                            m++;
                                        });
                                    }
                                    // if the first item throw to other treerow, need reset it to original row
                                    else if (ri2 == 0)
                                    {
                                        int n = 0;
                                        SelectedItems.ForEach(t =>
                                        {
                                            if (t.ItemType == GanttItemType.ResourceItem)
                                                return;
                                            if (!t.LockToRow && t.RowIndex >= 0)
                                                t.RowIndex = BarMovingRowIndices[n] - firstVisibleRowIndex;
                                            n++;
                                        });
                                    }
                                }
                            }
                            // Otherwise the item takes its target row, clamped to 0 through
                            // MaxRowIndex; locked items and items with negative rows keep their
                            // rows.
                            if (!canNotMove && !gt.LockToRow && gt.RowIndex >= 0 && ri2 >= 0)
                                gt.RowIndex = Math.Min(MaxRowIndex, Math.Max(0, ri2));
                            setLevel = false;
                        }

                        // For moves, EndEdit is called with TaskShiftModes.fromLeft.
                        gt.EndEdit(true, GanttItem.TaskShiftModes.fromLeft, false);
                        j++;
                    }
                    Invalidate();
                    return;
                }
                return;
            }

            if (bBarSizing)
            {
                HideTooltip(750);
                Cursor = Cursors.VSplit;
                // Resize history starts on the first movement off the press point, labelled by the
                // edge being dragged.
                if (bSetHistoryOnFirstMoveResizeFlag && (e.X != m_MouseStartX || e.Y != m_MouseStartY))
                {
                    bSetHistoryOnFirstMoveResizeFlag = false;
                    if (bBarSizingLeft)
                        BeginItemMoveResize("ResizingLeft");
                    else
                        BeginItemMoveResize("ResizingRight");
                }

                if (MoveDirectionFromPoint(new Point(e.X, e.Y)) > 0)
                {
                    tmrMove.Enabled = true;
                }
                else
                {
                    tmrMove.Enabled = false;

                    double dt = DeltaDays / ClientRectangle.Width;

                    bool atTaskLimit = false;

                    // for multiple item move implementation
                    int j = 0;
                    bool setLevel = true;
                    foreach (GanttItem gt in SelectedItems)
                    {
                        if (gt.ItemType == GanttItemType.ResourceItem)
                            continue;
                        // Milestones, and edges stored as MinValue or MaxValue, are skipped, but j
                        // still advances so it stays aligned with BarSizingDates.
                        bool milestoneResizeIgnore = (gt.ItemType == GanttItemType.TaskItem && (gt as TaskItem).IsMilestone);
                        if (BarSizingDates[j] != DateTime.MinValue && BarSizingDates[j] != DateTime.MaxValue && !milestoneResizeIgnore)
                        {
                            // The new edge is the stored original plus the drag, pulled inward by
                            // ofs. ofs is half of the granularity's GetDayQuotient, or half a day
                            // with Control. With Control the result is then ceiled for the right
                            // edge or floored for the left, which snaps the edge to the nearest
                            // day. Example: a right edge 9.4 days past midnight becomes 8.9 and
                            // ceils to 9, while 9.6 becomes 9.1 and ceils to 10.
                            double ofs = !ctrl ? GranularityHelpers.GetDayQuotient(gt.Granularity)/2d : 0.5d;
                            DateTime rt = !bBarSizingLeft ? BarSizingDates[j].AddDays(-dt * (m_MouseStartX - e.X) - ofs) : BarSizingDates[j].AddDays(-dt * (m_MouseStartX - e.X) + ofs);
                            if (ctrl)
                            {
                                rt = !bBarSizingLeft ? GranularityHelpers.CeilDate(rt, Granularities.Day) : GranularityHelpers.FloorDate(rt, Granularities.Day);
                            }
                            // Only the first resizable item checks the minimum length, which is
                            // one GetDayQuotient of its granularity. If the new edge would come
                            // within that distance of the other edge, that item is set to exactly
                            // the minimum length. The limit flag then keeps every item in this
                            // pass from taking the dragged date.
                            if (setLevel)
                            {
                                double minSize = GranularityHelpers.GetDayQuotient(gt.Granularity);
                                if (bBarSizingLeft)
                                {
                                    atTaskLimit = gt.EndDate.Subtract(rt).TotalDays <= minSize;
                                    if (atTaskLimit && gt.EndDate.IsDefined())
                                    {
                                        gt.BeginEdit();
                                        gt.StartDate = gt.EndDate.AddDays(-minSize);
                                        gt.EndEdit(false, GanttItem.TaskShiftModes.fromLeft, false);
                                    }
                                }
                                else
                                {
                                    atTaskLimit = rt.Subtract(gt.StartDate).TotalDays <= minSize;
                                    if (atTaskLimit && gt.StartDate.IsDefined())
                                    {
                                        gt.BeginEdit();
                                        gt.EndDate = gt.StartDate.AddDays(minSize);
                                        gt.EndEdit(false, GanttItem.TaskShiftModes.fromRight, false);
                                    }
                                }

                            }
                            if (!atTaskLimit)
                            {
                                gt.BeginEdit();
                                if (bBarSizingLeft)
                                {
                                    gt.StartDate = rt;
                                    gt.EndEdit(false, GanttItem.TaskShiftModes.fromLeft, false);
                                }
                                else
                                {
                                    gt.EndDate = rt;
                                    gt.EndEdit(false, GanttItem.TaskShiftModes.fromRight, false);
                                }
                            }
                            setLevel = false;
                        }
                        j++;
                    }

                    Invalidate();
                    return;
                }
                return;
            }

            // Rectangle selection only tracks RectangleSelectionP2, clamped vertically between the
            // bar area top and the last client row; near an edge the move timer runs instead.
            if (bRectangleSelection)
            {
                if (MoveDirectionFromPoint(new Point(e.X, e.Y)) > 0)
                {
                    tmrMove.Enabled = true;
                }
                else
                {
                    tmrMove.Enabled = false;
                    RectangleSelectionP2 = new Point(e.X, Math.Min(ClientRectangle.Bottom - 1, Math.Max(m_BarAreaTop, e.Y)));
                    Invalidate();
                    return;
                }
                return;
            }

            // With no drag in progress the hovered item is tracked; a change notifies the
            // controller and hides any tooltip.
            GanttItem item = FindItem(e.X, e.Y);
            if (item != LastHoverItem)
            {
                LastHoverItem = item;

                Controller.OnItemHover(new GanttItemEventArgs(LastHoverItem));

                HideTooltip(749); //do not show new tooltip immediately, the hand change could be flashed
            }

            if (LastHoverItem != null)
            {
                // Over a resize handle of a selected, non-milestone task in an editable view that
                // allows resizing, the cursor becomes VSplit and no tooltip is prepared. The
                // handles match those tested in OnMouseDown.
                if (LastHoverItem.ItemType == GanttItemType.TaskItem && LastHoverItem.Selected && !(LastHoverItem as TaskItem).IsMilestone &&
                        CurrentView.AllowItemResize && CurrentView.AllowEdit)
                {
                    Rectangle startMarkerRect = new Rectangle(Date2x(LastHoverItem.StartDate) - 1, LastHoverItem.Bounds.Top, 3, LastHoverItem.Bounds.Height);
                    Rectangle endMarkerRect = new Rectangle(Date2x(LastHoverItem.EndDate) - 1, LastHoverItem.Bounds.Top, 3, LastHoverItem.Bounds.Height);
                    Rectangle mousePointRect = new Rectangle(e.X, e.Y, 1, 1);
                    if (mousePointRect.IntersectsWith(startMarkerRect) || mousePointRect.IntersectsWith(endMarkerRect))
                    {
                        Cursor = Cursors.VSplit;
                        HideTooltip(750);
                        return;
                    }
                }
                // Tooltip text is built only when tooltips are enabled and none is showing. The
                // point is remembered so that later moves can stop the timer.
                Cursor = Cursors.Hand;
                if (GanttSettings.BarTooltips == TooltipDisplayOptions.None || bTooltipShown)
                    return;

                TooltipX = e.X;
                TooltipY = e.Y;

                StringBuilder output = new StringBuilder();
                TooltipDisplayOptions option =  GanttSettings.BarTooltips;
                // Each option adds its own lines. Description adds text only when the item has
                // one, so for a non-task item the tooltip text can stay empty.
                switch (option)
                {
                    case TooltipDisplayOptions.Text:
                        output.AppendLine(LastHoverItem.Text);
                        break;
                    case TooltipDisplayOptions.Description:
                        if (!string.IsNullOrEmpty(LastHoverItem.Description))
                        {
                            output.AppendLine(LastHoverItem.Description);
                            output.AppendLine();
                        }
                        break;
                    case TooltipDisplayOptions.TextAndDescription:
                        output.AppendLine(LastHoverItem.Text);
                        output.AppendLine();
                        if (!string.IsNullOrEmpty(LastHoverItem.Description))
                        {
                            output.AppendLine();
                            output.AppendLine(LastHoverItem.Description);
                            output.AppendLine();
                        }
                        break;
                    case TooltipDisplayOptions.TextAndDate:
                        output.AppendLine(LastHoverItem.Text);
                        output.AppendLine(LastHoverItem.DateRangeForDisplay);
                        output.AppendFormat("{0}: {1}", Properties.Resources.ColumnHeader_Duration, LastHoverItem.DurationForDisplay);
                        output.AppendLine();
                        break;
                    case TooltipDisplayOptions.TextAndDateAndDescription:
                    // Custom uses the same layout as TextAndDateAndDescription and adds index
                    // lines further down.
                    case TooltipDisplayOptions.Custom:
                        output.AppendLine(LastHoverItem.Text);
                        output.AppendLine(LastHoverItem.DateRangeForDisplay);
                        output.AppendFormat("{0}: {1}", Properties.Resources.ColumnHeader_Duration, LastHoverItem.DurationForDisplay);
                        output.AppendLine();
                        if (!string.IsNullOrEmpty(LastHoverItem.Description))
                        {
                            output.AppendLine();
                            output.AppendLine(LastHoverItem.Description);
                            output.AppendLine();
                        }
                        break;
                }
                // Task type names come from a '|'-separated resource string indexed by the
                // TaskType value. Any exception, such as an index past the list, is swallowed and
                // the line is left out.
                if (LastHoverItem is TaskItem)
                {
                    try
                    {
                        output.AppendFormat("{0}: {1}", Properties.Resources.TaskTypeCaption, Properties.Resources.Enum_TaskTypes.Split('|')[(int)(LastHoverItem as TaskItem).TaskType]);
                        output.AppendLine();
                    }
                    catch (System.Exception) { }            
                }
                // Custom also lists the task's TopoIndex and ConnectedComponentIndex.
                if (option == TooltipDisplayOptions.Custom && LastHoverItem is TaskItem)
                {
                    try
                    {
                        output.AppendLine();
                        output.AppendFormat("Topo-Index: {0}", (LastHoverItem as TaskItem).TopoIndex.ToString());
                        output.AppendLine();
                        output.AppendFormat("Connected-Component-Index: {0}", (LastHoverItem as TaskItem).ConnectedComponentIndex.ToString());
                        output.AppendLine();
                    }
                    catch (System.Exception) { }
                }
                TooltipText = output.ToString();
                // Toggling Enabled restarts the timer, so the tooltip waits a full interval after
                // the latest move over the item.
                if (!string.IsNullOrEmpty(TooltipText))
                {
                    tmrToolTip.Enabled = false;
                    tmrToolTip.Enabled = true;
                }
            }
            else
            {
                // Off any item the default cursor returns and the tooltip is hidden.
                Cursor = Cursors.Default;
                HideTooltip(749);
            }
        }
        #endregion
    }
}
