namespace IS.Gantt.Controller
{
  using IS.Foundation;
  using IS.Gantt.Extensions;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  /// <summary>
  /// Extensions for <see cref="ResourcePlanViewModelClass"/>
  /// </summary>
  public static class ResourcePlanViewModelExtensions
  {
    /// <summary>
    /// Checks for errors conditions between overlapping tasks
    /// </summary>
    /// <param name="view"></param>
    /// <param name="Items"></param>
    /// <param name="rowOffsets"></param>
    public static void PerformCollisionCheck(this ResourcePlanViewModelClass view, List<GanttItem> Items, out BinarySortedList<int> rowOffsets)
    {
      // Warning marks overlapping tasks and their resource with rule errors; Stacking only moves
      // tasks into sub-rows.
      bool excludeOverlaps = view.CollisionDetection == CollisionDetectionOptions.Warning;

      // Must produce one cumulative bottom per item in Items, in the same order as the rows built
      // in RebuildItems.
      BinarySortedList<int> rowoffsets = new BinarySortedList<int>(Items.Count);
      int rowheight = view.GanttParentController.GanttControl.GanttSettings.RowHeight;
      int rowtop = 0;

      foreach (var item in Items)
      {
        if (item.ItemType == GanttItemType.GroupItem)
        {
          rowtop += rowheight;
          rowoffsets.Add(rowtop);
        }
        else
        if (item.ItemType == GanttItemType.ResourceItem)
        {
          ResourceItem ri = item as ResourceItem;
          ri.HasRuleErrors = false;
          ri.SubRowCount = 0;

          // Number of visited child tasks
          int subRowTotal = 0;

          // N² Loop and pattern checker to create dynamic status row sizes.

          // Reset row index to first
          foreach (TaskItem ti in ri.ChildItems)
          {
            ti.SubRowIndex = 0;
            ti.SetRuleErrors();
          }

          // The tree yields tasks ordered by start date; the early break below relies on that
          // order.
          var childItems = ri.ChildItemsTree
            .Where(t => t.Task != null && t.Task.Visible)
            .Select(t => t.Task).ToList();

          for (int i = 0; i < childItems.Count; ++i)
          {
            // Counts visible tasks so a resource without any keeps a single plain row with no
            // status row.
            subRowTotal++;

            // Now we have to iterate over all of the remaining ChildItems to do a comparison
            // This means that tasks are effectively placed into an unlimited amount of subrows
            TaskItem leftOfLargestDate = childItems[i];
            if (leftOfLargestDate == null || !leftOfLargestDate.Visible)
              continue;

            for (int j = i+1; j < childItems.Count; ++j)
            {
              TaskItem rightOfSmallestDate = childItems[j];
              if (rightOfSmallestDate == null)
                continue;
              // Early out if the items do not overlap since we presorted the list
              if (leftOfLargestDate.EndDate <= rightOfSmallestDate.StartDate)
                break;

              // Mark items as invalid
              if (excludeOverlaps)
              {
                leftOfLargestDate.HasRuleErrors =
                  rightOfSmallestDate.HasRuleErrors =
                  ri.HasRuleErrors = true;
              }

              // Only tasks sharing a sub-row collide; the later task is pushed down one sub-row at
              // a time until no earlier task on that sub-row overlaps its start.
              if (view.SubRowsEnabled && leftOfLargestDate.SubRowIndex == rightOfSmallestDate.SubRowIndex)
              {
                // We have a potential collision, find the first item that we don't have a collision with
                bool recheck = true;
                int x = j - 1;
                while(recheck && x >= 0)
                {
                  rightOfSmallestDate.SubRowIndex += 1;
                  if(ri.SubRowCount < rightOfSmallestDate.SubRowIndex)
                    ri.SubRowCount = rightOfSmallestDate.SubRowIndex;

                  recheck = false;
                  for(int k =  x; k >= 0; --k)
                  {
                    TaskItem nextTask = childItems[k];
                    if (nextTask.SubRowIndex == rightOfSmallestDate.SubRowIndex && 
                      nextTask.EndDate > rightOfSmallestDate.StartDate && nextTask.Key != rightOfSmallestDate.Key)
                    {
                      recheck = true;
                      x = j - 1;
                      break;
                    }
                  }
                }
              }
            }
          }

          if(subRowTotal <= 0)
            rowtop += rowheight;
          else
          {
            // Example with RowHeight 20, two sub-rows in use (SubRowCount 1) and default status
            // row 22: 20 * 2 + 22 = 62 pixels.
            rowtop += (rowheight*(ri.SubRowCount+1) + view.AllocationStatusRowTotalHeight);
          }

          rowoffsets.Add(rowtop);
        }
      }

      rowOffsets = rowoffsets;
    }
  }
}
