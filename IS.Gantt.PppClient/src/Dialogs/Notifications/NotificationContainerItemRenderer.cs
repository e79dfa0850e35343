/*
 * Draws and measures the entries of a notification list. Each entry gets an icon and a back color
 * looked up by the notification's name, a bold caption, a word-wrapped body, and a footer line.
 * The footer holds a status mark, the display name, optional "pm" and "sa" badges and a
 * clock-marked local time. MeasureItem stores the caption and body heights on the item, and
 * RenderItem reads them back to lay out its rectangles, so an item must be measured before it is
 * rendered. RenderItem does no fill of its own, so RenderBackground has to paint the fill and
 * footer band first. The bold and underline fonts are rebuilt from the normal font whenever Font
 * is set, and they and the image list are released in CleanupManagedResources.
 */
using IS.Foundation;
using IS.Gantt.PppClient.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IS.Gantt.PppClient.Dialogs.Notifications
{
    public class NotificationContainerItemRenderer : DisposableObject
    {
        /// <summary>
        /// The caption (bold) and underline fonts are built from m_NormalFont in the Font setter
        /// and owned here. m_NormalFont itself is the font handed in from outside and is never
        /// disposed by this class.
        /// </summary>
        private Font m_CaptionFont;
        private Font m_NormalFont;
        private Font m_UnderlineFont;

        /// <summary>
        /// Minimum pixel width kept free for the display name in the footer. The timestamp is
        /// pushed right and badges are skipped to preserve it. The Font setter replaces the 60 with
        /// a measured value, so 60 only holds while no font is set.
        /// </summary>
        private int m_MinimumNameLength = 60;

        /// <summary>
        /// Captions and bodies wrap on words, and the body is also centered vertically in its
        /// rectangle. Name and time stay on one line, and the name is cut with an ellipsis.
        /// MeasureItem uses the same flags so measured heights match drawn text.
        /// </summary>
        private TextFormatFlags SFCaption = TextFormatFlags.WordBreak;
        private TextFormatFlags SFBody = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
        private TextFormatFlags SFName = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
        private TextFormatFlags SFDate = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;

        /// <summary>
        /// Both tables are keyed by notification name and by composite keys such as
        /// "Status:Online", and are filled once in the constructor.
        /// </summary>
        private Dictionary<string, Color> DictBackColors;
        private FastGanttImageList Images;

        public Padding Padding { get; set; }
        /// <summary>
        /// RenderItem compares these with the notification's project key and lowercased login to
        /// decide on the "pm" badge, so ProjectManager must already be lowercase to ever match.
        /// </summary>
        public string ProjectKey { get; set; }
        public string ProjectManager { get; set; }

        /// <summary>
        /// Assigning the same instance does nothing. A different font causes the old derived fonts
        /// to be disposed. If the new font is non-null, bold and underline fonts of the same family
        /// and size are built, and padding and minimum name width are recomputed from it.
        /// </summary>
        public System.Drawing.Font Font
        {
            get
            {
                return m_NormalFont;
            }
            set
            {
                if(m_NormalFont != value)
                {
                    m_NormalFont = value;
                    if(m_CaptionFont != null)
                    {
                        m_CaptionFont.Dispose();
                    }
                    if(m_UnderlineFont != null)
                    {
                        m_UnderlineFont.Dispose();
                    }
                    if(m_NormalFont != null)
                    {
                        m_CaptionFont = new Font(m_NormalFont.FontFamily, m_NormalFont.Size, FontStyle.Bold);
                        m_UnderlineFont = new Font(m_NormalFont.FontFamily, m_NormalFont.Size, FontStyle.Underline);

                        // Uniform padding of half the line height, using integer division: a 15 px
                        // font height gives 7 px on every side.
                        Padding = new Padding(m_NormalFont.Height / 2);
                        // The seven-letter sample plus left and right padding sets the name's
                        // floor. For example, a 50 px sample with 7 px padding gives 64.
                        m_MinimumNameLength = TextRenderer.MeasureText("abcdefg", m_NormalFont).Width + Padding.Left + Padding.Right;
                    }
                }
            }
        }
        /// <summary>
        /// Padding is set before Font so it has a value even when font is null. The Font setter
        /// overwrites it for a real font. Both lookup tables are built before the renderer can be
        /// used.
        /// </summary>
        public NotificationContainerItemRenderer(System.Drawing.Font font) : base()
        {
            Padding = new Padding(8);
            Font = font;
            Images = new FastGanttImageList(true);
            InitializeImages();
            DictBackColors = new Dictionary<string, Color>();
            InitializeBackColors();
        }
        /// <summary>
        /// Returns Size.Empty for a null, empty or unregistered name, so callers can treat a zero
        /// size as "no icon".
        /// </summary>
        public Size ImageSize(string name)
        {
            Image image;
            if (!string.IsNullOrEmpty(name) && Images.TryGetValue(name, out image))
            {
                return image.Size;
            }
            return Size.Empty;
        }
        /// <summary>
        /// Color.Empty comes back for a null, empty or unknown name, in the same way as ImageSize.
        /// </summary>
        public Color BackColorByName(string name)
        {
            Color color;
            if (!string.IsNullOrEmpty(name) && DictBackColors.TryGetValue(name, out color))
            {
                return color;
            }
            return Color.Empty;
        }
        /// <summary>
        /// Several names share one resource; for example, group and calendar add and delete reuse
        /// the task images. RenderItem builds the ":" keys from strings ("IsManager:", "IsAdmin:",
        /// "Status:" plus the status text, and "Status:Clock" plus Black or White), so these
        /// spellings must match exactly.
        /// </summary>
        private void InitializeImages()
        {
            Images.AddImage("UserLoggedIn", Resources.UserLoggedInImage);
            Images.AddImage("UserLoggedOut", Resources.UserLoggedOutImageWhite);
            Images.AddImage("UserJoinedProject", Resources.UserJoinedProjectImage);
            Images.AddImage("ManagerJoinedProject", Resources.ManagerJoinedProjectImage);
            Images.AddImage("ProjectCreated", Resources.ProjectCreatedImage);
            Images.AddImage("ProjectModified", Resources.ProjectModifiedImage);
            Images.AddImage("ProjectDeleted", Resources.ProjectDeletedImage);
            Images.AddImage("ServerBackupCompleted", Resources.ServerBackupCompletedImage);
            Images.AddImage("TaskProgressChanged", Resources.TaskProgressChangedImage);
            Images.AddImage("TaskStatusChanged", Resources.TaskStatusChangedImage);
            Images.AddImage("MilestoneAccomplished", Resources.MilestoneAccomplishedImage);
            Images.AddImage("ProjectStatusChanged", Resources.ProjectStatusChangedImage);
            Images.AddImage("TaskAdded", Resources.TaskAddedImage);
            Images.AddImage("TaskModified", Resources.TaskModifiedImage);
            Images.AddImage("TaskDeleted", Resources.TaskDeletedImage);
            Images.AddImage("TaskMoved", Resources.TaskMovedImage);
            Images.AddImage("TaskResized", Resources.TaskResizedImage);
            Images.AddImage("GroupAdded", Resources.TaskAddedImage);
            Images.AddImage("GroupDeleted", Resources.TaskDeletedImage);
            Images.AddImage("CalendarAdded", Resources.TaskAddedImage);
            Images.AddImage("CalendarDeleted", Resources.TaskDeletedImage);
            Images.AddImage("CalendarModified", Resources.TaskModifiedImage);
            Images.AddImage("ResourceAdded", Resources.ResourceAddedImage);
            Images.AddImage("ResourceModified", Resources.ResourceModifiedImage);
            Images.AddImage("ResourceDeleted", Resources.ResourceDeletedImage);
            Images.AddImage("ResourceCalendarChanged", Resources.ResourceCalendarChangedImage);
            Images.AddImage("ProjectBaselineCreated", Resources.Baseline);
            Images.AddImage("ProjectBaselineDeleted", Resources.Baseline);
            Images.AddImage("ClusterUpdate", Resources.ClusterUpdateImage);
            Images.AddImage("ProgressDegraded", Resources.ProgressDegradedImage);
            Images.AddImage("StatusDegraded", Resources.StatusDegradedImage);
            Images.AddImage("ChatMessage", Resources.ChatMessageImage);
            Images.AddImage("Information", Resources.InformationImage);
            Images.AddImage("Warning", Resources.WarningImage);
            Images.AddImage("Error", Resources.ErrorImage);
            Images.AddImage("Debug", Resources.Debug);
            Images.AddImage("Verbose", Resources.Verbose);

            Images.AddImage("LogMessageNotification:Information", Resources.InformationImage);
            Images.AddImage("LogMessageNotification:Warning", Resources.WarningImage);
            Images.AddImage("LogMessageNotification:Error", Resources.ErrorImage);
            Images.AddImage("LogMessageNotification:Debug", Resources.Debug);
            Images.AddImage("LogMessageNotification:Verbose", Resources.Verbose);
            // The Black and White variants are chosen in RenderItem from the brightness of the
            // item's text color.
            Images.AddImage("IsManager:White", Resources.crown_white_14);
            Images.AddImage("IsManager:Black", Resources.crown_black_14);
            Images.AddImage("IsAdmin:Black", Resources.wrench_black_16);
            Images.AddImage("IsAdmin:White", Resources.wrench_white_16);
            Images.AddImage("Status:Online", Resources.check_green);
            Images.AddImage("Status:Offline", Resources.check_black);
            Images.AddImage("Status:Away", Resources.check_yellow);
            Images.AddImage("Status:Busy", Resources.check_red);
            Images.AddImage("Status:System", Resources.check_purple);
            Images.AddImage("Status:ClockWhite", Resources.clock_white_14);
            Images.AddImage("Status:ClockBlack", Resources.clock_black_14);
        }
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each name may appear only once here, or the
        /// constructor fails.
        /// </summary>
        private void InitializeBackColors()
        {
            DictBackColors.Add("UserLoggedIn", MetroColors.Yellow);
            DictBackColors.Add("UserLoggedOut", MetroColors.Silver);
            DictBackColors.Add("UserJoinedProject", MetroColors.Lime);
            DictBackColors.Add("ManagerJoinedProject", MetroColors.Lime);
            DictBackColors.Add("ProjectCreated", Color.FromArgb(38, 78, 134));
            DictBackColors.Add("ProjectModified", MetroColors.Blue);
            DictBackColors.Add("ProjectDeleted", MetroColors.Red);
            DictBackColors.Add("ServerBackupCompleted", MetroColors.Silver);
            DictBackColors.Add("TaskProgressChanged", MetroColors.Yellow);
            DictBackColors.Add("TaskStatusChanged", MetroColors.Yellow);
            DictBackColors.Add("MilestoneAccomplished", MetroColors.Yellow);
            DictBackColors.Add("ProjectStatusChanged", MetroColors.Yellow);
            DictBackColors.Add("TaskAdded", MetroColors.Green);
            DictBackColors.Add("TaskDeleted", MetroColors.Red);
            DictBackColors.Add("TaskModified", MetroColors.Blue);
            DictBackColors.Add("TaskMoved", MetroColors.Blue);
            DictBackColors.Add("TaskResized", MetroColors.Blue);
            DictBackColors.Add("ResourceAdded", MetroColors.Green);
            DictBackColors.Add("ResourceDeleted", MetroColors.Red);
            DictBackColors.Add("ResourceModified", MetroColors.Blue);
            DictBackColors.Add("ResourceCalendarChanged", MetroColors.Blue);
            DictBackColors.Add("GroupAdded", MetroColors.Green);
            DictBackColors.Add("GroupDeleted", MetroColors.Red);
            DictBackColors.Add("CalendarAdded", MetroColors.Green);
            DictBackColors.Add("CalendarDeleted", MetroColors.Red);
            DictBackColors.Add("CalendarModified", MetroColors.Blue);
            DictBackColors.Add("ProjectBaselineCreated", MetroColors.Green);
            DictBackColors.Add("ProjectBaselineDeleted", MetroColors.Red);
            DictBackColors.Add("ClusterUpdate", Color.FromArgb(38, 78, 134));
            DictBackColors.Add("ProgressDegraded", MetroColors.Teal);
            DictBackColors.Add("StatusDegraded", Color.FromArgb(103, 3, 5));
            DictBackColors.Add("ChatMessage", MetroColors.White);
            DictBackColors.Add("Information", MetroColors.Lime);
            DictBackColors.Add("Warning", MetroColors.Orange);
            DictBackColors.Add("Error", MetroColors.Magenta);
            DictBackColors.Add("Debug", MetroColors.Purple);
            DictBackColors.Add("Verbose", MetroColors.Silver);

            // Each log level's base color is passed through Lerp with white at 0.68. The bare
            // "LogMessageNotification" key is a separate entry from the level-suffixed ones.
            DictBackColors.Add("LogMessageNotification:Information", MetroColors.Blue.Lerp(Color.White, 0.68));
            DictBackColors.Add("LogMessageNotification:Warning", MetroColors.Orange.Lerp(Color.White, 0.68));
            DictBackColors.Add("LogMessageNotification:Error", MetroColors.Red.Lerp(Color.White, 0.68));
            DictBackColors.Add("LogMessageNotification:Debug", MetroColors.Lime.Lerp(Color.White, 0.68));
            DictBackColors.Add("LogMessageNotification:Verbose", MetroColors.Silver.Lerp(Color.White, 0.68));
            DictBackColors.Add("LogMessageNotification", MetroColors.Yellow);
        }
        /// <summary>
        /// Paints a hatched frame `width` pixels wide just outside R. Clipping to the inflated
        /// rectangle and then excluding R leaves only the ring, so filling the whole outer
        /// rectangle touches only the frame. The earlier clip bounds are restored afterwards. For
        /// example, R of 100x40 with width 3 gives an outer box of 106x46.
        /// </summary>
        private void DrawSelectionBorder(Graphics gfx, Rectangle R, int width = 3)
        {
            using (HatchBrush border = new HatchBrush(HatchStyle.ForwardDiagonal, Color.Black, Color.FromArgb(200, Color.White)))
            {
                Rectangle outer = new Rectangle(R.Location, R.Size);
                outer.Inflate(width, width);

                RectangleF old = gfx.ClipBounds;

                gfx.SetClip(outer, CombineMode.Intersect);
                gfx.SetClip(R, CombineMode.Exclude);
                gfx.FillRectangle(border, outer);
                gfx.SetClip(old, CombineMode.Replace);
            }
        }
        /// <summary>
        /// The hovered item gets a more opaque fill (alpha 230 instead of 168) and a stronger
        /// LightYellow mix in the gradient. A null item draws nothing.
        /// </summary>
        public void RenderBackground(NotificationContainerItem item, Graphics ctx, Rectangle bounds, int scrollWidth, NotificationContainerItem hoverItem, NotificationContainerItem hoverselectedItem)
        {
            if (item == null)
            {
                return;
            }
            double mix = 0.25;

            //draw background
            if (item == hoverItem)
            {
                mix = 0.4;
                using (Brush brush = new SolidBrush(Color.FromArgb(230, item.BackColor)))
                {
                    ctx.FillRectangle(brush, bounds);
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(168, item.BackColor)))
                {
                    ctx.FillRectangle(brush, bounds);
                }
            }

            // The footer band height is Padding.Bottom plus one line plus a sixth of a line. With
            // a 15 px line and 7 px padding: 7 + 15 + 2 = 24 px.
            int lineHeight = m_NormalFont.Height;
            int lineGap = lineHeight / 6;
            int bottomBandHeight = Padding.Bottom + lineHeight + lineGap;

            // A half-transparent color shared by the footer band and the gradient's end, so the
            // two areas meet in the same tone.
            Color borderColor = Color.FromArgb(128, item.BackColor.Lerp(Color.MidnightBlue, 0.25));

            using (Brush bottomBandBrush = new SolidBrush(borderColor))
            {
                ctx.FillRectangle(bottomBandBrush, bounds.Left, bounds.Bottom - bottomBandHeight, bounds.Width, bottomBandHeight);
            }

            // Only the area above the band gets the diagonal gradient, so the band keeps its flat
            // color.
            Rectangle bgRect = new Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height - bottomBandHeight);
            using (Brush backBrush = new LinearGradientBrush(bgRect, Color.FromArgb(128, item.BackColor.Lerp(Color.LightYellow, mix)), borderColor, LinearGradientMode.ForwardDiagonal))
            {
                ctx.FillRectangle(backBrush, bgRect);
            }
        }
        /// <summary>
        /// Lays out icon, caption, body and footer using the CaptionHeight and BodyHeight that
        /// MeasureItem stored on the item. m_NormalFont must be set, since its height is read
        /// before anything else.
        /// </summary>
        public void RenderItem(NotificationContainerItem item, Graphics ctx, Rectangle bounds, int scrollWidth, NotificationContainerItem hoverItem, NotificationContainerItem hoverselectedItem)
        {
            if (item == null)
            {
                return;
            }
            int lineHeight = m_NormalFont.Height;
            int lineGap = lineHeight / 6;

            // Affects only scaled images. Icons here are drawn at their own size.
            ctx.InterpolationMode = InterpolationMode.HighQualityBicubic;

            //draw item image
            Size imageSize = Size.Empty;
            Image image;
            // The icon goes in the top-left corner inside the padding. With no icon registered,
            // imageSize stays empty and the text column starts further left.
            if (Images.TryGetValue(item.Notification.Name, out image))
            {
                imageSize = image.Size;
                ctx.DrawImage(image, new Rectangle(bounds.Left + Padding.Left, bounds.Top + Padding.Top, image.Size.Width, image.Size.Height));
            }
            // The text column starts after the icon, both paddings and a quarter line. With 7 px
            // padding, a 32 px icon and a 15 px line: 7+32+7+3 = 49, and width = bounds.Width − 49
            // − 7 − scrollWidth.
            int deltaLeft = Padding.Left + imageSize.Width + Padding.Right + lineHeight / 4;
            int width = bounds.Width - deltaLeft - Padding.Right - scrollWidth;

            int textTop = bounds.Top + Padding.Top;

            Rectangle captionRect;
            Rectangle bodyRect;

            //draw caption text
            if (item.CaptionHeight > 0)
            {
                captionRect = new Rectangle(bounds.Left + deltaLeft, textTop, width, item.CaptionHeight);
                TextRenderer.DrawText(ctx, item.Notification.Caption, m_CaptionFont, captionRect, item.CaptionColor, SFCaption);
                bodyRect = new Rectangle(bounds.Left + deltaLeft, captionRect.Bottom + lineHeight / 2, width, item.BodyHeight);
            }
            else
            {
                bodyRect = new Rectangle(bounds.Left + deltaLeft, textTop, width, Math.Max(item.BodyHeight, imageSize.Height));
            }

            //draw body text
            if (item.BodyHeight > 0)
            {
                // The underline font is used only when the hovered item HasItems.
                if (item == hoverItem && item.HasItems)
                {
                    TextRenderer.DrawText(ctx, item.Notification.Body, m_UnderlineFont, bodyRect, item.ForeColor, SFBody);
                }
                else
                {
                    TextRenderer.DrawText(ctx, item.Notification.Body, m_NormalFont, bodyRect, item.ForeColor, SFBody);
                }
                textTop = bodyRect.Bottom + lineHeight / 2;
            }

            //draw timestamp
            textTop = bounds.Bottom - Padding.Bottom - lineHeight + 2;

            int stampArea_LeftEdge = bounds.Left + Padding.Left;
            int stampArea_RightEdge = bounds.Right - Padding.Right - scrollWidth;
            Rectangle stampArea = new Rectangle(stampArea_LeftEdge, textTop, stampArea_RightEdge - bounds.Left, lineHeight);

            // Averages ForeColor's R, G and B. At 128 or below the black icons are used, otherwise
            // the white ones. For example, (30,30,30) averages to 30 and picks "Black".
            string clockColorSpec = ((item.ForeColor.R + item.ForeColor.G + item.ForeColor.B) / 3) <= 128 ? "Black" : "White";

            // Local time in the current culture's long time pattern ("T").
            string timestamp = item.Notification.Timestamp.ToLocalTime().ToString("T");
            int stampWidth = TextRenderer.MeasureText(ctx, timestamp, m_NormalFont, stampArea.Size, SFDate).Width;
            // The stamp is right-aligned at the footer's right edge but never starts before the
            // left edge plus m_MinimumNameLength. For example, a right edge of 300, a 60 px stamp,
            // a left edge of 7 and a minimum of 64 put it at max(240, 71) = 240.
            Rectangle stampRect = new Rectangle(Math.Max(stampArea_RightEdge - stampWidth, stampArea_LeftEdge + m_MinimumNameLength), textTop, stampWidth, stampArea.Height);
            TextRenderer.DrawText(ctx, timestamp, m_NormalFont, stampRect, item.ForeColor, SFDate);

            Size clockImageSize = Size.Empty;
            Image clockImage;
            // The clock is drawn to the left of the time, vertically centered one pixel higher.
            // stampWidth grows by its width so the badges fall further left. stampRect now holds
            // the clock's box, so the name later ends at the clock.
            if (Images.TryGetValue("Status:Clock" + clockColorSpec, out clockImage))
            {
                clockImageSize = clockImage.Size;
                stampWidth += clockImageSize.Width + 1;
                stampRect = new Rectangle(stampRect.Left - clockImageSize.Width + 1, (stampRect.Top - 1) + stampRect.Height / 2 - clockImageSize.Height / 2, clockImageSize.Width, clockImageSize.Height);
                ctx.DrawImage(clockImage, stampRect);
            }

            // Stay zero when a badge is not drawn, so the name rectangle's width math still holds.
            int pmWidth = 0;
            int adminWidth = 0;

            // draw Project Manager image
            if (stampArea.Width - stampWidth > m_MinimumNameLength
              && item.Notification.UserProjectKey == ProjectKey
              && item.Notification.LogIn.ToLowerInvariant() == ProjectManager)
            {
                string pm = "pm";
                pmWidth = TextRenderer.MeasureText(ctx, pm, m_NormalFont, stampArea.Size, SFDate).Width;

                // The text sits right against the stamp and clock. The crown icon goes to its
                // left, overlapping by 2 px, and pmWidth grows to cover both.
                Rectangle pmRect = new Rectangle(stampArea_RightEdge - stampWidth - pmWidth, textTop, pmWidth, stampArea.Height);

                TextRenderer.DrawText(ctx, pm, m_NormalFont, pmRect, item.ForeColor, SFDate);

                Size pmImageSize = Size.Empty;
                Image pmImage;
                if (Images.TryGetValue("IsManager:" + clockColorSpec, out pmImage))
                {
                    pmImageSize = pmImage.Size;
                    pmWidth += pmImageSize.Width - 2;
                    ctx.DrawImage(pmImage, new Rectangle((pmRect.Left - pmImageSize.Width) + 2, (pmRect.Top - 1) + pmRect.Height / 2 - pmImageSize.Height / 2, pmImageSize.Width, pmImageSize.Height));
                }
            }

            // draw Admin image
            if (stampArea.Width - stampWidth - pmWidth > m_MinimumNameLength
              && item.Notification.IsAdmin)
            {
                string sa = "sa";
                adminWidth = TextRenderer.MeasureText(ctx, sa, m_NormalFont, stampArea.Size, SFDate).Width;

                Rectangle adminRect = new Rectangle(stampArea_RightEdge - stampWidth - pmWidth - adminWidth, textTop, adminWidth, stampArea.Height);

                TextRenderer.DrawText(ctx, sa, m_NormalFont, adminRect, item.ForeColor, SFDate);

                Size adminImageSize = Size.Empty;
                Image adminImage;
                if (Images.TryGetValue("IsAdmin:" + clockColorSpec, out adminImage))
                {
                    adminImageSize = adminImage.Size;
                    adminWidth += adminImageSize.Width - 2;
                    ctx.DrawImage(adminImage, new Rectangle((adminRect.Left - adminImageSize.Width) + 2, (adminRect.Top - 1) + adminRect.Height / 2 - adminImageSize.Height / 2, adminImageSize.Width, adminImageSize.Height));
                }
            }

            //draw user status image
            Size sizeIndicator = Size.Empty;
            Image indicator;
            // The key comes from UserStatus.ToString(), for example "Status:Online". A status
            // without a registered image draws nothing and takes no width.
            if (Images.TryGetValue("Status:" + item.Notification.UserStatus.ToString(), out indicator))
            {
                sizeIndicator = indicator.Size;
                ctx.DrawImage(indicator, new Rectangle(stampArea_LeftEdge, stampArea.Top + (stampArea.Height / 2) - sizeIndicator.Height / 2, sizeIndicator.Width, sizeIndicator.Height));
            }

            //draw item.DisplayName
            Rectangle nameRect = new Rectangle(stampArea_LeftEdge + sizeIndicator.Width + lineGap, textTop, (stampRect.Left - pmWidth - adminWidth) - (stampArea_LeftEdge + sizeIndicator.Width + lineGap), lineHeight);
            TextRenderer.DrawText(ctx, item.DisplayName, m_NormalFont, nameRect, item.ForeColor, SFName);

            // The selection frame wraps the whole item bounds, 3 px outside by default.
            if (hoverselectedItem == item)
            {
                DrawSelectionBorder(ctx, bounds);
            }
        }
        /// <summary>
        /// Returns Size.Empty for a null item, no font or a width below 1. Otherwise it writes
        /// CaptionHeight and BodyHeight onto the item as a side effect, and returns the given width
        /// with the computed height.
        /// </summary>
        public Size MeasureItem(NotificationContainerItem item, Graphics ctx, int width, int scrollWidth)
        {
            if (item == null || m_NormalFont == null || width < 1)
            {
                return Size.Empty;
            }

            //get image
            Size imageSize = Size.Empty;
            Image image;
            if (Images.TryGetValue(item.Notification.Name, out image))
            {
                imageSize = image.Size;
            }

            int iHeight = m_NormalFont.Height;

            //subtract the actual area needed for the image, which is: Padding.Left + Padding.Right + Height div 4 + image.width
            Size textSize = new Size(width - Padding.Left - Padding.Right - iHeight / 4 - Padding.Right - imageSize.Width - scrollWidth, 0);
            int deltaCaption = 0;

            //build caption
            if (string.IsNullOrEmpty(item.Notification.Caption))
            {
                item.CaptionHeight = 0;
            }
            else
            {
                // Each measured block gets one extra pixel. The half-line gap between caption and
                // body is counted only when a caption exists, matching RenderItem's layout.
                item.CaptionHeight = (int)(TextRenderer.MeasureText(ctx, item.Notification.Caption, m_CaptionFont, textSize, SFCaption).Height + 1);
                deltaCaption = iHeight / 2;
            }

            //build body
            if (string.IsNullOrEmpty(item.Notification.Body))
            {
                item.BodyHeight = 0;
            }
            else
            {
                item.BodyHeight = (int)(TextRenderer.MeasureText(ctx, item.Notification.Body, m_NormalFont, textSize, SFBody).Height + 1);
            }

            // Two extra line heights are added on top of the taller of the text and the icon. With
            // a 15 px line, caption 16, body 31, a 32 px icon and 7 px padding: 30 + 7 + max(47,
            // 32) = 84, plus 14 gives 98.
            int contentHeight = iHeight * 2 + deltaCaption + Math.Max(item.CaptionHeight + item.BodyHeight, imageSize.Height);

            return new Size(width, contentHeight + Padding.Top + Padding.Bottom);
        }
        /// <summary>
        /// Disposes the two derived fonts but not the caller's normal font. The image list's
        /// ShouldDisposeImages flag is set before the list is disposed.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            if (m_UnderlineFont != null)
            {
                m_UnderlineFont.Dispose();
            }
            if (m_CaptionFont != null)
            {
                m_CaptionFont.Dispose();
            }
            if (Images != null)
            {
                Images.ShouldDisposeImages = true;
                Images.Dispose();
            }
            base.CleanupManagedResources();
        }
    }
}
