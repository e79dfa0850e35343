namespace IS.Gantt.Controller
{
  using IS.Foundation;
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Defines a sorting methodology whch always places resources on top and sorts the rest by key with a secondary comparer
  /// </summary>
  [Serializable]
  public class ResourcePlanItemComparer : IComparer<GanttItem>
  {
    /// <summary>
    /// Compares two GanttItem objects. Used for sorting.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public int CompareTo(GanttItem x, GanttItem y)
    {
      return Compare(x, y);
    }


    #region IComparer Members

    /// <summary>
    /// Performs comparisons for GanttItem objects
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public int Compare(GanttItem x, GanttItem y)
    {

      // A null on either side, or a null Text on x, compares equal, so such items keep no defined
      // order; y.Text is not checked and a null there makes the final CompareTo return 1.
      if (x == null || x.Text == null || y == null)
        return 0;

      // Compare by item type first
      if (x.ItemType != y.ItemType)
        return x.ItemType.CompareTo(y.ItemType);

      // The compare first index by RowPosition
      if (x.ItemType == GanttItemType.ResourceItem)
      {
        ResourceItem leftResourceItem = x as ResourceItem;
        ResourceItem rightResourceItem = y as ResourceItem;

        if (leftResourceItem != null && rightResourceItem != null && leftResourceItem.RowPosition != rightResourceItem.RowPosition)
          return leftResourceItem.RowPosition.CompareTo(rightResourceItem.RowPosition);
      }
      else
      {
        // Any non-resource type is tried as a group; if either cast fails, the RowPosition step is
        // skipped and Text decides.
        GroupItem leftGroupItem = x as GroupItem;
        GroupItem rightGroupItem = y as GroupItem;

        if (leftGroupItem != null && rightGroupItem != null && leftGroupItem.RowPosition != rightGroupItem.RowPosition)
          return leftGroupItem.RowPosition.CompareTo(rightGroupItem.RowPosition);
      }
      // The compare second index by Text
      return x.Text.CompareTo(y.Text);
    }

    #endregion
  }
}
