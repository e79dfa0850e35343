/*
 * Wraps a gantt link target as an active link that exposes the target's date range, so the link
 * can be stored and ordered in date-range trees. Dates are read from the wrapped item on each
 * access, and setting them is not supported. Comparisons and ordering are passed to
 * IDateRangeExtensions.Compare.
 */
namespace IS.Gantt
{
    using System;
    using System.Collections.Generic;

    using IS.Foundation;

    /// <summary>
	/// The active link gantt abstract item.
	/// </summary>
    /// <typeparam name="T">An item that implements ActiveLinkTarget.</typeparam>
	public class ActiveGanttLink<T> : ActiveLink<T>, IDateRangeKey, IDateRange, IComparer<IDateRange>, IComparer<IDateRangeKey>, IComparable<IDateRange>, IComparable<IDateRangeKey> where T : IActiveGanttLinkTarget
    {
		#region Properties

	    /// <summary>
		/// Helper property to retrieve the gantt model context. 
        /// May be null.
		/// </summary>
		public IGanttModelContext GanttModelContext => ModelContext as IGanttModelContext;

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        public DateTime StartDate
	    {
            // Falls back to DateTime.MaxValue when the item is missing or has no date range; with
            // EndDate's MinValue fallback this gives EndDate < StartDate, which
            // ActiveLinkRangeTree.Add treats as not belonging in the tree.
            get 
            {
                var a = Item as IDateRange;
                if (a != null) return a.StartDate;
                return DateTime.MaxValue;
            }

            // Dates are owned by the wrapped item, so assigning them here throws
            // NotSupportedException.
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        public DateTime EndDate
	    {
            get
            {
                var a = Item as IDateRange;
                if (a != null) return a.EndDate;
                return DateTime.MinValue;
            }

            set
            {
                throw new NotSupportedException();
            }
        }
		#endregion

		#region Constructors

		public ActiveGanttLink()
		{
		}

	    public ActiveGanttLink(IModelContext context) : base(context)
		{
		}

		public ActiveGanttLink(IModelContext context, string key) : base(context, key)
		{
		}

        public ActiveGanttLink(IModelContext context, T item) : base(context, item)
        {
        }

        #endregion

	    #region Methods

        #region Clone

        /// <summary>
        /// The clone is bound to the target context and is given only the key, not the item
        /// reference.
        /// </summary>
        public override object Clone(IModelContext targetContext)
        {
            return new ActiveGanttLink<T>(targetContext, m_Key);
        }

        #endregion

        #endregion

        #region IComparer Members

        public int Compare(IDateRange x, IDateRange y)
        {
            return IDateRangeExtensions.Compare(x, y);
        }

        public int Compare(IDateRangeKey x, IDateRangeKey y)
        {
            return IDateRangeExtensions.Compare(x, y);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares this link's current dates against val, with this link as the left operand, so a
        /// negative result means this link orders first.
        /// </summary>
        public int CompareTo(IDateRange val)
        {
            return this.Compare(this, val);
        }

        public int CompareTo(IDateRangeKey val)
        {
            return this.Compare(this, val);
        }

        #endregion

        #region ToString
        public override string ToString()
        {
            var aiItem = Item as IActiveGanttLinkTarget;

            // The label uses the item's Text; without an item it shows the stored key instead.
            if (aiItem != null) return @"ActiveLink => " + (aiItem as GanttItem).Text;
            return @"ActiveLink => null, " + m_Key;
        }
        #endregion
    }
}
