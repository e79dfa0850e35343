/*
 * Turns Gantt items into pixel rectangles on a GanttControl, mapping dates to x with Date2x and
 * row indexes to y through the current view's row info. Both methods return Rectangle.Empty when
 * there is nothing to measure.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using IS.Foundation;

namespace IS.Gantt.Controller
{
	public static class GanttMetricsExtensions
	{
		public static Rectangle BoundingRectangle(this GanttItem item, GanttControl GanttControl)
		{
			if (item == null)
			{
				return Rectangle.Empty;
			}

			int left = GanttControl.Date2x(item.StartDate);
			int right = GanttControl.Date2x(item.EndDate);
			RowInfo ri = GanttControl.CurrentView.RowInfoByRowIndex(item.RowIndex);
			// An item whose row has no row info in the current view gets an empty rectangle.
			if (ri.Equals(RowInfo.Empty))
			{
				return Rectangle.Empty;
			}
			return new Rectangle(left, ri.RowTop, right - left, ri.RowHeight);
		}

		/// <summary>
		/// Combines the visible, expanded items: earliest defined start, latest defined end, lowest
		/// and highest non-negative row index. Items with a negative row still widen the dates.
		/// Example: rows 3 and 7 give a top from row 3's RowTop and a bottom from row 7's
		/// RowBottom.
		/// </summary>
		public static Rectangle SelectedItemsBoundingBoxAbsolute(this IEnumerable<GanttItem> source, GanttControl GanttControl)
		{
			if (source == null)
			{
				return Rectangle.Empty;
			}

			DateTime sd = System.DateTime.MaxValue;
			DateTime ed = System.DateTime.MinValue;

			int RowsTop = System.Int32.MaxValue;
			int RowsBottom = -1;

			foreach (GanttItem item in source)
			{
				if ((item == null || !item.IsVisibleExpanded)) { continue; }
				if (item.StartDate.IsDefined() && item.StartDate < sd)
				{
					sd = item.StartDate;
				}
				if ((item.EndDate.IsDefined() && item.EndDate > ed))
				{
					ed = item.EndDate;
				}
				if (item.RowIndex < 0) { continue; }
				if ((item.RowIndex < RowsTop))
				{
					RowsTop = item.RowIndex;
				}
				if ((item.RowIndex > RowsBottom))
				{
					RowsBottom = item.RowIndex;
				}
			}

			// Empty unless both dates are defined and at least one item supplied a row index.
			if (!(sd.IsDefined() && ed.IsDefined()) || RowsTop < 0 || RowsBottom < 0)
			{
				return Rectangle.Empty;
			}
			else
			{
				int left = GanttControl.Date2x(sd);
				int right = GanttControl.Date2x(ed);
				int Top = GanttControl.CurrentView.RowInfoByRowIndex(RowsTop).RowTop;
				int Bottom = GanttControl.CurrentView.RowInfoByRowIndex(RowsBottom).RowBottom;
				return new Rectangle(left, Top, right - left, Bottom - Top);
			}
		}
	}
}
