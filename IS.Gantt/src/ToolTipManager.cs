/*
 * Wraps one WinForms ToolTip tied to a fixed owner window and shows or hides text at the given
 * coordinates. The tooltip is released through the standard dispose pattern.
 */
using System;
using System.Windows.Forms;

namespace IS.Gantt
{
    public class ToolTipManager : IToolTipManager, IDisposable
    {
        ToolTip m_Tooltip;
        IWin32Window m_Owner;

        public int DefaultInterval
        { get; private set; }

        public ToolTipManager(IWin32Window owner)
        {
            m_Owner = owner;
            m_Tooltip = new ToolTip();
            // Both delays are in milliseconds: 15000 is 15 seconds and 20000 is 20 seconds.
            m_Tooltip.AutoPopDelay = 15000;
            m_Tooltip.InitialDelay = 20000;
            // This value is only stored for callers to read and does not change the ToolTip.
            DefaultInterval = 750;
        }

        public void Show(string text, int x, int y)
        {
            m_Tooltip.Show(text, m_Owner, x, y);
        }

        public void Hide()
        {
            m_Tooltip.Hide(m_Owner);
        }

        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ToolTipManager()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false, so the ToolTip is disposed only by an explicit Dispose
            // call.
            if (!this.disposed & disposing)
            {
                if (m_Tooltip != null)
                {
                    m_Tooltip.Dispose();
                }
            }
            this.disposed = true;
        }
    }
}
