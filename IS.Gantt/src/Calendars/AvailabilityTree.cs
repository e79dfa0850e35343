/*
 * Keeps a date-range tree of Availability items with running counts of Hard-mode available and
 * unavailable items, changed only when the base tree accepts an add or delete;
 * AvailabilityCollection uses these counts to skip tree searches when they are zero.
 */
using System.Collections.Generic;
using IS.Gantt.Trees;

namespace IS.Gantt.Calendars
{
#pragma warning disable 1591
	public class AvailabilityTree : DateRangeKeyTree<Availability>
	{
		protected int m_AvailibleHardCount;
		protected int m_UnavailibleHardCount;

		public int AvailableHardCount { get { return m_AvailibleHardCount; } }
		public int UnavailableHardCount { get { return m_UnavailibleHardCount; } }

		public AvailabilityTree()
		{ }

		public AvailabilityTree(IEnumerable<Availability> elems, bool summarizeDurationDays = false)
			: base(elems, summarizeDurationDays)
		{ }

		public override bool Add( Availability value )
		{
			if( base.Add( value ) )
			{
				if( value != null && value.AvailabilityMode == CalendarAvailabilityModes.Hard )
				{
					if( value.IsAvailable )
						m_AvailibleHardCount++;
					else
						m_UnavailibleHardCount++;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Decrements by the item's current mode and IsAvailable, so the counters balance only if
		/// these are unchanged since the item was added.
		/// </summary>
		public override bool Delete( Availability value )
		{
			if( base.Delete( value ) )
			{
				if( value != null && value.AvailabilityMode == CalendarAvailabilityModes.Hard )
				{
					if( value.IsAvailable )
						m_AvailibleHardCount--;
					else
						m_UnavailibleHardCount--;
				}
				return true;
			}
			return false;
		}

		public override void Clear()
		{
			base.Clear();
			// Counters reset with the tree so they never outlive its contents.
			m_AvailibleHardCount = 0;
			m_UnavailibleHardCount = 0;
		}
	}
#pragma warning restore 1591
}
