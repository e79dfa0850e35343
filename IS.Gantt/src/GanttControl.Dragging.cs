/*
 * Runs the drag gestures of the Gantt control and adds new items. A timer tick scrolls the view
 * while a bar is moved or resized or a selection rectangle is drawn, and it shifts the dragged
 * dates, rows or rectangle corners by the amount scrolled. A mouse-up ends the gesture: it commits
 * the edits, handles drops onto groups or tasks as group membership or dependency toggles, and
 * reselects the dragged item. It also raises the controller events. The tick and the mouse-up
 * share the flags bBarMoving, bBarSizing and bRectangleSelection, tmrMoveDirection and the
 * snapshot lists BarMovingStartDates, BarMovingRowIndices and BarSizingDates, which are filled
 * before the timer runs; the mouse-up clears all of them. The AddTask, AddMilestone and AddGroup
 * overloads build items and funnel them through AddTask(TaskItem) or AddGroup(GroupItem).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using IS.Foundation;
using IS.Gantt.Extensions;
using IS.Gantt.Api;
using IS.Gantt.Controller;

namespace IS.Gantt
{
    /// <summary>
    /// Controls contains the whole Gantt / Resource Plan
    /// </summary>
    public partial class GanttControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Each tick scrolls one step in tmrMoveDirection (1 ShiftRight, 2 ShiftLeft, 3 ScrollUp, 4
        /// ScrollDown) and then moves the active gesture along by the amount just scrolled. This
        /// keeps dragged bars, resized edges or the selection rectangle in step with the content.
        /// Only one gesture is handled per tick, in the order moving, sizing, rectangle selection.
        /// </summary>
        private void tmrMove_Tick(object sender, EventArgs e)
        {
            // Snapshots taken before scrolling; the difference after the scroll call is the time
            // shift (dtDiff) or the vertical pixel shift used below.
            DateTime orgDate = m_StartDate;
            int orgOffset = ScrollOffsetY;

            // Any other direction value scrolls nothing, so dtDiff is zero and the stored dates
            // are reapplied unchanged.
            switch (tmrMoveDirection)
            {
                case 1: ShiftRight();
                    break;
                case 2: ShiftLeft();
                    break;
                case 3: ScrollUp();
                    break;
                case 4: ScrollDown();
                    break;
            }

            if (bBarMoving)
            {
                // Directions 1 and 2 are the horizontal scrolls; 3 and 4 fall into the row-moving
                // branch below.
                if (tmrMoveDirection <= 2)  // Left/right
                {
                    // dtDiff is how far the first visible date moved, for example two days. Every
                    // stored start date then moves by two days, so the bars travel with the
                    // scrolled view.
                    TimeSpan dtDiff = m_StartDate.Subtract(orgDate);
                    int i = 0;
                    // BarMovingStartDates and SelectedItems are walked in step by index, so both
                    // must list the items in the same order. The index is raised even for skipped
                    // items to keep that order; resource items have no entry and are passed over.
                    foreach (GanttItem task in SelectedItems)
                    {
                        if (task.ItemType == GanttItemType.ResourceItem)
                            continue;
                        if (task.StartDate != DateTime.MaxValue)
                        {
                            if (BarMovingStartDates[i] != DateTime.MaxValue)
                            {
                                // The stored start accumulates each tick's shift, so every tick
                                // adds only its own scroll. BarMovingDeltaLeft is subtracted for
                                // direction 1 and BarMovingDeltaRight is added otherwise to get
                                // the start date that is actually set.
                                BarMovingStartDates[i] = BarMovingStartDates[i].Add(dtDiff);
                                task.BeginEdit();
                                if (tmrMoveDirection == 1) // Left
                                    task.StartDate = BarMovingStartDates[i].Subtract(BarMovingDeltaLeft);
                                else
                                    task.StartDate = BarMovingStartDates[i].Add(BarMovingDeltaRight);
                                // EndEdit(true, fromLeft) closes the edit opened just above; each
                                // edited item gets exactly one BeginEdit/EndEdit pair.
                                task.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                            }
                        }
                        i++;
                    }

                }
                else                        // up/down
                {
                    // This is the first non-negative row index in the drag snapshot, or 0 if there
                    // is none, because FirstOrDefault returns the int default. It is used only
                    // when the selection is pinned to row 0.
                    int firstVisibleRowIndex = BarMovingRowIndices.FirstOrDefault(t => t >= 0);
                    bool bMaxRowIndexExceeded = false;

                    // yActual is the edge the view scrolled toward: the top of the bar area when
                    // scrolling up (3), the last client pixel row when scrolling down. The row
                    // under that edge plus MouseRowOffset becomes the grabbed row's new row.
                    var yActual = tmrMoveDirection == 3 ? m_BarAreaTop : ClientRectangle.Bottom - 1;
                    int j = 0;
                    bool bFirstItem = true;
                    foreach (GanttItem task in SelectedItems)
                    {
                        if (task.ItemType == GanttItemType.ResourceItem)
                            continue;
                        // Stops before BarMovingStartDates and BarMovingRowIndices are indexed
                        // past their end, since j runs over non-resource selected items.
                        if (j >= BarMovingStartDates.Count)
                            break;
                        task.BeginEdit();
                        // Items whose stored row is negative are still opened and closed for edit,
                        // but their row is never changed.
                        if (BarMovingRowIndices[j] >= 0)
                        {
                            var rowVirtualOffset = RowIndexFromPoint(yActual + Controller.CurrentView.MouseRowOffset);
                            // The new row is the edge row plus the item's distance from the drag
                            // start row. Example: edge row 10, item stored at row 7, drag started
                            // at row 5, so ixRow = 12.
                            int ixRow = rowVirtualOffset + (BarMovingRowIndices[j] - BarMovingStartRowIndex);
                            // The range checks run only for the first positioned item. The
                            // resulting bMaxRowIndexExceeded then decides for every later item in
                            // this tick.
                            if (bFirstItem)
                            {
                                // Row 0 or a row at or above BarMovingMaxRowIndex counts as out of
                                // range, which blocks the per-item row assignment further down.
                                bMaxRowIndexExceeded = ixRow <= 0 || ixRow >= BarMovingMaxRowIndex;

                                // Checks whether the last stored row, shifted the same way, would
                                // reach MaxRowIndex. If so, the whole selection is pinned with its
                                // last item on MaxRowIndex and the spacing kept. Example:
                                // MaxRowIndex 20 and stored rows 3, 5, 8 give rows 15, 17, 20.
                                if (rowVirtualOffset + BarMovingRowIndices[BarMovingRowIndices.Count - 1] - BarMovingStartRowIndex >= this.MaxRowIndex)
                                {
                                    bMaxRowIndexExceeded = true;
                                    int ix = 0;
                                    // ix counts every non-resource item, locked or not, so it
                                    // stays aligned with BarMovingRowIndices.
                                    SelectedItems.ForEach(t =>
                                    {
                                        if (t.ItemType == GanttItemType.ResourceItem)
                                            return;
                                        if (!t.LockToRow)
                                        {
                                            if (t.RowIndex >= 0)
                                                t.RowIndex = this.MaxRowIndex - (BarMovingRowIndices[BarMovingRowIndices.Count - 1] - BarMovingRowIndices[ix]);
                                        }
                                        ix++;
                                    });
                                }
                                else
                                {
                                    // When the first item maps to row 0, the selection is moved so
                                    // the first non-negative stored row lands on 0; stored rows 4
                                    // and 6 become 0 and 2. ixRow <= 0 also set
                                    // bMaxRowIndexExceeded, so the per-item assignment below is
                                    // skipped.
                                    if (ixRow == 0)
                                    {
                                        int ix = 0;
                                        SelectedItems.ForEach(t =>
                                        {
                                            if (t.ItemType == GanttItemType.ResourceItem)
                                                return;
                                            if (!t.LockToRow)
                                            {
                                                if (t.RowIndex >= 0)
                                                    t.RowIndex = BarMovingRowIndices[ix] - firstVisibleRowIndex;
                                            }
                                            ix++;
                                        });
                                    }
                                }
                            }

                            // Inside the range, each unlocked item with a non-negative current row
                            // and ixRow gets ixRow clamped into 0..MaxRowIndex.
                            if (!bMaxRowIndexExceeded)
                            {
                                if (!task.LockToRow && (task.RowIndex >= 0) && ixRow >= 0)
                                {
                                    task.RowIndex = Math.Min(this.MaxRowIndex, Math.Max(0, ixRow));
                                }
                            }
                            bFirstItem = false;
                        }
                        task.EndEdit(true, GanttItem.TaskShiftModes.fromLeft);
                        j++;
                    }
                }
            }
            else if (bBarSizing)
            {
                // Sizing follows only horizontal scrolling; a vertical tick while sizing switches
                // the timer off in the else branch.
                if (tmrMoveDirection <= 2)  // Left/right
                {
                    TimeSpan dtDiff = m_StartDate.Subtract(orgDate);
                    // Holding Ctrl snaps the dragged edge to whole days and rounds by half a day.
                    // Without Ctrl, the rounding is half of GetDayQuotient for the item's
                    // granularity.
                    bool bControlDown = (ModifierKeys & Keys.Control) == Keys.Control;
                    bool bFirstItem = true;
                    bool bResizeItems = false;
                    int i = 0;
                    foreach (GanttItem task in SelectedItems)
                    {
                        if (task.ItemType == GanttItemType.ResourceItem)
                            continue;
                        bool bMilestone = task.ItemType == GanttItemType.TaskItem && ((TaskItem)task).IsMilestone;
                        double granRound = bControlDown ? 0.5 : GranularityHelpers.GetDayQuotient(task.Granularity) / 2d;
                        // Milestones and items whose start is MinValue or MaxValue are not
                        // resized, but i and bFirstItem still advance so later items keep their
                        // BarSizingDates entries.
                        if (task.StartDate != DateTime.MinValue && task.StartDate != DateTime.MaxValue && !bMilestone)
                        {
                            // The stored edge date accumulates the tick's scroll shift, as the
                            // start dates do when moving.
                            BarSizingDates[i] = BarSizingDates[i].Add(dtDiff);
                            // Once the first item has been clamped to its minimum length,
                            // bResizeItems stops every later item in this tick from changing.
                            if (!bResizeItems)
                            {
                                if (bBarSizingLeft)
                                {
                                    // The left edge is pushed forward by granRound and offset by
                                    // the left or right delta depending on the direction. With
                                    // Ctrl it is then floored to the day.
                                    var date1 = tmrMoveDirection == 1 ? BarSizingDates[i].AddDays(granRound).Subtract(BarMovingDeltaLeft) : BarSizingDates[i].AddDays(granRound).Add(BarMovingDeltaRight);
                                    if (bControlDown)
                                        date1 = GranularityHelpers.FloorDate(date1, Granularities.Day);
                                    DateTime xdate = date1;
                                    // The start may not come closer to the end than
                                    // MinTimespanForGranularity. With the end at 10:00 and a
                                    // one-hour minimum, any later start becomes 9:00.
                                    if (xdate > task.EndDate.Subtract(GranularityHelpers.MinTimespanForGranularity(task.Granularity)))
                                    {
                                        xdate = task.EndDate.Subtract(GranularityHelpers.MinTimespanForGranularity(task.Granularity));
                                        if (bFirstItem)
                                            bResizeItems = true;
                                    }
                                    task.BeginEdit();
                                    task.StartDate = xdate;
                                    // Passes fromLeft here and fromRight for the end-date branch,
                                    // matching the edge that changed.
                                    task.EndEdit(false, GanttItem.TaskShiftModes.fromLeft);
                                }
                                else
                                {
                                    // Mirror of the left edge: granRound is subtracted, Ctrl
                                    // rounds up with CeilDate, and the end is kept at least the
                                    // minimum span after the start.
                                    var date1 = tmrMoveDirection == 1 ? BarSizingDates[i].AddDays(-granRound).Subtract(BarMovingDeltaLeft) : BarSizingDates[i].AddDays(-granRound).Add(BarMovingDeltaRight);
                                    if (bControlDown)
                                        date1 = GranularityHelpers.CeilDate(date1, Granularities.Day);
                                    DateTime xdate = date1;
                                    if (xdate < task.StartDate.Add(GranularityHelpers.MinTimespanForGranularity(task.Granularity)))
                                    {
                                        xdate = task.StartDate.Add(GranularityHelpers.MinTimespanForGranularity(task.Granularity));
                                        if (bFirstItem)
                                            bResizeItems = true;
                                    }
                                    task.BeginEdit();
                                    task.EndDate = xdate;
                                    task.EndEdit(false, GanttItem.TaskShiftModes.fromRight);
                                }
                            }
                        }
                        i++;
                        bFirstItem = false;
                    }
                }
                else
                   tmrMove.Enabled = false;
            }
            else if (bRectangleSelection)
            {
                // The horizontal scroll is converted to pixels as days shifted times PixelsPerDay,
                // truncated to int. The vertical movement is the absolute change in ScrollOffsetY.
                int pixelsMoved = (int)(Math.Abs(m_StartDate.Subtract(orgDate).TotalDays) * this.PixelsPerDay);
                int yPixlesMoved = Math.Abs(orgOffset - this.ScrollOffsetY);

                // Each direction moves RectangleSelectionP1 and RectangleSelectionP2 by the
                // scrolled distance in opposite directions along the scrolled axis.
                switch (tmrMoveDirection)
                {
                    case 1:
                        if (RectangleSelectionP1.X > RectangleSelectionP2.X)
                        {
                            RectangleSelectionP1.X += pixelsMoved;
                            RectangleSelectionP2.X -= pixelsMoved;
                        }
                        else
                        {
                            RectangleSelectionP1.X += pixelsMoved;
                            RectangleSelectionP2.X -= pixelsMoved;
                        }
                        break;
                    case 2:
                        if (RectangleSelectionP1.X < RectangleSelectionP2.X)
                        {
                            RectangleSelectionP1.X -= pixelsMoved;
                            RectangleSelectionP2.X += pixelsMoved;
                        }
                        else
                        {
                            RectangleSelectionP1.X -= pixelsMoved;
                            RectangleSelectionP2.X += pixelsMoved;
                        }
                        break;
                    case 3:
                        if (RectangleSelectionP1.Y > RectangleSelectionP2.Y)
                        {
                            RectangleSelectionP1.Y += yPixlesMoved;
                            RectangleSelectionP2.Y -= yPixlesMoved;
                        }
                        else
                        {
                            RectangleSelectionP1.Y += yPixlesMoved;
                            RectangleSelectionP2.Y -= yPixlesMoved;
                        }
                        break;
                    case 4:
                        if (RectangleSelectionP1.Y < RectangleSelectionP2.Y)
                        {
                            RectangleSelectionP1.Y -= yPixlesMoved;
                            RectangleSelectionP2.Y += yPixlesMoved;
                        }
                        else
                        {
                            RectangleSelectionP1.Y -= yPixlesMoved;
                            RectangleSelectionP2.Y += yPixlesMoved;
                        }
                        break;
                }
            }

            // Repaints after every tick, whatever gesture was active.
            this.Invalidate();
        }

        /// <summary>
        /// Sends the repaint through the Controller when one is attached; otherwise only this
        /// control is invalidated.
        /// </summary>
        private void InvalidateGantt()
        {
            if (Controller != null)
                Controller.Invalidate();
            else
                this.Invalidate();
        }

        /// <summary>
        /// Ends the active gesture. Sizing, moving and rectangle selection are each checked by
        /// their own if, in that order, and a final Invalidate follows. The timer is disabled
        /// first, so no tick changes items while they are being committed.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.m_MouseMoving = false;
            this.bSetHistoryOnFirstMoveResizeFlag = false;
            this.Cursor = Cursors.Default;
            this.tmrMove.Enabled = false;
            if (this.bBarSizing)
            {
                bBarSizing = false;
                // An empty rectangle lifts the mouse cursor confinement set for the drag.
                Cursor.Clip = Rectangle.Empty;

                // Layout stays suspended while EndItemMoveResize commits the change and the
                // selection is reset; ResumeItemLayout(true) rebuilds it.
                this.SuspendItemLayout();
                EndItemMoveResize();
                // If the item was disposed during the commit, nulling it makes every later step
                // skip it.
                if (BarSizingItem.IsDisposed)
                   BarSizingItem = null;

                int oldRowIndex = -1;
                string oldItemKey2 = "";
                // For resource allocation tasks, the parent's key is saved before the layout is
                // rebuilt. The lookup afterwards first skips to that parent in CurrentView.Items
                // and then to the first item with the sized item's key, which selects the entry
                // under the same parent.
                if (BarSizingItem != null && (BarSizingItem.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationTask) || BarSizingItem.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask)) && BarSizingItem.ParentItem != null)
                {
                    oldRowIndex = BarSizingItem.ParentItem.RowIndex;
                    oldItemKey2 = BarSizingItem.ParentItem.Key;
                }

                this.CurrentView.SelectedRowIndices.Clear();

                this.ResumeItemLayout(true);
                if (BarSizingItem != null && (oldRowIndex >= 0 && (BarSizingItem.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationTask) || BarSizingItem.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask))))
                {
                    BarSizingItem = CurrentView.Items.SkipWhile(t => t.Key != oldItemKey2).SkipWhile(t => t.Key != BarSizingItem.Key).FirstOrDefault();
                }
                // Reselects the sized item, or the lookup result, before RebuildSelectedItems
                // refreshes the selection lists.
                this.CurrentView.SelectItem(BarSizingItem, true);
                RebuildSelectedItems();
                this.Refresh();

                if (BarSizingItem != null)
                {
                    // If the item lies outside the visible date range, or this is a Gantt diagram
                    // in Resources view, the whole item is scrolled into view; otherwise only its
                    // row is.
                    if (!(BarSizingItem.StartDate <= this.m_EndDate && BarSizingItem.EndDate >= this.m_StartDate) || (DiagramType == GanttControl.DiagramTypes.Gantt && ViewMode == GanttControl.ViewModes.Resources))
                        ActiveGantt.EnsureItemVisible(BarSizingItem);
                    else
                        ActiveGantt.EnsureRowindexVisible(BarSizingItem);
                }

                BarSizingItem = null;
                bBarSizingLeft = false;
                BarSizingDates.Clear();
                // The list is set to null, so the next sizing gesture must supply a new one.
                BarSizingDates = null;

                this.Invalidate();
                // The change, history and resize notifications are raised only after all sizing
                // state has been cleared.
                this.Controller.RaiseItemsChanged();
                this.Controller.OnHistoryChanged();
                this.Controller.OnItemsResized();
            }

            if (this.bBarMoving)
            {
                bBarMoving = false;
                Cursor.Clip = Rectangle.Empty;

                // The commit below runs only when m_MouseDownFlag is false; the state cleanup and
                // events after it run either way.
                bool CalledByMouseClick = !m_MouseDownFlag;
                if (CalledByMouseClick)
                {
                    SuspendItemLayout();
                    EndItemMoveResize(); // set changes 
                    // The drop target is the item under the pointer; the dragged item itself never
                    // counts as a target.
                    GanttItem tgt = FindItem(e.X, e.Y);
                    if (tgt == BarMovingItem)
                        tgt = null;
                    if (BarMovingItem != null && BarMovingItem.IsDisposed)
                        BarMovingItem = null;
                    // Dropping a task onto its split predecessor or successor clears both the
                    // target and BarMovingItem. No group or dependency change follows, and no item
                    // is reselected or scrolled into view.
                    if (tgt != null && BarMovingItem != null && BarMovingItem.ItemType == GanttItemType.TaskItem && tgt.ItemType == GanttItemType.TaskItem && (((TaskItem)BarMovingItem).SplitPredecessorKey == tgt.Key || ((TaskItem)tgt).SplitPredecessorKey == BarMovingItem.Key))
                    {
                        tgt = null;
                        BarMovingItem = null;
                    }
                    bool updateStartDates = false;

                    // Starting at Yes lets every change go ahead when no Before* handler is
                    // subscribed. A handler can return Cancel or Abort to stop the remaining
                    // items.
                    DialogResult switchVal = DialogResult.Yes;

                    if (tgt != null && BarMovingItem != null)
                    {
                        switch (tgt.ItemType)
                        {
                            // Group drops apply only to Gantt diagrams. Membership is toggled: an
                            // item already in the target group is removed, any other item is
                            // added.
                            case GanttItemType.GroupItem:
                                if (this.DiagramType != DiagramTypes.Gantt)
                                    break;
                                if (BarMovingItem.ItemType == GanttItemType.GroupItem)
                                {
                                    if (((GroupItem)tgt).ContainsChild(BarMovingItem))
                                    {
                                        if (BeforeRemoveItemFromGroup != null)
                                        {
                                            GanttItemTargetCancelEventArgs arg = null;
                                            arg = new GanttItemTargetCancelEventArgs(BarMovingItem, tgt);
                                            BeforeRemoveItemFromGroup(this, arg);
                                            switchVal = arg.Result;
                                        }
                                        if (switchVal == DialogResult.Yes || switchVal == DialogResult.OK)
                                        {
                                            BarMovingItem.SetGroup(null);
                                            if (AfterRemoveItemFromGroup != null)
                                                AfterRemoveItemFromGroup(this, new GanttItemTargetEventArgs(BarMovingItem, tgt));
                                        }
                                    }
                                    else
                                    {
                                        if (BeforeAddItem2Group != null)
                                        {
                                            GanttItemTargetCancelEventArgs arg = null;
                                            arg = new GanttItemTargetCancelEventArgs(BarMovingItem, tgt);
                                            BeforeAddItem2Group(this, arg);
                                            switchVal = arg.Result;
                                        }
                                        if (switchVal == DialogResult.Yes || switchVal == DialogResult.OK)
                                        {
                                            BarMovingItem.SetGroup(tgt as GroupItem);
                                            if (AfterAddItem2Group != null)
                                                AfterAddItem2Group(this, new GanttItemTargetEventArgs(BarMovingItem, tgt));
                                        }
                                    }
                                }
                                else
                                {
                                    // Each selected item is toggled in turn. The loop stops at the
                                    // first task BusinessLogic refuses to regroup or after a
                                    // handler returned Cancel or Abort; a No result skips only
                                    // that item.
                                    foreach (GanttItem task in SelectedItems)
                                    {
                                        if ((task.ItemType == GanttItemType.TaskItem && task is TaskItem && !Model.BusinessLogic.CanSetGroup(task as TaskItem)) || switchVal == DialogResult.Cancel || switchVal == DialogResult.Abort)
                                            break;
                                        if (((GroupItem)tgt).ContainsChild(task))
                                        {
                                            if (BeforeRemoveItemFromGroup != null)
                                            {
                                                GanttItemTargetCancelEventArgs arg = null;
                                                arg = new GanttItemTargetCancelEventArgs(task, tgt);
                                                BeforeRemoveItemFromGroup(this, arg);
                                                switchVal = arg.Result;
                                            }
                                            if (switchVal == DialogResult.Yes || switchVal == DialogResult.OK)
                                            {
                                                task.SetGroup(null);
                                                if (AfterRemoveItemFromGroup != null)
                                                    AfterRemoveItemFromGroup(this, new GanttItemTargetEventArgs(task, tgt));
                                            }
                                        }
                                        else
                                        {
                                            if (BeforeAddItem2Group != null)
                                            {
                                                GanttItemTargetCancelEventArgs arg = null;
                                                arg = new GanttItemTargetCancelEventArgs(task, tgt);
                                                BeforeAddItem2Group(this, arg);
                                                switchVal = arg.Result;
                                            }
                                            if (switchVal == DialogResult.Yes || switchVal == DialogResult.OK)
                                            {
                                                task.SetGroup(tgt as GroupItem);
                                                if (AfterAddItem2Group != null)
                                                    AfterAddItem2Group(this, new GanttItemTargetEventArgs(task, tgt));
                                            }
                                        }
                                    }
                                }
                                // After a group or dependency drop, the start dates and rows
                                // captured at drag start are restored, so the bars end where they
                                // were before the drag.
                                updateStartDates = true;
                                break;
                            case GanttItemType.TaskItem:
                                // Dependency drops require AllowDependencies and either Tasks view
                                // mode or a ResourcePlan diagram.
                                if (!Model.AllowDependencies || (this.ViewMode != ViewModes.Tasks && this.DiagramType != DiagramTypes.ResourcePlan))
                                    break;
                                foreach (GanttItem task1 in SelectedItems)
                                {
                                    if (switchVal == DialogResult.Cancel || switchVal == DialogResult.Abort)
                                        break;
                                    TaskItem t1 = task1 as TaskItem;
                                    if (t1 == null || !Model.BusinessLogic.CanSetDependency(t1))
                                        continue;

                                    // When the target belongs to a split, the dependency is made
                                    // to the split root instead, and sources from the same split
                                    // are skipped. tgt stays replaced for the remaining selected
                                    // items.
                                    if (!string.IsNullOrEmpty(((TaskItem) tgt).SplitRootItemKey))
                                    {
                                        if (t1.Key == ((TaskItem) tgt).SplitRootItemKey || t1.SplitRootItemKey == ((TaskItem) tgt).SplitRootItemKey)
                                            continue;
                                        tgt = ((TaskItem) tgt).SplitRootItem;
                                        if (tgt == null)
                                            continue;
                                    }

                                    // A dependency that already exists is removed; otherwise one
                                    // is added, each gated by its Before handler.
                                    if (t1.FindDependency(tgt.Key) != null)
                                    {
                                        if (BeforeRemoveDependency != null)
                                        {
                                            GanttItemTargetCancelEventArgs arg = null;
                                            arg = new GanttItemTargetCancelEventArgs(task1, tgt);
                                            BeforeRemoveDependency(this, arg);
                                            switchVal = arg.Result;
                                        }
                                        if (switchVal == DialogResult.Yes || switchVal == DialogResult.OK)
                                        {
                                            t1.RemoveDependency(tgt as TaskItem);
                                            if (AfterRemoveDependency != null)
                                                AfterRemoveDependency(this, new GanttItemTargetEventArgs(task1, tgt));
                                        }
                                    }
                                    else
                                    {
                                        if (BeforeAddDependency != null)
                                        {
                                            GanttItemTargetCancelEventArgs arg = null;
                                            arg = new GanttItemTargetCancelEventArgs(task1, tgt);
                                            BeforeAddDependency(this, arg);
                                            switchVal = arg.Result;
                                        }
                                        if (switchVal == DialogResult.Yes || switchVal == DialogResult.OK)
                                        {
                                            t1.AddOrUpdateDependency((TaskItem)tgt);
                                            if (AfterAddDependency != null)
                                                AfterAddDependency(this,
                                                                   new GanttItemTargetEventArgs(task1, tgt));
                                        }
                                    }
                                }
                                updateStartDates = true;
                                break;

                        }
                    }
                    if (updateStartDates)
                    {
                        // The restore walks both snapshot lists by index, so it runs only when
                        // their count equals SelectedItemsCount.
                        if (BarMovingStartDates.Count == SelectedItemsCount)
                        {
                            int i = 0;
                            foreach (var x in SelectedItems)
                            {
                                x.BeginEdit();
                                x.StartDate = BarMovingStartDates[i];
                                x.EndEdit(true);
                                x.RowIndex = BarMovingRowIndices[i];
                                i++;
                            }
                        }
                    }
                    else
                    {
                        // A plain move in a resource plan assigns each moved task to the resource
                        // item on the row it was dropped on, with the value 1.
                        if (DiagramType == DiagramTypes.ResourcePlan)
                        {
                            foreach (var x in SelectedItems)
                            {
                                if (x.ItemType == GanttItemType.TaskItem)
                                {
                                    var tgt2 = ItemByRowIndex(x.RowIndex);
                                    if (tgt2 != null)
                                    {
                                        if ((tgt2.ItemType == GanttItemType.ResourceItem))
                                            ((TaskItem) x).AddOrUpdateResource((ResourceItem) tgt2, 1d,false);
                                    }
                                }
                            }
                        }
                    }

                    // Every selected task is recalculated, whichever branch ran above.
                    SelectedTasks.ForEach(t =>
                    {
                        t.Recalculate(true);
                    });
                    int newItemRowIndex = -1;
                    string oldItemKey = "";
                    // Same parent-key capture as in the sizing path, so the moved allocation task
                    // can be found again after the layout rebuild.
                    if (BarMovingItem != null && (BarMovingItem.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationTask) || BarMovingItem.ItemFlags.HasFlag(GanttItemFlags.ResourceAllocationAlienTask)) && BarMovingItem.ParentItem != null)
                    {
                        newItemRowIndex = BarMovingItem.ParentItem.RowIndex;
                        oldItemKey = BarMovingItem.ParentItem.Key;
                    }
                    this.CurrentView.SelectedRowIndices.Clear();
                    Invalidate();
                    ResumeItemLayout(true);

                    if (BarMovingItem != null && (newItemRowIndex >= 0 && (BarMovingItem.ItemFlags == GanttItemFlags.ResourceAllocationTask || BarMovingItem.ItemFlags == GanttItemFlags.ResourceAllocationAlienTask)))
                    {
                        BarMovingItem = CurrentView.Items.SkipWhile(t => t.Key != oldItemKey).SkipWhile(t => t.Key != BarMovingItem.Key).FirstOrDefault();
                    }
                    CurrentView.SelectItem(BarMovingItem, true);
                    RebuildSelectedItems();
                    Refresh();

                    if (BarMovingItem != null)
                    {
                        // A Gantt in Resources view reveals only the moved item; otherwise the
                        // bounding box of all selected items is brought into view.
                        if (DiagramType == DiagramTypes.Gantt && ViewMode == ViewModes.Resources)
                            ActiveGantt.EnsureItemVisible(BarMovingItem);
                        else
                            ActiveGantt.EnsureSelectedItemsVisible();
                    }
                }

                // Runs whether or not the commit ran, so the next drag starts with no snapshot
                // lists until new ones are assigned.
                BarMovingItem = null;
                BarMovingStartDates.Clear();
                BarMovingStartDates = null;
                BarMovingRowIndices.Clear();
                BarMovingRowIndices = null;

                this.Controller.RaiseItemsChanged();
                this.Controller.OnHistoryChanged();
                // OnItemsMoved is raised only when the commit path ran.
                if (CalledByMouseClick)
                {
                    this.Controller.OnItemsMoved();
                }
            }

            if (this.bRectangleSelection)
            {
                // Selects the items whose bounds lie wholly inside the selection rectangle,
                // detected by the union with R being R itself. Gantt diagrams test every item of
                // the current view; other diagrams test only visible, expanded tasks.
                SuspendItemLayout(false);
                SelectNone(true);
                var R = SelectionRectangle();
                if (DiagramType == DiagramTypes.Gantt)
                {
                    CurrentView.Items.Reverse().Where(t =>
                                                        {
                                                            var r1 = t.Bounds;
                                                            var bc = Rectangle.Union(r1, R);
                                                            return bc == R;
                                                        }).ForEach(t =>
                        {
                            SelectItem(t, true);
                        });
                }
                else
                {
                    Tasks.Reverse().Where(t => t.IsVisibleExpanded && Rectangle.Union(t.Bounds, R) == R).ForEach(t =>
                    {
                                                SelectItem(t, true);
                                           });
                }


                bRectangleSelection = false;
                RectangleSelectionP1 = Point.Empty;
                RectangleSelectionP2 = Point.Empty;
                ResumeItemLayout(false);
                EnsureSelectedItemsVisible();
                // The selection event here is raised only when more than one item ended up
                // selected.
                if (this.SelectedItemsCount > 1)
                    this.Controller.OnSelectionChanged();
            }
            this.Invalidate();
        }
        /// <summary>
        /// Scrolls so that the bounding box of the selected items is visible, with
        /// EnsureBoundsVisible called through SafeInvoke. An empty box falls back to
        /// LastSelectedItem, and nothing happens if that is null.
        /// </summary>
        public void EnsureSelectedItemsVisible()
        {
            var rBounds = CurrentView.SelectedItems.SelectedItemsBoundingBoxAbsolute(this);
            if (rBounds == Rectangle.Empty)
            {
                if (LastSelectedItem != null)
                    EnsureItemVisible(LastSelectedItem);
            }
            else
            {
                this.SafeInvoke(gantt =>
                    {
                        gantt.EnsureBoundsVisible(rBounds);
                    });
            }
        }

        /// <summary>
        /// adds an existing task to the current gantt
        /// </summary>
        /// <param name="task">task to add</param>
        public void AddTask(TaskItem task)
        {
            // Adds the task to the model and, in a resource plan, links row and resource. A task
            // without resources gets the resource item on its row; a task with resources moves to
            // the first resource's row if that row is non-negative.
            Model.Tasks.Add(task);
            if (DiagramType == DiagramTypes.ResourcePlan) // Assign Res, if possible
            {
                if (!task.Resources.Any())
                {
                    if (task.RowIndex >= 0)
                    {
                        var item = ItemByRowIndex(task.RowIndex);
                        // A milestone with no resources and a non-negative row throws here, after
                        // it has already been added to Model.Tasks.
                        if (task.IsMilestone)
                            throw new Exception("MileStones are not supported in DiagramType=ResourcePlan");
                        if (item != null)
                        {
                            if (item.ItemType == GanttItemType.ResourceItem)
                                task.AddOrUpdateResource(item as ResourceItem, 1d,false);
                        }
                    }
                }
                else
                {
                    int rowidx = task.Resources.First().Resource.RowIndex;
                    if (rowidx >= 0)
                        task.RowIndex = rowidx;
                }
            }

            // A task that is already marked selected is added to the current view's selection.
            if (task.Selected)
                m_Controller.CurrentView.SelectItem(task, true);
            // While item layout is suspended, the update is left to the later ResumeItemLayout
            // call.
            if (!IsItemLayoutSuspended)
                Controller.LayoutLogicController.PerformItemsAndRowsUpdate();
        }

        /// <summary>
        /// These overloads use row -1, and the first also uses the project's default task type.
        /// </summary>
        public TaskItem AddTask(DateTime StartDate, DateTime EndDate, string Text)
        {
            return this.AddTask(StartDate, EndDate, Text, Project.DefaultTaskType, -1);
        }

        public TaskItem AddTask(DateTime StartDate, DateTime EndDate, string Text, TaskItem.TaskTypes taskType)
        {
            return this.AddTask(StartDate, EndDate, Text, taskType, -1);
        }

        public TaskItem AddTask(DateTime StartDate, DateTime EndDate, string Text, TaskItem.TaskTypes taskType, int RowIndex)
        {
            // Throws GanttInitializingException while the controller status is "Initializing".
            if (Controller.ControllerStatus == "Initializing")
                throw new GanttInitializingException();
            // Start and end are set inside one BeginEdit/EndEdit(false) pair before the task
            // reaches AddTask(TaskItem).
            var newTask = new TaskItem(this.Model, taskType) {IsMilestone = false, DurationType = Project.DefaultDurationType, Text = Text, RowIndex = RowIndex};
            newTask.BeginEdit        ();
            newTask.StartDate = StartDate;
            newTask.EndDate = EndDate;
            newTask.EndEdit(false);
            AddTask(newTask);
            return newTask;
        }

        /// <summary>
        /// Creates a task at a mouse position. The start is X pixels converted to days after
        /// StartDate; the length is DeltaDays / 8 days, so DeltaDays 16 gives two days. When the
        /// visible range spans more than one day, both ends snap outward to whole days.
        /// </summary>
        public TaskItem AddTask(int X, int Y, bool MileStone)
        {
            if (!this.CurrentView.AllowAddNew)
                return null;
            // In a resource plan, a point below the last row adds nothing and returns null, as do
            // AllowAddNew being false or a BeforeAdd cancel.
            int row = RowIndexFromPoint(Y);
            if (DiagramType == DiagramTypes.ResourcePlan && row > this.MaxRowIndex)
                return null;

            if (this.BeforeAdd != null)
            {
                GanttCancelEventArgs arg = new GanttCancelEventArgs();
                BeforeAdd(this, arg);
                if (arg.Cancel)
                    return null;
            }
            this.SuspendItemLayout(true);
            // The undo point is set before any change, so a single undo removes the new task.
            this.HistorySetUndoPoint();
            // singleDay is days per pixel, so X * singleDay is the day offset of the click from
            // StartDate.
            var singleDay =  1/ PixelsPerDay;
            DateTime NewStart = StartDate.AddDays(X*singleDay);
            double diffHours = DeltaDays / 8d;
            DateTime xEnd = NewStart.AddDays(diffHours);
            if ((this.m_EndDate - this.m_StartDate).Days > 1)
            {
                NewStart = GranularityHelpers.FloorDate(NewStart, Granularities.Day);
                xEnd = GranularityHelpers.CeilDate(xEnd, Granularities.Day);
            }

            // NewTaskCount is incremented before it is used, so the first task created this way is
            // numbered 1.
            TaskItem item = this.AddTask(NewStart, xEnd, this.Controller.SettingsController.NewTaskName + " (" + ++Project.NewTaskCount + ")", Project.DefaultTaskType, row);
            // The milestone flag is set only after the task has been added with its computed end
            // date.
            if (MileStone)
                item.IsMilestone = true;
            this.SelectNone(true);
            this.SelectItem(item, true);
            this.Controller.LayoutLogicController.NeedsItemsUpdate();
            this.ResumeItemLayout(false);
            this.Invalidate();
            this.EnsureItemVisible(item);
            this.Controller.RaiseItemsChanged();
            return item;
        }
        /// <summary>
        /// Defaults the row to 0. In a ResourcePlan diagram this reaches the milestone exception in
        /// AddTask(TaskItem) unless the milestone already has resources.
        /// </summary>
        public TaskItem AddMilestone(DateTime StartDate, string Text)
        {
            return this.AddMilestone(StartDate, Text, 0);
        }
        public TaskItem AddMilestone(DateTime StartDate, string Text, int RowIndex)
        {
            var item = new TaskItem(this.Model);
            // Only the start is set, through SetStartDateDirect; no end date and no
            // BeginEdit/EndEdit pair are used.
            item.SetStartDateDirect(StartDate);
            item.Text = Text;
            item.RowIndex = RowIndex;
            item.IsMilestone = true;
            this.AddTask(item);
            return item;
        }
        /// <summary>
        /// Defaults the row to 0; the initializing check happens in the two-argument overload.
        /// </summary>
        public GroupItem AddGroup(string Text)
        {
            return AddGroup(Text, 0);
        }
        public GroupItem AddGroup(string Text, int RowIndex)
        {
            if (Controller.ControllerStatus == "Initializing")
                throw new GanttInitializingException();
            var item = new GroupItem(this.Model);
            item.Text = Text;
            item.RowIndex = RowIndex;
            this.AddGroup(item);
            return item;
        }
    }
}
