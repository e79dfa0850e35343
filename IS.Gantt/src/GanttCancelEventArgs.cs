using System;

namespace IS.Gantt
{
    /// <summary>
    /// Event data that a handler can veto by setting Cancel; it starts false, so the action goes
    /// ahead unless a handler objects.
    /// </summary>
    public class GanttCancelEventArgs : EventArgs
    {
        #region Event Data
        protected bool m_Cancel;
        public bool Cancel
        {
            get => m_Cancel;
            set => m_Cancel = value;
        }
        #endregion
    }
}
