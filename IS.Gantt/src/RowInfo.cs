/*
 * Holds one row's index and its top and bottom edges, with equality over all three fields and an
 * ordering that uses only the index.
 */
using System.Collections.Generic;

namespace IS.Gantt
{
  public struct RowInfo : IComparer<RowInfo>
  {
    /// <summary>
    /// Default value, so index, top and bottom are all zero and the height is zero.
    /// </summary>
    public static readonly RowInfo Empty;
      private int m_RowIndex;
      private int m_RowTop;
      private int m_RowBottom;

      public int RowIndex => m_RowIndex;
      public int RowTop => m_RowTop;
      public int RowBottom => m_RowBottom;
      /// <summary>
      /// For example, top 20 and bottom 45 give a height of 25.
      /// </summary>
      public int RowHeight => m_RowBottom - m_RowTop;

      public RowInfo(int rowIndex, int rowTop, int rowBottom)
    {
      this.m_RowIndex = rowIndex;
      this.m_RowTop = rowTop;
      this.m_RowBottom = rowBottom;
    }

    public override bool Equals(object obj)
    {
      // Unboxing throws if obj is null or not a RowInfo.
      RowInfo rowInfo = (RowInfo) obj;
      if (this.m_RowIndex == rowInfo.m_RowIndex && this.m_RowTop == rowInfo.m_RowTop)
        return this.m_RowBottom == rowInfo.m_RowBottom;
      return false;
    }

    public static bool operator ==(RowInfo r1, RowInfo r2)
    {
      if (r1.m_RowIndex == r2.m_RowIndex && r1.m_RowTop == r2.m_RowTop)
        return r1.m_RowBottom == r2.m_RowBottom;
      return false;
    }

    public static bool operator !=(RowInfo r1, RowInfo r2)
    {
      return !(r1 == r2);
    }

    public override int GetHashCode()
    {
      return this.m_RowIndex.GetHashCode() ^ this.m_RowTop.GetHashCode() ^ this.m_RowBottom.GetHashCode();
    }

    /// <summary>
    /// Rows with the same index but different edges compare as 0 here, yet Equals returns false for
    /// them.
    /// </summary>
    public int Compare(RowInfo x, RowInfo y)
    {
      return x.RowIndex.CompareTo(y.RowIndex);
    }
  }
}
