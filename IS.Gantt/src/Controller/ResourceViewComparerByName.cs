namespace IS.Gantt.Controller
{
  using IS.Foundation;
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// This comparer is used as a secondary comparer in the ResourceView
  /// </summary>
  /// <remarks>Since each resource contains just ONE task row, the sorting in full is by resource name + task name</remarks>
  public class ResourceViewComparerByName : IComparer<GanttItem>
  {
    #region IComparer Members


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

    /// <summary>
    /// Compares two GanttItems
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public int Compare(GanttItem x, GanttItem y)
    {
      if(x == null || y == null)
        return 0;
      
      // Equal Text falls to Role, then Key; a null Role or Key on x here throws.
      if(x.Text == y.Text)
      {
        if(x.Role == y.Role)
          return x.Key.CompareTo(y.Key);
        return x.Role.CompareTo(y.Role);
      }

      return x.Text.CompareTo(y.Text);
    }

    #endregion
  }
}
