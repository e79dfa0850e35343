using System;

namespace IS.Gantt {
	using System.Collections.Generic;
	using System.Linq;
	using IS.Foundation;

	public class DateRangeList : LinkedList<DateRange> {
		/// <summary>
		/// Expects ranges ordered by start; only adjacent ranges that touch are merged.
		/// </summary>
		public static DateRangeList FromSortedSource( IEnumerable<IDateRange> source ) {
			DateRangeList sel = new DateRangeList();
			sel.AddOrUpdateLast( source );
			return sel;
			}

		public static DateRangeList FromUnSortedSource( IEnumerable<IDateRange> source ) {
			DateRangeList sel = new DateRangeList();

			// Sorting first lets touching ranges from anywhere in the source end up next to each
			// other and merge.
			sel.AddOrUpdateLast( source.OrderBy( d => d, new DateRangeComparer() ) );
			return sel;
			}

		public static DateRangeList FromSortedSource( IEnumerable<DateRange> source ) {
			return FromSortedSource( source.Cast<IDateRange>() );
			}


		public static DateRangeList FromUnSortedSource( IEnumerable<DateRange> source ) {
			return FromUnSortedSource( source.Cast<IDateRange>() );
			}

		public void AddOrUpdateLast( IEnumerable<IDateRange> source ) {
			source.ForEach( ( IDateRange d ) => {
				this.AddOrUpdateLast( d );
				} );
			}

		/// <summary>
		/// Add this Range to the top of the list, but, if the last one
		/// segues to the affected one, then just extend the last one
		/// that much further.
		/// </summary>
		/// <param name="item"></param>
		public void AddOrUpdateLast( IDateRange item ) {
			// Merges only an exact touch, e.g. 8:00–9:00 then 9:00–10:00 becomes 8:00–10:00;
			// overlaps or gaps are added as separate ranges.
			if(this.Count > 0 && Last.Value.EndDate == item.StartDate) {
				var last = Last.Value;
				this.RemoveLast(); ;
				this.AddLast( new DateRange( last.StartDate, item.EndDate ) );
				return;
				}
			
			if(item is DateRange) {
				AddLast( (DateRange)item );
				}
			else {
				AddLast( new DateRange( item.StartDate, item.EndDate ) );
				}
			}
		}
	}
