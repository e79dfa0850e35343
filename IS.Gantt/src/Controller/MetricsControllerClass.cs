/*
 * Tracks the date range and the highest row index and flags each change, so UpdateMetrics can
 * raise one parent notification per changed metric.
 */
using System;

namespace IS.Gantt.Controller
{
	public class MetricsControllerClass : GanttSubControllerClass
	{
		private DateTime m_MinDate = DateTime.MaxValue;
		public DateTime MinDate
		{
			get { return m_MinDate; }
			internal set
			{
				if (m_MinDate != value)
				{
					m_MinDate = value;
					m_MinMaxChanged = true;
				}
			}
		}

		internal DateTime m_MaxDate = DateTime.MinValue;
		public DateTime MaxDate
		{
			get { return m_MaxDate; }
			internal set
			{
				if (m_MaxDate != value)
				{
					m_MaxDate = value;
					m_MinMaxChanged = true;
				}
			}
		}

		private int m_MaxRowIndex = -1;
		public int MaxRowIndex
		{
			get { return m_MaxRowIndex; }
			internal set
			{
				if (m_MaxRowIndex != value)
				{
					m_MaxRowIndex = value;
					m_MaxRowindexChanged = true;
				}
			}
		}

		public void UpdateMetrics()
		{
			// Each flag is cleared before its notification is sent, so a setter call made during
			// the notification sets it again for the next UpdateMetrics.
			if (m_MaxRowindexChanged)
			{
				m_MaxRowindexChanged = false;
				GanttParentController.OnMaxRowIndexChanged();
			}

			if (m_MinMaxChanged)
			{
				m_MinMaxChanged = false;
				GanttParentController.OnMinMaxDateChanged();
			}
		}

		private bool m_MinMaxChanged;
		private bool m_MaxRowindexChanged;

		/// <summary>
		/// Resets to the sentinel values (MinDate at MaxValue, MaxDate at MinValue, row index -1)
		/// through the fields, so no change flags are set and nothing is notified.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			m_MinDate = DateTime.MaxValue;
			m_MaxDate = DateTime.MinValue;
			m_MaxRowIndex = -1;
		}
	}
}
