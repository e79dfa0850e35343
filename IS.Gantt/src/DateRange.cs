/*
 * Represents a span between two DateTime values, with the duration found by subtracting the start
 * from the end. Ordering compares the start dates first and uses the end dates only to break ties.
 * Equality and hashing use both fields. A default instance has both dates at DateTime.MinValue,
 * which is the state IsEmpty reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IS.Gantt
{
    [Serializable, TypeConverter(typeof(ExpandableObjectConverter))] 
    public struct DateRange :IDateRange, IComparer<IDateRange>,IComparable<DateRange>,IComparable<IDateRange>,IEquatable<DateRange>
    {
        DateTime m_StartDate;
        DateTime m_EndDate;

        /// <summary>
        /// Never assigned, so both dates stay at DateTime.MinValue and IsEmpty is true for it.
        /// </summary>
        public static readonly DateRange Empty;

        public DateTime StartDate 
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        public TimeSpan Duration
        {
            // No order is enforced, so an end before the start gives a negative span; 10:00 to
            // 12:30 gives 2:30.
            get { return m_EndDate - m_StartDate; }
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            get {
                // Only a range with both dates at MinValue counts as empty; setting just one date
                // makes it non-empty.
                if (m_StartDate == DateTime.MinValue)
                    return (m_EndDate == DateTime.MinValue);
                else
                    return false;
            }
        }

        public DateRange(DateTime dtStart, DateTime dtEnd)
        {
            m_StartDate = dtStart;
            m_EndDate = dtEnd;
        }

        public DateRange(IDateRange item)
        {
            m_StartDate = item.StartDate;
            m_EndDate = item.EndDate;
        }


        #region Comparer

        public int CompareTo(DateRange other)
        {

            // A tie on start falls back to end: 1 Jan–5 Jan against 1 Jan–3 Jan gives a positive
            // result, so the later end sorts after.
            int c =  m_StartDate.CompareTo(other.StartDate);
            if (c == 0)
                c = m_EndDate.CompareTo(other.EndDate);
            return c;
        }

        public int CompareTo(IDateRange other)
        {
            int c =  m_StartDate.CompareTo(other.StartDate);
            if (c == 0)
                c = m_EndDate.CompareTo(other.EndDate);
            return c;
        }

        /// <summary>
        /// Uses only the two arguments, never this instance's dates, so any DateRange value can act
        /// as the comparer.
        /// </summary>
        public int Compare(IDateRange r1, IDateRange r2)
        {
            int c =  r1.StartDate.CompareTo(r2.StartDate);
            if (c == 0)
                c = r1.EndDate.CompareTo(r2.EndDate);
            return c;
        }
        #endregion

        public static bool operator ==(DateRange dr1, DateRange dr2)
        {
            if (dr1.m_StartDate == dr2.m_StartDate)
                return (dr1.m_EndDate == dr2.m_EndDate);
            return false; ;
        }
        public static bool operator !=(DateRange dr1, DateRange dr2)
        {
            return !(dr1 == dr2);
        }

        public override bool Equals(object obj)
        {
            DateRange r1;
            
            // Other IDateRange implementations fail this check and are never equal, even with
            // matching dates.
            if (!(obj is DateRange))
                return false;

            r1 = (DateRange)obj;
  
            if (r1.m_StartDate == m_StartDate)
                return (r1.m_EndDate == m_EndDate);
            return false;
        }

        public bool Equals(DateRange other)
        {
            if (other.m_StartDate == m_StartDate)
                return (other.m_EndDate == m_EndDate);
            return false;
        }

        public override int GetHashCode()
        {
            // Equal ranges give equal hashes; a range and its reversed copy also share a hash.
            return m_StartDate.GetHashCode() ^ m_EndDate.GetHashCode();  
        }

        public override string ToString()
        {
            return StartDate.ToString() + " - "  + EndDate.ToString();
        }

    }
}
