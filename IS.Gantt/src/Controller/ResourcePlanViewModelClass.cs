namespace IS.Gantt.Controller
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using IS.Foundation;
  using IS.Gantt.Trees;
  using IS.Gantt.Extensions;
  using System.ComponentModel;

  /// <summary>
  /// The controller for <see cref="ViewType.ResourcePlanView"/>
  /// </summary>
  public class ResourcePlanViewModelClass : ViewModelBase
  {
    /// <summary>
    /// Indicates that the view supports showing multiple row items as groups of resources are performed in this view
    /// </summary>
    public override bool SupportsMultipleRowItems
    {
      get { return true; }
    }


    /// <summary>
    /// Backing field for CollisionDetection
    /// </summary>
    protected CollisionDetectionOptions m_CollisionDetection = CollisionDetectionOptions.Stacking;

    /// <summary>
    /// Controls how resource overlapping tasks are handled
    /// </summary>
    public CollisionDetectionOptions CollisionDetection
    {
      get { return m_CollisionDetection; }
      set { m_CollisionDetection = value; }
    }


    #region User settable options

    /// <summary>
    /// Predicate used to filter visible resource items.
    /// </summary>
    protected Predicate<ResourceItem> m_ResourceItemFilter = null;

    /// <summary>
    /// Predicate used to filter visible resource items.
    /// </summary>
    public System.Predicate<ResourceItem> ResourceItemFilter
    {
      get { return m_ResourceItemFilter; }
      set
      {
        // Reference comparison; assigning a new delegate with the same body still counts as a
        // change and schedules an items update.
        if (m_ResourceItemFilter != value)
        {
          m_ResourceItemFilter = value;
          LayoutLogicController.NeedsItemsUpdate();
        }
      }
    }

    /// <summary>
    /// Backing field for OverlappingCheckEnabled
    /// </summary>
    protected bool m_OverlappingCheckEnabled = true;

    /// <summary>
    /// This will check if there are overlapping tasks
    /// </summary>
    [Obsolete("Please use CollisionDetection")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool OverlappingCheckEnabled {
      get { return m_OverlappingCheckEnabled; }
      set {
        if (m_OverlappingCheckEnabled != value)
        {
          m_OverlappingCheckEnabled = value;
          // Turning the obsolete flag on forces Stacking; turning it off leaves CollisionDetection
          // unchanged.
          if(m_OverlappingCheckEnabled)
          { 
            m_CollisionDetection = CollisionDetectionOptions.Stacking;
          }
        }
      }
    }

    /// <summary>
    /// (read only) This will allow tasks that are not conflicting to be stacked on a row (based on resource)
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public virtual bool SubRowsEnabled
    {
      get { return m_SubRowsEnabled; }
      internal set {
        if (m_SubRowsEnabled != value)
        {
          m_SubRowsEnabled = value;
        }
      }
    }

    /// <summary>
    /// Backing field for SubRowsEnabled
    /// </summary>
    public bool m_SubRowsEnabled = true;


    /// <summary>
    /// Backing field for AllocationStatusRowHeight
    /// </summary>
    public int m_AllocationStatusRowHeight = 14;

    /// <summary>
    /// This is the height of the resource allocation bar
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public virtual int AllocationStatusRowHeight {
      get { return m_AllocationStatusRowHeight; }
      set {
        // Negative heights and margins clamp to 0; a height of 0 disables the status row through
        // AllocationStatusRowEnabled.
        value = Math.Max(0, value);
        if (m_AllocationStatusRowHeight != value)
        {
          m_AllocationStatusRowHeight = value;
        }
      }
    }


    /// <summary>
    /// Backing field for AllocationStatusRowMarginTop
    /// </summary>
    public int m_AllocationStatusRowMarginTop = 4;

    /// <summary>
    /// How much space to add to the top of the current status bar
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int AllocationStatusRowMarginTop
    {
      get { return m_AllocationStatusRowMarginTop; }
      set
      {
        value = Math.Max(0, value);
        if (m_AllocationStatusRowMarginTop != value)
        {
          m_AllocationStatusRowMarginTop = value;
        }
      }
    }

    /// <summary>
    /// Backing field for AllocationStatusRowMarginBottom
    /// </summary>
    public int m_AllocationStatusRowMarginBottom = 4;

    /// <summary>
    /// How much space to add to the bottom of the current status bar
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual int AllocationStatusRowMarginBottom
    {
      get { return m_AllocationStatusRowMarginBottom; }
      set
      {
        value = Math.Max(0, value);
        if (m_AllocationStatusRowMarginBottom != value)
        {
          m_AllocationStatusRowMarginBottom = value;
        }
      }
    }
    #endregion


    /// <summary>
    /// Returns the total number of pixels that the allocation status row takes
    /// </summary>
    public int AllocationStatusRowTotalHeight
    {
      // Example with defaults: 14 + 4 + 4 = 22 pixels added below each resource row that has
      // tasks.
      get { return m_AllocationStatusRowHeight + m_AllocationStatusRowMarginTop + m_AllocationStatusRowMarginBottom; }
    }

    /// <summary>
    /// Indicates if the allocation status row is enabled.
    /// </summary>
    public bool AllocationStatusRowEnabled { get { return m_AllocationStatusRowHeight > 0; } }

    /// <summary>
    /// The visible offset required to display the mouseover of rows in the view
    /// </summary>
    public override int MouseRowOffset {
      get {
        // Variable row heights need a 4-pixel offset for the row mouseover.
        if (HasVariableHeightRows) { return 4; }
        return 0;
      }
    }

    /// <summary>
    /// Resets the data columns
    /// </summary>
    public override void ResetDataColumns()
    {
      // A fresh collection is created each time, so the ContainsKey checks only guard against
      // columns the collection itself already holds.
      DataColumns = new GanttDataColumnCollection(MainController.Model);

      if(!DataColumns.ContainsKey("Resource"))
      {
        GanttDataColumn col = DataColumns.Add("Resource", global::IS.Gantt.Properties.Resources.ColumnHeader_Resource, 120, true);
        col.ValueType = typeof(String);
        col.AllowSort = true;
        col.EditType = GanttEditTypes.MultilineText;
      }
      
      if(!DataColumns.ContainsKey("Icons"))
      {
        GanttDataColumn col = DataColumns.Add("Icons", "*", 16, false);
        col.Visible = true;
        col.CanEdit = false;
        col.AllowResize = true;
        col.AutoMinWidth = true;
        col.ShowValueForResourceItem = false;
        col.AllowSort = false;
      }
     
      if(!DataColumns.ContainsKey("Role"))
      {
        GanttDataColumn col = DataColumns.Add("Role", global::IS.Gantt.Properties.Resources.ColumnHeader_Role, 120, false);
        col.ShowValueForTaskItem = false;
        col.ShowValueForMilestone = false;
        col.ValueType = typeof(String);
        col.AllowSort = true;
        col.EditType = GanttEditTypes.MultilineText;
      }
      
      // Sorting is reset after the columns exist, since the sort comparer is built from the
      // current SortColumns.
      ResetSort();
    }

    /// <summary>
    /// Resets the sorting
    /// </summary>
    public override void SetSort()
    {
      SortComparer = new GenericSortComparerResourcePlanView(SortColumns.ToArray());
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ResourcePlanViewModelClass()
    {
      GridLines = true;
      ShowDependencies = false;
      AllowEdit = true;
      AllowDelete = true;
      AllowAddNew = true;
      AllowItemMove = true;
      AllowItemResize = true;
      AllowTaskSplitting = false;
      InitialScrollOffsetY = 0;
      DefaultSortComparer = new ResourcePlanItemComparer();
    }

    /// <summary>
    /// React to the parent controller changing
    /// </summary>
    protected override void OnParentControllerChanged()
    {
      // Base handling and the renderer are skipped while the parent is null.
      if (ParentController != null)
      {
        base.OnParentControllerChanged();
        Renderer = new global::IS.Gantt.Renderer.ViewRendererResourcePlan(this);
      }
    }


    #region Filter logic

    /// <summary>
    /// Is the current item visible and filtered?
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public override bool IsItemVisibleAndFiltered(GanttItem item)
    {
      switch (item.ItemType)
      {
        case GanttItemType.TaskItem:
          if (m_TaskItemFilter != null)
            return m_TaskItemFilter(item as TaskItem);
          else
            return true;
        case GanttItemType.GroupItem:
          // A group is visible only if at least one resource beneath it, at any depth, passes the
          // resource filter; empty groups are hidden.
          return (ChildCountVisibleFiltered(item as GroupItem) > 0);
        case GanttItemType.ResourceItem:
          if (m_ResourceItemFilter != null)
            return m_ResourceItemFilter(item as ResourceItem);
          else
            return true;

        default:
          return true;
      }
    }

    private int ChildCountVisibleFiltered(GroupItem group)
    {
      if (group == null ||
        group.ChildCount == 0)
        return 0;

      int count = 0;
      foreach(var child in group.ChildItems)
      {
        // Children that are not IExpandableItem arrive as null and count nothing.
        CountChildsRecursive(child as IExpandableItem, ref count);
      }

      return count;
    }

    /// <summary>
    /// Count a recurring number of child objects of the expandable objects
    /// </summary>
    /// <param name="expandable"></param>
    /// <param name="count"></param>
    private void CountChildsRecursive(IExpandableItem expandable, ref int count)
    {
      if (expandable == null)
      {
        return;
      }
      switch (expandable.ItemType)
      {
        case GanttItemType.ResourceItem:
          if (m_ResourceItemFilter == null || m_ResourceItemFilter(expandable as ResourceItem))
          {
            count++;
          }
          break;
        case GanttItemType.GroupItem:
          foreach (IExpandableItem item in ((GroupItem)expandable).ChildItems.OfType<IExpandableItem>())
          {
            CountChildsRecursive(item, ref count);
          }
          break;
      }
    }

    #endregion

    private void PerformItemlayout()
    {
      MainController.Model.NextLayoutVersion();

      IEnumerable<TaskItem> tasksToLayout = null;
      // When tasks are selected only those are laid out; otherwise every task with at least one
      // resource.
      if (SelectedTasks != null && SelectedTasks.Any())
        tasksToLayout = SelectedTasks;
      else
        tasksToLayout = Model.Tasks.Where(t => t.Resources.Any());

      if (Model.AllowDependencies)
      {
        Model.PerformTaskLayout(tasksToLayout);
      }
      else if (tasksToLayout.Count() > 1)
      {
        // Handle ASAP tasks here
        DateTime minDate = tasksToLayout.Min(t => t.StartDate);
        tasksToLayout.Where(t => t.ASAP).ForEach(task =>
        {
          task.AlignTaskASAP(minDate);
        });
      }
    }


    #region Perform actions

    /// <summary>
    /// Rebuild all visible items and calculate offset values
    /// </summary>
    protected virtual void RebuildItemsRecursive(GanttItem itm, ref int rowindex, ref int rowtop, int grouplevel, List<GanttItem> displayCache, BinarySortedList<int> rowoffsets, DateRangeKeyTree<GanttItem> tree)
    {
      itm.GroupLevel = grouplevel;
      
      // Hidden or collapsed items get RowIndex -1 and their whole subtree is skipped, so
      // descendants keep their previous RowIndex.
      if (!itm.IsVisibleExpanded)
      {
        itm.RowIndex = -1;
        return;
      }


      rowindex++;
      itm.RowIndex = rowindex;
      // rowtop is the bottom of this row; rowoffsets holds one cumulative bottom per displayed
      // row, so with RowHeight 20 three rows give 20, 40, 60.
      rowtop += GanttControl.GanttSettings.RowHeight;

      displayCache.Add(itm);
      rowoffsets.AddLast(rowtop);

      if (itm.ItemType == GanttItemType.GroupItem)
      {
        // Fill out sub groups
        foreach (GanttItem child in ((GroupItem)itm).ChildItemsSorted(m_Comparer))
        {
          RebuildItemsRecursive(child, ref rowindex, ref rowtop, grouplevel + 1, displayCache, rowoffsets, tree);
        }
      }
      else if (itm.ItemType == GanttItemType.ResourceItem)
      {
        // Fill out tasks for Resources
        foreach (TaskItem child in ((ResourceItem)itm).ChildItems)
        {
          if (child.Visible)
          {
            // Tasks share their resource's row; they live only in the date tree, not in
            // displayCache.
            child.RowIndex = itm.RowIndex;
            tree.Add(child);
          }
          else
            child.RowIndex = -1;
        }
      }
    }


    /// <summary>
    /// Backing field for comparison of model items during rebuild
    /// </summary>
    protected IComparer<GanttItem> m_Comparer;

    /// <summary>
    /// This rebuilds all views from the model
    /// </summary>
    protected override void RebuildItems()
    {
      lock (SyncObject)
      {
        base.RebuildItems();

        // Wrapper makes a null SortComparer or null items compare equal instead of failing.
        m_Comparer = new WrappedComparer(SortComparer);

        // Task visibility is set before groups and resources because nothing here depends on it,
        // but later the resource filter counting does not either; only layout and the tree read
        // Visible.
        if (m_TaskItemFilter != null)
        {
          Model.Tasks.ForEach(t =>
          {
            t.Visible = IsItemVisibleAndFiltered(t);
          });
        }
        else
        {
          Model.Tasks.ForEach(t =>
          {
            t.Visible = true;
          });
        }

        Model.Groups.ForEach(g =>
          {
            g.Visible = IsItemVisibleAndFiltered(g);
          });

        Model.Resources.ForEach(g =>
          {
            g.Visible = IsItemVisibleAndFiltered(g);
          });

        // Calculate Task dates
        PerformItemlayout();

        List<GanttItem> displayCache = new List<GanttItem>();
        BinarySortedList<int> rowoffsets = new BinarySortedList<int>();
        DateRangeKeyTree<GanttItem> tree = new DateRangeKeyTree<GanttItem>();

        // Set before the rows are built; the final value is recomputed from the offsets further
        // down.
        m_HasVariableHeightRows = true;
        
        // Union removes duplicates, so an item in both collections is placed once.
        var allitems = Model.Groups.Cast<GanttItem>().Union(Model.Resources.Cast<GanttItem>());

        BinarySortedList<GanttItem> topItems = new BinarySortedList<GanttItem>(m_Comparer);


        // Add all groups, then ungrouped resources to a binary sorted list then iterate in order
        foreach (GanttItem item in allitems)
        {
          item.RowIndex = -1;
          item.GroupLevel = 0;
          // Only root items start a walk; children are reached through their parents.
          if (item.Visible && item.ParentItem == null)
          {
            // Without a sort comparer items keep collection order via AddLast, since every
            // comparison would return 0.
            if (SortComparer != null)
              topItems.Add(item);
            else
              topItems.AddLast(item);
          }
        }

        // Iterate through sorted binary sorted list
        int rowindex = -1;
        int rowtop = 0;
        foreach (GanttItem itm in topItems)
        {
          RebuildItemsRecursive(itm, ref rowindex, ref rowtop, 0, displayCache, rowoffsets, tree);
        }

        topItems.Clear();

        // Conflict detection
        if (CollisionDetection == CollisionDetectionOptions.Warning || CollisionDetection == CollisionDetectionOptions.Stacking)
        {
          // Replaces the uniform offsets built above with ones that include sub-rows and the
          // allocation status row per resource.
          this.PerformCollisionCheck(displayCache, out rowoffsets);
        }

        // Derived from the final offsets, so Stacking or Warning usually makes rows variable.
        m_HasVariableHeightRows = rowoffsets.HasVariableRowHeights(GanttControl.GanttSettings.RowHeight);

        // The new tree, items and offsets are swapped in together under the lock, so readers
        // holding SyncObject never see a partial rebuild.
        m_ItemsTree = tree;
        m_Items = displayCache;
        m_RowOffsets = rowoffsets;

        UpdateMetrics();
      }
    }

    #endregion


    #region Model Queries

    /// <summary>
    /// Finds items at a given time
    /// </summary>
    /// <param name="dtStart"></param>
    /// <param name="yTop"></param>
    /// <param name="gantt"></param>
    /// <returns></returns>
    public virtual IEnumerable<GanttItem> FindItems(DateTime dtStart, Int32 yTop, GanttControl gantt)
    {
      // A point query is widened to a one-second, one-pixel range.
      return FindItems(dtStart, dtStart.AddSeconds(1), yTop, yTop + 1, gantt);
    }

    /// <summary>
    /// Finds items in a given area
    /// </summary>
    /// <param name="dtStart"></param>
    /// <param name="dtEnd"></param>
    /// <param name="yTop"></param>
    /// <param name="yBottom"></param>
    /// <param name="gantt"></param>
    /// <returns></returns>
    public virtual IEnumerable<GanttItem> FindItems(DateTime dtStart, DateTime dtEnd, Int32 yTop, Int32 yBottom, GanttControl gantt)
    {
      if (!dtStart.IsDefined() || !dtEnd.IsDefined())
        return Enumerable.Empty<GanttItem>();

      GanttItem item = null;
      List<GanttItem> items = new List<GanttItem>();

      // Get a row Index to search for
      int rowindex = RowIndexFromPoint(yTop, gantt);
      if (rowindex < 0 || rowindex >= ItemCount)
        return Enumerable.Empty<GanttItem>();

      // Every row from the one at yTop down to the one at yBottom (exclusive) is examined; a
      // bottom edge below the last row takes the last item.
      int lastrowindex = RowIndexFromPoint(yBottom - 1, gantt);
      if (lastrowindex < 0 || lastrowindex >= ItemCount)
        lastrowindex = ItemCount - 1;

      for (; rowindex <= lastrowindex; rowindex++)
      {
        item = ItemByRowIndex(rowindex);
        if (item == null)
          continue;

        // return any GanttItem which overlaps the date range
        if (item.ItemType == GanttItemType.GroupItem)
        {
          // Return the group itself
          items.Add(item);
        }
        else if (item.ItemType == GanttItemType.ResourceItem)
        {
          // Return any task overlapping the time point
          items.AddRange((item as ResourceItem).TasksOverlappingWith(dtStart, dtEnd));
        }
        // Any other item type is not known, this should never happen!
      }

      return items;
    }

    /// <summary>
    /// Gets the first item at a mouse point
    /// </summary>
    /// <param name="mouseX"></param>
    /// <param name="mouseY"></param>
    /// <param name="gantt"></param>
    /// <returns></returns>
    public override GanttItem ItemFromPoint(int mouseX, int mouseY, GanttControl gantt)
    {
      return ItemFromPoint(gantt.x2Date(mouseX), mouseY, gantt);
    }

    /// <summary>
    /// Gets the first item at a given point in model space
    /// </summary>
    /// <param name="dateX"></param>
    /// <param name="mouseY"></param>
    /// <param name="gantt"></param>
    /// <returns></returns>
    public override GanttItem ItemFromPoint(DateTime dateX, int mouseY, GanttControl gantt)
    {
      // Selected items are tried first so a selected task overlapping another wins the hit test;
      // the Bounds check picks the sub-row actually under the pointer.
      return this.FindItems(dateX, mouseY, gantt)?.Where(t => t != null)
        .OrderBy(t => !t.Selected) // Selected first
        .Where(t => t.Bounds.Top <= mouseY && t.Bounds.Bottom >= mouseY).FirstOrDefault();
    }

    #endregion

    #region View state persistence

    /// <summary>
    /// Return all items projected onto the visible display
    /// </summary>
    /// <param name="gantt"></param>
    /// <returns></returns>
    public virtual IEnumerable<GanttItem> ItemsOnScreen(GanttControl gantt)
    {
      return FindItems(gantt.StartDate, gantt.EndDate, gantt.BarAreaTop, gantt.ClientRectangle.Bottom, gantt);
    }

    #endregion


    /// <summary>
    /// Selects one GanttItem, based on row index within the GanttControl
    /// </summary>
    /// <param name="item">A valid GanttItem</param>
    /// <param name="select">Select this item or deselect it</param>
    public override void SelectItem(GanttItem item, bool select = true)
    {
      if (item == null)
        return;

      InSelect = true;

      lock (SyncSelectedItems)
      {
        int rowIndex = item.RowIndex;

        if (select)
        {
          m_CurrentRowIndex = rowIndex;
        }

        // Cached because the queued requests below may change m_CurrentRowIndex; it is restored
        // afterwards.
        int currentCachedIndex = m_CurrentRowIndex;

        // Select the initial item
        item.Selected = select;
        EnqueueItemToSelect(item, select);

        // Iterate through selection queue
        while (m_ItemsToSelect.Count > 0)
        {
          var selectionRequest = m_ItemsToSelect.Dequeue();
          rowIndex = selectionRequest.Item1.RowIndex;

          if (selectionRequest.Item2 && !SelectedRowIndices.Contains(rowIndex))
          {
            SelectedRowIndices.Add(rowIndex);
          }
          else if (!selectionRequest.Item2 && SelectedRowIndices.Contains(rowIndex))
          {
            SelectedRowIndices.Remove(rowIndex);
          }

          if (selectionRequest.Item2)
          {
            if (!m_SelectedItems.ContainsKey(selectionRequest.Item1.Key))
              this.m_SelectedItems.Add(selectionRequest.Item1);
          }
          else
          {
            if (m_SelectedItems.ContainsKey(selectionRequest.Item1.Key))
              this.m_SelectedItems.Remove(selectionRequest.Item1);
          }

          selectionRequest.Item1.Selected = selectionRequest.Item2;
        }

        CurrentRowIndex = currentCachedIndex;
        LastSelectedItem = ItemByRowIndex(this.m_CurrentRowIndex);

        GanttParentController.OnSelectionChanged();

        InSelect = false;
      }
    }

    /// <summary>
    /// Reset all items
    /// </summary>
    /// <param name="rebuild"></param>
    public override void ResetItems(bool rebuild = true)
    {
      // Before the control's handle exists nothing is cleared or rebuilt.
      if (GanttControl == null || !GanttControl.Created)
        return;

      lock (SyncObject)
      {
        if (m_Items != null)
          m_Items.Clear();

        if (m_ItemsTree != null)
          m_ItemsTree.Clear();

        if (rebuild)
          RebuildItems();
      }
    }

    /// <summary>
    /// Clears the selection
    /// </summary>
    public override void SelectNone(bool clearRowIndices = true)
    {
      // Nothing selected: only LastSelectedItem is reset and no selection-changed notification is
      // raised.
      if (m_SelectedItems.Count == 0 && m_SelectedRowIndices.Count == 0)
      {
        LastSelectedItem = null;
        return;
      }
      // Layout stays suspended while all three collections are reset, so the rebuild and
      // notification happen once on resume.
      this.SuspensionController.SuspendItemLayout();
      Model.Tasks.ResetSelected();
      Model.Groups.ResetSelected();
      Model.Resources.ResetSelected();

      if (clearRowIndices)
        ClearSelectedRowIndices();

      ClearSelectedItems();

      LastSelectedItem = null;

      this.SuspensionController.SelectionChangedOnResume();
      this.SuspensionController.ResumeItemLayout();
    }

    #region Item Level Stuff

    /// <summary>
    /// Collapse all groups in this one
    /// </summary>
    protected override void PerformCollapseAll()
    {
      Model.Groups.ForEach(t =>
      {
        t.Collapse();
      });
      Model.Resources.ForEach(t =>
      {
        t.Collapse();
      });
    }

    /// <summary>
    /// Expand all groups in this one
    /// </summary>
    protected override void PerformExpandAll()
    {
      Model.Groups.ForEach(t =>
        {
          t.Expand();
        });
      Model.Resources.ForEach(t =>
        {
          t.Expand();
        });
    }

    #endregion

    /// <summary>
    /// Clear all data associated with this view model
    /// </summary>
    public override void Clear()
    {
      // Field set directly so no items update is requested; the base Clear runs afterwards.
      this.m_ResourceItemFilter = null;
      base.Clear();
    }


    /// <summary>
    /// Metadata wrapper to allow Model level semi-sorting to occur in a thread safe manner
    /// </summary>
    protected class WrappedComparer : IComparer<GanttItem>
    {
      private IComparer<GanttItem> m_UserComparer;
      /// <summary>
      /// Initializes a new instance of the <see cref="WrappedComparer"/> class.
      /// </summary>
      /// <param name="userComparer"></param>
      public WrappedComparer(IComparer<GanttItem> userComparer)
      {
        m_UserComparer = userComparer;
      }

      /// <summary>
      /// Compares two gantt items
      /// </summary>
      /// <param name="x"></param>
      /// <param name="y"></param>
      /// <returns></returns>
      public int Compare(GanttItem x, GanttItem y)
      {
        if (m_UserComparer == null || x == null || y == null)
          return 0;
        return m_UserComparer.Compare(x, y);
      }
    }
  }
}
