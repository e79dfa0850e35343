using System.Drawing;
using IS.Foundation;
using IS.Gantt.CommandApi;

namespace IS.Gantt.PppClient.Dialogs.Notifications
{
    /// <summary>
    /// One row of the notification feed: the notification, the colour of its kind and the sizes
    /// the renderer measured (RowOffset is the bottom edge of the row in the list).
    /// </summary>
    public class NotificationContainerItem
    {
        public Notification Notification { get; private set; }

        /// <summary>The sender's display name as the feed shows it; presence updates change it.</summary>
        public string DisplayName { get; set; }

        public int RowOffset { get; set; }
        public int CaptionHeight { get; set; }
        public int BodyHeight { get; set; }

        /// <summary>Kinds without a colour of their own are silver.</summary>
        public Color BackColor { get; private set; }

        /// <summary>Black on light colours, white on dark ones.</summary>
        public Color ForeColor
        {
            get { return BackColor.GetBrightness() > 0.55f ? Color.Black : Color.White; }
        }

        public Color CaptionColor
        {
            get { return ForeColor; }
        }

        /// <summary>Rows with changed items lead to them when clicked.</summary>
        public bool HasItems
        {
            get { return !Notification.Items.IsNullOrEmpty(); }
        }

        public NotificationContainerItem(Notification notify, Color backColor)
        {
            Notification = notify;
            BackColor = backColor.IsEmpty ? Color.Silver : backColor;
            DisplayName = Address.AddressDisplayName(notify.From);
            if (string.IsNullOrEmpty(DisplayName))
                DisplayName = notify.LogIn;
        }
    }
}
