/*
 * Builds a fixed-layout error dialog in code. ErrorMessage reads and writes the read-only text
 * box. Send is the accept button and Close is the cancel button, which sets DialogResult.Cancel.
 * Clicking Send shows the wait cursor, URL-encodes the text and posts it through
 * modHTTPRequest.PostHtmlPage, then reports success or failure through Program's message boxes.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace IS.ErrorHandler
{
    /// <summary>
    /// Shows an unhandled error and lets the user send it as a report. The report goes as the form
    /// field "report" by HTTP POST to the address in the appSettings key "ErrorReportUrl" of the
    /// program's .config file (default: DefaultReportUrl).
    /// </summary>
    public class GlobalErrorHandlerForm : Form
    {
        #region Fields

        /// <summary>
        /// Used when the appSettings key is missing or empty; as a loopback address it only reaches
        /// a listener on the same machine.
        /// </summary>
        public const string DefaultReportUrl = "http://127.0.0.1:8390/";

        private Label lblInfo;
        private TextBox txtMessage;
        private Button cmdSend;
        private Button cmdClose;

        #endregion
        #region ctor

        public GlobalErrorHandlerForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            txtMessage = new TextBox();
            cmdSend = new Button();
            cmdClose = new Button();
            SuspendLayout();

            lblInfo.AutoSize = false;
            lblInfo.Location = new Point(12, 9);
            lblInfo.Size = new Size(560, 34);
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblInfo.Text = "An unexpected error has occurred. You can send the report below to help remove the cause.";

            txtMessage.Multiline = true;
            txtMessage.ReadOnly = true;
            txtMessage.ScrollBars = ScrollBars.Both;
            txtMessage.WordWrap = false;
            txtMessage.Location = new Point(12, 46);
            txtMessage.Size = new Size(560, 270);
            txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            cmdSend.Text = "&Send report";
            cmdSend.Location = new Point(362, 326);
            cmdSend.Size = new Size(100, 26);
            cmdSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdSend.Click += cmdSend_Click;

            cmdClose.Text = "&Close";
            cmdClose.Location = new Point(472, 326);
            cmdClose.Size = new Size(100, 26);
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.DialogResult = DialogResult.Cancel;

            AcceptButton = cmdSend;
            CancelButton = cmdClose;
            ClientSize = new Size(584, 361);
            Controls.AddRange(new Control[] { lblInfo, txtMessage, cmdSend, cmdClose });
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Global Error Handler";
            ResumeLayout(false);
        }

        #endregion
        #region Properties

        public string ErrorMessage
        {
            get { return txtMessage.Text; }
            set { txtMessage.Text = value; }
        }

        /// <summary>
        /// Where the report is posted: appSettings "ErrorReportUrl", else DefaultReportUrl.
        /// </summary>
        public static string ReportUrl
        {
            get
            {
                string url = ConfigurationManager.AppSettings["ErrorReportUrl"];
                // A missing key gives null and an empty value is treated the same, so both fall
                // back to DefaultReportUrl.
                return string.IsNullOrEmpty(url) ? DefaultReportUrl : url;
            }
        }

        #endregion
        #region Events

        private void cmdSend_Click(object sender, EventArgs e)
        {
            Program.CursorWait();
            try
            {
                // EscapeDataString encodes characters such as &, = and + so the whole text arrives
                // as the single value of the field.
                modHTTPRequest.PostHtmlPage(ReportUrl, "report=" + Uri.EscapeDataString(ErrorMessage));
                // The cursor is reset before the modal message box, so the box does not show the
                // wait cursor.
                Program.CursorDefault();
                // a report is sent once
                cmdSend.Enabled = false;
                Program.InfoMsgBox("The error report has been sent. Thank you.");
            }
            catch (Exception ex)
            {
                Program.CursorDefault();
                // ReportUrl is read again here, so the message names the address that was tried.
                Program.ErrMsgBox("The error report could not be sent to " + ReportUrl + ":\r\n" + ex.Message);
            }
        }

        #endregion
    }
}
