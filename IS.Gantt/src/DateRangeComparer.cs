/*
 * Two orderings for date ranges. The first sorts ascending by start, then by end. The second sorts
 * descending by end with ties broken by earlier start, so of two ranges ending together, the
 * earlier-starting one comes first.
 */
using System;

namespace IS.Gantt {
	using System.Collections.Generic;

	public class DateRangeComparer : IComparer<IDateRange> {
        public int Compare(IDateRange r1, IDateRange r2) {
            int ret = r1.StartDate.CompareTo(r2.StartDate);
            if (ret == 0)
                ret = r1.EndDate.CompareTo(r2.EndDate);

            return ret;
            }
        }

    // Sorts on end dates

    public class DateRangeComparerOnReverseEndDates : IComparer<IDateRange> {
        public int Compare(IDateRange r1, IDateRange r2) {
            int ret = r2.EndDate.CompareTo(r1.EndDate);
            if (ret == 0)
                ret = r1.StartDate.CompareTo(r2.StartDate);

            return ret;
            }
        }
	}
