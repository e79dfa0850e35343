using System;
using System.Collections.Generic;
using System.Drawing;
using IS.Foundation;
using IS.Gantt.Calendars;
using IS.Gantt.Extensions;
using IS.Gantt.Properties;
using System.Linq;

namespace IS.Gantt.Controller
{
    /// <summary>
    /// Maps grid column keys to the item properties they sort by. The two time columns sort by the
    /// full start and end dates, and the icon column sorts by priority.
    /// </summary>
    public class GenericSortComparerGanttView : GenericSortComparerBase
    {
        public GenericSortComparerGanttView(GanttDataColumn[] sortColumns) : base(sortColumns)
        {
            // handle exceptions first
            m_FieldMap.Add("StartTime", "StartDate");
            m_FieldMap.Add("EndTime", "EndDate");
            m_FieldMap.Add("Icons", "Priority");
            m_FieldMap.Add("Wbs", "WbsNumber");

        }
    }

    /// <summary>
    /// Resource plan rows sort on their own RowPosition, and the resource column sorts by item
    /// text.
    /// </summary>
    public class GenericSortComparerResourcePlanView : GenericSortComparerBase
    {
        public GenericSortComparerResourcePlanView(GanttDataColumn[] sortColumns) : base(sortColumns)
        {
            // handle exceptions first
            m_FieldMap.Add("RowPosition", "RowPosition");
            m_FieldMap.Add("Resource", "Text");
            m_FieldMap.Add("StartTime", "StartDate");
            m_FieldMap.Add("EndTime", "EndDate");
        }
    }

    public class GenericSortComparerResourceView : GenericSortComparerBase
    {
        public GenericSortComparerResourceView(GanttDataColumn[] sortColumns) : base(sortColumns)
        {
            // handle exceptions first
            m_FieldMap.Add("Resource", "Text");
            m_FieldMap.Add("StartTime", "StartDate");
            m_FieldMap.Add("EndTime", "EndDate");
            m_FieldMap.Add("Icons", "Priority");
            m_FieldMap.Add("Wbs", "WbsNumber");

        }
    }



    public class GanttViewModelClass : ViewModelBase
    {
        protected IComparer<GanttItem> m_Comparer = null;

        public override bool SupportsMultipleRowItems { get { return false; } }

        public override IGanttCalendar ActiveCalendar
        {
            get
            {
                // Uses the calendar of the last selected task. A selected group, any other item,
                // or no selection falls back to the model's default calendar.
                if (LastSelectedItem != null && LastSelectedItem is TaskItem)
                    return ((TaskItem)LastSelectedItem).CombinedCalendar;// Return task calendar
                return Model.DefaultCalendar;// Else return default calendar
            }
        }
        public override void ResetDataColumns()
        {
            // A fresh collection is built on each call. The keys used here are the ones the sort
            // comparers map, so renaming a key breaks its sort mapping.
            DataColumns = new GanttDataColumnCollection(MainController.Model);
            //// id(wbs)
            if (!DataColumns.ContainsKey("Wbs"))
            {
                var col = DataColumns.Add("Wbs", Resources.ColumnHeader_Wbs, 52);
                col.ValueType = typeof(WbsNumber);
                col.AllowSort = true;
                col.AllowNull = true;
                col.AllowResize = true;
                col.CanEdit = true;
                col.EditType = GanttEditTypes.Text;
                col.MinWidth = 52;
                col.AutoMinWidth = true;
                col.EditValueForTaskItem = true;
                col.EditValueForMilestone = true;
                col.EditValueForGroupItem = true;
                col.EditValueForResourceItem = false;

            }

            //// Description
            if (!DataColumns.ContainsKey("Text"))
            {
                var col = DataColumns.Add("Text", Resources.ColumnHeader_Text, 120, true);
                col.ValueType = typeof(string);
            }

            // Priority/Idicators
            if (!DataColumns.ContainsKey("Icons"))
            {
                // The header is just "*". The column shows priority for tasks and is left empty
                // for groups and resource items.
                var icoCol = DataColumns.Add("Icons", "*", 18);

                icoCol.Visible = true;
                icoCol.CanEdit = false;
                icoCol.AllowResize = true;
                icoCol.AutoMinWidth = true;
                icoCol.ShowValueForGroupItem = false;
                icoCol.ShowValueForResourceItem = false;

                icoCol.ValueType = typeof(TaskItem.TaskPriorities);
            }

            //// Start date
            if (!DataColumns.ContainsKey("StartDate"))// DateDataColumnClass
            {
                var col = DataColumns.Add("StartDate", Resources.ColumnHeader_StartDate, 88);
                col.EditType = GanttEditTypes.Date; // This will cause the grid to draw filter UI
                col.AllowNull = false;
                col.EditValueForGroupItem = false;
                col.DisplayFormatString = "d";
                col.ValueType = typeof(DateTime); // modification made in 3.4e
            }

            //// Start time
            if (!DataColumns.ContainsKey("StartTime"))
            {
                var col = DataColumns.Add("StartTime", Resources.ColumnHeader_StartTime, 64);
                col.EditType = GanttEditTypes.Time;
                col.AllowNull = false;
                col.EditValueForGroupItem = false;
                col.DisplayFormatString = "t";
                // Edited as 24-hour "HH:mm" but displayed with the culture's short time pattern
                // "t".
                col.EditFormatString = "HH:mm";
                col.ValueType = typeof(DateTime); // modification made 3.4e
            }

            //// End date
            if (!DataColumns.ContainsKey("EndDate"))
            {
                var col = DataColumns.Add("EndDate", Resources.ColumnHeader_EndDate, 88);
                col.EditType = GanttEditTypes.Date;
                col.AllowNull = false;
                col.EditValueForGroupItem = false;
                // Milestones show no end date, end time or duration.
                col.ShowValueForMilestone = false;
                col.DisplayFormatString = "d";
                col.ValueType = typeof(DateTime); // modification made 3.4e
            }

            //// End time
            if (!DataColumns.ContainsKey("EndTime"))
            {
                var col = DataColumns.Add("EndTime", Resources.ColumnHeader_EndTime, 64);
                col.EditType = GanttEditTypes.Time;
                col.AllowNull = false;
                col.EditValueForGroupItem = false;
                col.ShowValueForMilestone = false;
                col.DisplayFormatString = "t";
                col.EditFormatString = "HH:mm";
                col.ValueType = typeof(DateTime); // modification made 3.4e
            }

            //// Duration
            if (!DataColumns.ContainsKey("Duration"))
            {
                var col = DataColumns.Add("Duration", Resources.ColumnHeader_Duration, 88);
                col.CanEdit = true;
                col.EditType = GanttEditTypes.Duration;
                col.AllowNull = false;
                col.EditValueForGroupItem = false;
                col.EditValueForResourceItem = false;
                col.ShowValueForMilestone = false;
                col.TextAlignment = StringAlignment.Far;
                col.ValueType = typeof(TimeSpan); // modification made 3.4e
            }

            //// Done/*
            if (!DataColumns.ContainsKey("PercentDone"))
            {
                var col = DataColumns.Add("PercentDone", Resources.ColumnHeader_Done, 64);
                col.CanEdit = true;
                col.EditType = GanttEditTypes.NumericUpDown;
                col.TextAlignment = StringAlignment.Far;
                col.ShowValueForGroupItem = false;
                col.ShowValueForMilestone = false;
                // "n0" rounds only for display: 42.6 shows as 43, while the stored double keeps
                // its fraction.
                col.DisplayFormatString = "n0"; // Zero decimal places default
                col.ValueType = typeof(double);

            }

            DataColumns.SetDefault();
            ResetSort();
        }

        public override void SetSort()
        {
            // Builds the comparer from a copy of the current sort columns, so later changes to
            // SortColumns need another call.
            SortComparer = new GenericSortComparerGanttView(SortColumns.ToArray());
        }

        public GanttViewModelClass()
        {
            GridLines = false;
            ShowDependencies = false;
            AllowEdit = true;
            AllowDelete = true;
            AllowAddNew = true;
            AllowItemMove = true;
            AllowItemResize = true;
            AllowTaskSplitting = true;
            InitialScrollOffsetY = 0;
        }

        protected override void OnParentControllerChanged()
        {
            if (ParentController != null)
            {
                // Base setup and the renderer only happen once a parent is attached. Clearing the
                // parent leaves the existing renderer in place.
                base.OnParentControllerChanged();
                // The ParentController Property returns an object of that derived class
                Renderer = new IS.Gantt.Renderer.ViewRendererGantt(this);

            }
        }

        #region Item manipulation Methods

        /// <summary>
        /// With no filter, the item's own Visible flag decides. With a filter, a group counts as
        /// visible only when at least one task below it, at any depth, passes the filter, so a
        /// group holding only empty subgroups is hidden. Item types other than group and task
        /// always count as visible.
        /// </summary>
        public override bool IsItemVisibleAndFiltered(GanttItem item)
        {
            if (m_TaskItemFilter == null)
                return true;

            switch (item.ItemType)
            {
                case GanttItemType.GroupItem:
                    return ChildCountVisibleFiltered(item as GroupItem) > 0;
                case GanttItemType.TaskItem:
                    return this.m_TaskItemFilter(item as TaskItem);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only tasks are counted. Groups are descended into, and any other item type adds nothing.
        /// </summary>
        private void CountChildsRecursive(GanttItem item, ref int count)
        {
            if (item == null) return;

            switch (item.ItemType)
            {
                case GanttItemType.TaskItem:
                    if (m_TaskItemFilter == null || this.m_TaskItemFilter(item as TaskItem))
                        count++;
                    return;
                case GanttItemType.GroupItem:
                    break;
                default:
                    return;
            }

            foreach (GanttItem child in ((GroupItem)item).ChildItems)
            {
                // if it is a group it will recursively come back here, otherwise it will be a child task
                CountChildsRecursive(child, ref count);
            }
        }

        /// <summary>
        /// Returns 0 for a null or childless group. With no filter set, every descendant task
        /// counts.
        /// </summary>
        public int ChildCountVisibleFiltered(GroupItem group)
        {
            if (group == null || group.ChildCount == 0)
                return 0;

            // filter tasks and add them to the list
            int count = 0;
            foreach (GanttItem child in group.ChildItems)
            {
                CountChildsRecursive(child, ref count);
            }
            return count;
        }

        /// <summary>
        /// Get the visible baseline items for the given taskKey.
        /// </summary>
        protected IEnumerable<ProjectBaselineItem> GetBaselineItems(string taskKey)
        {
            // Each call creates new ProjectBaselineItem wrappers, so the row and sub-row indices
            // set on them belong to that rebuild only.
            return Model
                .VisibleProjectBaselineTasks(taskKey)
                .Select(p => new ProjectBaselineItem(Model, p));
        }

        /// <summary>
        /// Gets all the baseline items for a given task. This includes (in order of display), the task's own baseline items, and then the baseline items of its split children. 
        /// </summary>
        protected IEnumerable<ProjectBaselineItem> GetBaselineItems(TaskItem task)
        {
            // First gets all the task's own baselines.
            foreach (var item in GetBaselineItems(task.Key))
                yield return item;

            // Then get the baseline items of the split children, so they are displayed in the correct order.
            if (task.SplitChildrenCount <= 0) yield break;
            // Split children's baselines follow the task's own baselines, in SplitChildren order.
            foreach (var child in task.SplitChildren)
            {
                foreach (var item in GetBaselineItems(child.Key))
                    yield return item;
            }
        }

        /// <summary>
        /// Add displayable items to cache
        /// </summary>
        protected virtual void RebuildItemsRecursive(GanttItem itm, // Item we are adding
            ref int rowindex,       // the index of this row
            ref int rowtop,         // The running total of pixels+ associated with each row, to get the top of this row
            int grouplevel,         // Tracks nesting depth, starting at zero
            List<GanttItem> displayCache,  // List of all visible rows in the view in order
            BinarySortedList<int> rowoffsets,
            Trees.DateRangeKeyTree<GanttItem> tree,
            WbsNumber wbs    // Tracks the WBS number of the item being processed.
            )
        {
            itm.GroupLevel = grouplevel;

            // A hidden or collapsed-away item returns before its children are visited, so those
            // descendants keep the RowIndex of -1 that RebuildItems gave every task and group.
            if (!(itm.Visible && itm.IsVisibleExpanded))
            {
                // This item is not displayable, so reset the row index, and carry on.
                itm.RowIndex = -1;
                return;
            }

            // As we are drawing, we need to keep track of the WBS number indent

            // This item is about to be placed on to a row of its own.
            if (wbs != null)
            {
                // Move to the next WBS number.
                wbs = wbs.Increase();

                // First we need to make sure the item has a WBS number.
                if (itm.WbsNumber == null)
                {
                    // Probably some sort of initial condition.
                    itm.WbsNumber = new WbsNumber(wbs);
                }
                else
                {
                    // Make sure our model has the most up to date number.
                    wbs.CopyTo(itm.WbsNumber);
                }
            }
            // Without a wbs number we don't need to do this, the wbs number won't change, and either the task keeps it, or it is removed by setting WBS numbering mode to manual. In which
            // case its wbs number should be updated anyway.


            rowindex++; // Move to the next row, (Row index is 0 based)
            itm.RowIndex = rowindex; // Item only consumes one row

            var baselineCount = 0;

            if (itm.ItemType == GanttItemType.TaskItem)
            {
                var task = (TaskItem)itm;
                // Baseline items are only built when the model has visible baselines. Otherwise
                // BaselineItems is set to null, so readers must handle null.
                if (m_HasVariableHeightRows)
                {
                    // We build the baseline items as we need the data for how to display the max item (eg bottom of the bar needs to extend for the longest.)
                    task.BaselineItems = GetBaselineItems(task).ToList();

                    var subRowIndex = 1;

                    task.BaselineItems.ForEach(bli =>
                    {
                        baselineCount++;
                        bli.RowIndex = itm.RowIndex; // They are all on the same row as their parent.
                        // Sub-row numbering starts at 1 because the task's own bar fills the first
                        // band of the row. Each baseline on the row needs a distinct index.
                        bli.SubRowIndex = subRowIndex++; // However, they have a sub index (each should be unique)

                        // but are still added to the tree for hittests etc.
                        if (bli.StartDate.IsDefined() &&
                            bli.EndDate.IsDefined() &&
                            bli.EndDate >= bli.StartDate)
                        {
                            tree.Add(bli);
                        }
                    });
                }
                else
                {
                    task.BaselineItems = null;
                }
            }

            // Calculate the height all the rows this task moves across, taking into account how many baseline items it has.
            var itemRowHeight = GanttControl.GanttSettings.RowHeight;
            if (baselineCount > 0)
            {
                // For example, a task with two baseline items and a RowHeight of 20 takes (1 + 2)
                // * 20 = 60 pixels: one band for its own bar and one for each baseline.
                itemRowHeight = (1 + baselineCount) * GanttControl.GanttSettings.RowHeight;
            }

            rowtop += itemRowHeight; // Add this row height to the running total
            // Each entry is the bottom of a row, which is also the top of the next one. Rows of 20
            // and 60 pixels give offsets 20 and 80.
            rowoffsets.AddLast(rowtop); // Add to top of next row to row offset cache

            displayCache.Add(itm); // Add to display cache

            // Add this item to the tree.
            if (itm.StartDate.IsDefined() && itm.EndDate.IsDefined() && itm.EndDate >= itm.StartDate)
            {
                tree.Add(itm);
            }

            // Stop here if this item isn't a group item.
            if (itm.ItemType != GanttItemType.GroupItem) return;

            // If it is a group, process the child tasks.
            // Wbs passed in will be null if WbsNumbering mode is manual -- as we don't need to allocate wbs numbers here.
            WbsNumber childWbs = null;
            if (wbs != null)
            {
                // Expand the group so the first child will be XX.00.01
                childWbs = wbs.ExpandGroup();
            }

            // Split pieces never get rows of their own. They are added to the tree afterwards
            // through their split parent.
            foreach (GanttItem t in ((IExpandableItem)itm).ChildItemsSorted(m_Comparer).Where(t => !t.ItemFlags.HasFlag(GanttItemFlags.SplitTaskItem)))
            {
                RebuildItemsRecursive(t, ref rowindex, ref rowtop, grouplevel + 1, displayCache, rowoffsets, tree, childWbs);
                // The child number advances after every child, whether or not that child was given
                // a row.
                if (childWbs != null)
                {
                    // We've already expanded the wbs group, so we now need to move to the next child number.
                    childWbs = childWbs.Increase();
                }
            }
        }

        protected override void RebuildItems()
        {
            lock (SyncObject)
            {
                base.RebuildItems();

                // This comparer is rebuilt on each pass from the current SortComparer. A null
                // SortComparer makes every comparison equal.
                m_Comparer = new WrappedComparer(SortComparer);

                // resetting visible status in all items for task item filters
                if (m_TaskItemFilter != null)
                {
                    // Every non-split task's Visible flag is rewritten on each rebuild. Clearing
                    // the filter therefore makes all tasks visible again, and a Visible value set
                    // elsewhere does not survive.
                    Model.TasksWithoutSplitItems().ForEach((task) => { task.Visible = IsItemVisibleAndFiltered(task); });
                }
                else
                {
                    Model.TasksWithoutSplitItems().ForEach((task) => { task.Visible = true; });

                }

                Model.Groups.ForEach((group) => { group.Visible = IsItemVisibleAndFiltered(group); });

                var displayCache = new List<GanttItem>();
                var rowOffsets = new BinarySortedList<int>();
                var tree = new Trees.DateRangeKeyTree<GanttItem>();
                // This first value only decides whether baseline items are built during the
                // recursion. It is replaced below by a value taken from the finished row offsets,
                // because visible baselines need not give any task extra height.
                m_HasVariableHeightRows = Model.VisibleProjectBaselines.Any();

                // need to gather root items first
                // Cast items to their base class 
                IEnumerable<GanttItem> rootItems = Model.TasksWithoutSplitItems().Cast<GanttItem>().Union(Model.Groups.Cast<GanttItem>());
                // BinarySortedList, when sorting highly optimized in cpu and speed, performs a binary search
                BinarySortedList<GanttItem> col = new BinarySortedList<GanttItem>(m_Comparer);
                rootItems.ForEach(itm =>
                {
                    itm.RowIndex = -1;
                    itm.GroupLevel = 0;
                    // Only top-level items are collected here. Nested items are reached through
                    // their group in RebuildItemsRecursive.
                    if (itm.Visible && itm.ParentItem == null)
                    {
                        if (SortComparer != null)
                        {
                            col.Add(itm);
                        }
                        else
                        {
                            // Without a sort comparer, items keep their enumeration order: tasks
                            // first, then groups.
                            col.AddLast(itm);//already sorted, skip sorting, much faster
                        }
                    }
                });

                // This starts at -1 because RebuildItemsRecursive increments before assigning, so
                // the first row index is 0.
                var processknt = -1; // row counter. On return from this method, this holds the total number of rows in the grid.
                var processHeight = 0;
                WbsNumber wbs = null;
                // WBS numbers are only assigned in Auto mode. With a null number the recursion
                // leaves existing WbsNumber values untouched.
                if (GanttControl.Model.WbsNumberingMode == WbsNumberingModes.Auto)
                {
                    wbs = new WbsNumber();
                }
                foreach (var itm in col)
                {
                    RebuildItemsRecursive(itm, ref processknt, ref processHeight, 0, displayCache, rowOffsets, tree, wbs);
                    // The root number advances after every root item, including items that
                    // RebuildItemsRecursive skipped as hidden.
                    if (wbs != null)
                    {
                        wbs = wbs.Increase();
                    }
                }
                col.Clear();

                m_HasVariableHeightRows = GanttViewModelExtensions.HasVariableRowHeights(rowOffsets, GanttControl.GanttSettings.RowHeight);

                // Add containers into tree
                Model.Tasks.Where((t) => t.ItemFlags.HasFlag(GanttItemFlags.SplitTaskParent) && t.Visible && t.SplitChildrenCount > 0)
                            .SelectMany((t) => t.SplitChildren).ForEach((t) =>
                            {
                                tree.Add(t);
                            });

                // The new caches replace the old ones together at the end, inside the lock, so
                // these fields only change once the rebuild is complete.
                m_ItemsTree = tree;
                m_Items = displayCache;
                m_RowOffsets = rowOffsets;
                UpdateMetrics(); // Set the _TotalIemCount, _DivAreaHeight and _ExtDivAreaHeight metrics
            } // Lock
        }
        public override GanttItem ItemFromPoint(DateTime dateX, int mouseY, GanttControl gantt)
        {
            return ItemFromPoint(gantt.Date2x(dateX), mouseY, gantt);
        }
        public override GanttItem ItemFromPoint(int mouseX, int mouseY, GanttControl gantt)
        {
            // The row is found from Y first, so only the one item on that row is tested against X.
            GanttItem item = ItemByRowIndex(RowIndexFromPoint(mouseY, gantt));
            if (item == null || !item.IsVisibleExpanded) return null;

            Rectangle inspect = new Rectangle(mouseX, mouseY, 1, 1);
            Rectangle rect = item.Bounds; // hit detection for selected items is overshot by a couple of pixels 
            // Selected task bars are widened by 2 pixels on each side, so a click just outside a
            // selected bar still hits it.
            if (item is TaskItem && item.Selected) rect.Inflate(2, 0);
            
            if (rect.IntersectsWith(inspect)) return item;
            // When the parent bar is missed, the pieces of a split task on the same row are
            // tested. If all of them miss, the result is null.
            if (item.ItemType == GanttItemType.TaskItem && 
                !((item as TaskItem).SplitChildren).IsNullOrEmpty())
            {
                foreach (var i in (item as TaskItem).SplitChildren)
                {
                    rect = i.Bounds;
                    if (i.Selected) rect.Inflate(2, 0);
                    if (rect.IntersectsWith(inspect)) return i;
                }
                return null;
            }
            return null;
        }

        public override void ResetItems(bool rebuild = true)
        {
            // Don't need to do anything until we've had at least the GanttControl initialized.
            if (GanttControl == null || !GanttControl.Created) return;

            // Caches are cleared inside the lock before rebuilding. With rebuild false, the view
            // stays empty until a later rebuild.
            lock (SyncObject)
            {
                if (m_Items != null) m_Items.Clear();
                if (m_ItemsTree != null) m_ItemsTree.Clear();
                if (rebuild) RebuildItems();
            }
        }

        public override void SelectNone(bool clearRowIndices = true)
        {
            // Does nothing when nothing is selected. Item layout is suspended while task and group
            // flags are reset, and the selection change is flagged before layout resumes.
            if (SelectedItems.Count() > 0 || SelectedRowIndices.Count > 0)
            {
                SuspensionController.SuspendItemLayout();
                Model.Tasks.ResetSelected();
                Model.Groups.ResetSelected();
                if (clearRowIndices) ClearSelectedRowIndices();
                ClearSelectedItems();
                LastSelectedItem = null;
                SuspensionController.SelectionChangedOnResume();
                SuspensionController.ResumeItemLayout();
            }
        }
        public override GanttItem ResolveViewModelItem(string parentKey, string key)
        {
            // parentKey is not used. The item is looked up in the model by key alone.
            return Model.ResolveItem(typeof(GanttItem), key) as GanttItem;
        }

        protected override void PerformCollapseAll()
        {
            Model.Groups.ForEach(t => t.Collapse());
        }

        protected override void PerformExpandAll()
        {
            Model.Groups.ForEach(t => t.Expand());
        }


        #endregion

        #region Support classes
        /// <summary>
        /// The wrapped comparer is used to provide a constant sort over multiple GroupItems and
        /// TaskItems in the ViewModel. Without it the sorting cannot be sustained after a user
        /// initiated expand/collapse of a group.
        /// </summary>
        protected class WrappedComparer : IComparer<GanttItem>
        {
            private IComparer<GanttItem> m_UserComparer;

            public WrappedComparer(IComparer<GanttItem> userComparer)
            {
                m_UserComparer = userComparer;
            }

            /// <summary>
            /// A null comparer or a null argument compares as equal.
            /// </summary>
            public int Compare(GanttItem x, GanttItem y)
            {
                if (m_UserComparer == null || x == null || y == null)
                {
                    return 0;
                }
                else
                {
                    return m_UserComparer.Compare(x, y);
                }
            }
        }
        #endregion
    }
}
