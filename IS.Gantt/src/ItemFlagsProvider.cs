using System.Collections.Generic;
using System.Linq;
using IS.Foundation;
using IS.Gantt.Controller;

namespace IS.Gantt
{
    /// <summary>
    /// The user's flags on the items of a model, kept by item key (a split task keeps its flag on
    /// its split root). Every change is reported to the controller (OnFlagsChanged); while events
    /// are suspended the report waits for ResumeEvents.
    /// </summary>
    public class ItemFlagsProvider
    {
        #region Fields

        private readonly ModelClass m_Model;
        private readonly Dictionary<string, FlagItem> m_Flags = new Dictionary<string, FlagItem>();
        private int m_SuspendCount;
        private bool m_ChangedWhileSuspended;

        #endregion

        public ItemFlagsProvider(ModelClass model)
        {
            m_Model = model;
        }

        #region Properties

        /// <summary>
        /// The flags set, without the items whose flag is NoFlag.
        /// </summary>
        public IEnumerable<FlagItem> Flags
        {
            get
            {
                lock (m_Flags)
                    return m_Flags.Values.ToList();
            }
        }

        #endregion

        #region Methods

        public FlagItem GetFlag(GanttItem item)
        {
            return item == null ? FlagItem.Empty : GetFlag(FlagKey(item));
        }

        public FlagItem GetFlag(string key)
        {
            FlagItem flag;
            lock (m_Flags)
                return key != null && m_Flags.TryGetValue(key, out flag) ? flag : FlagItem.Empty;
        }

        public void SetFlag(GanttItem item, GanttFlagStates flag)
        {
            if (item != null)
                SetFlag(FlagKey(item), item.Text, flag);
        }

        /// <summary>
        /// Sets the flag of the item with that key; NoFlag removes it.
        /// </summary>
        public void SetFlag(string key, string text, GanttFlagStates flag)
        {
            if (key.IsNullOrEmpty())
                return;
            lock (m_Flags)
            {
                FlagItem old;
                bool had = m_Flags.TryGetValue(key, out old);
                if (flag == GanttFlagStates.NoFlag)
                {
                    if (!had)
                        return;
                    m_Flags.Remove(key);
                }
                else
                {
                    if (had && old.Flag == flag && old.Text == text)
                        return;
                    m_Flags[key] = new FlagItem(key, text, flag);
                }
            }
            RaiseFlagsChanged();
        }

        public void Clear()
        {
            lock (m_Flags)
                m_Flags.Clear();
        }

        public void SuspendEvents()
        {
            lock (m_Flags)
                m_SuspendCount++;
        }

        /// <summary>
        /// Ends one suspension; the outermost one reports the changes made meanwhile, or reports
        /// in any case when raiseAlways is set.
        /// </summary>
        public void ResumeEvents(bool raiseAlways)
        {
            bool raise;
            lock (m_Flags)
            {
                if (m_SuspendCount > 0)
                    m_SuspendCount--;
                raise = m_SuspendCount == 0 && (raiseAlways || m_ChangedWhileSuspended);
                if (m_SuspendCount == 0)
                    m_ChangedWhileSuspended = false;
            }
            if (raise)
                m_Model?.MainGanttController?.OnFlagsChanged();
        }

        private void RaiseFlagsChanged()
        {
            lock (m_Flags)
            {
                if (m_SuspendCount > 0)
                {
                    m_ChangedWhileSuspended = true;
                    return;
                }
            }
            m_Model?.MainGanttController?.OnFlagsChanged();
        }

        private static string FlagKey(GanttItem item)
        {
            var task = item as TaskItem;
            return task != null && !task.SplitRootItemKey.IsNullOrEmpty() ? task.SplitRootItemKey : item.Key;
        }

        #endregion
    }
}
