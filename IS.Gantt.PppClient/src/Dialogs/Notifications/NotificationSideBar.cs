using System.Windows.Forms;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;

namespace IS.Gantt.PppClient.Dialogs.Notifications
{
    /// <summary>
    /// Holds the notification feed (Panel) and leads a click on a row with changed items to those
    /// items in the chart of Controller; a click elsewhere clears the selection.
    /// </summary>
    public class NotificationSideBar : Control
    {
        private readonly Panel m_Frame;

        public NotificationContainerPanel Panel { get; private set; }

        public MainGanttControllerClass Controller { get; set; }

        public NotificationSideBar()
        {
            Panel = new NotificationContainerPanel { Dock = DockStyle.Fill };
            m_Frame = new Panel { Dock = DockStyle.Fill };
            m_Frame.Controls.Add(Panel);
            Controls.Add(m_Frame);
        }

        public void NotifySelection(NotificationDataItem[] items)
        {
            if (Controller != null)
                Controller.SelectAndShowKeys(items);
        }

        public void NotifySelectNone()
        {
            if (Controller != null)
                Controller.SelectNone();
        }
    }
}
