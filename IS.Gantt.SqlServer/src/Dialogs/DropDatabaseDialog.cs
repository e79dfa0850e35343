/*
 * The caller sets GanttDB to an open connection before showing the dialog. OK switches that
 * connection to master and drops the catalog. If the drop fails, it switches back and rethrows, so
 * the error is shown and the dialog stays open. Only after a successful drop is GanttDB
 * disconnected and the dialog closed with OK.
 */
namespace IS.Gantt.SqlServer.Dialogs
{
    using IS.Gantt.Dialogs.Controls;
    using IS.Gantt.SqlServer.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks whether to drop the database GanttDB is connected to and, on OK, drops it (from the
    /// server's master database, as a database in use cannot be dropped) and disconnects GanttDB.
    /// </summary>
    public class DropDatabaseDialog : Form
    {
        private GanttInfoControl ganttInfoControl1;
        private Label lblDatabase;
        private FlowLayoutPanel flpButtons;
        private Button cmdOK;
        private Button cmdCancel;

        public DropDatabaseDialog()
        {
            this.InitializeComponent();
            this.Text = Resources.SQLDropDatabaseQuestion;
            this.cmdOK.Text = Resources.SQLDropDatabaseQuestion;
            this.ganttInfoControl1.InfoType = GanttInfoControl.InfoTypes.Question;
            this.ganttInfoControl1.Text = Resources.SQLDropDatabaseInfo;
        }

        /// <summary>
        /// Must be set before the dialog loads, as OnLoad reads its server and catalog.
        /// </summary>
        public GanttSqlDB GanttDB { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            // For server SRV1 and catalog Plan the label reads SRV1\Plan.
            this.lblDatabase.Text = this.GanttDB.DBServer + "\\" + this.GanttDB.DBCatalog;
            base.OnLoad(e);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Closing brackets are doubled so the name cannot end the identifier early: a]b
            // becomes [a]]b].
            string quotedName = "[" + this.GanttDB.DBCatalog.Replace("]", "]]") + "]";
            try
            {
                Helpers.CursorWait();
                this.GanttDB.ExecuteUpdateSQL("USE master");
                try
                {
                    this.GanttDB.ExecuteUpdateSQL("DROP DATABASE " + quotedName);
                }
                catch (Exception)
                {
                    // Back to the database that is still there, so the connection stays usable.
                    this.GanttDB.ExecuteUpdateSQL("USE " + quotedName);
                    throw;
                }
                // Reached only when the drop succeeded; the connection's catalog no longer exists.
                this.GanttDB.Disconnect();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                // The cursor is reset before the message box so it is not shown with the wait
                // cursor.
                Helpers.CursorDefault();
                Helpers.ErrMsgBox(exception);
            }
            finally
            {
                Helpers.CursorDefault();
            }
        }

        /// <summary>
        /// The Fill label is added before the Top and Bottom controls so it takes only the space
        /// they leave; no AcceptButton is set, so Enter does not start the drop.
        /// </summary>
        private void InitializeComponent()
        {
            this.ganttInfoControl1 = new GanttInfoControl();
            this.lblDatabase = new Label();
            this.flpButtons = new FlowLayoutPanel();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.flpButtons.SuspendLayout();
            base.SuspendLayout();
            this.ganttInfoControl1.Dock = DockStyle.Top;
            this.ganttInfoControl1.Name = "ganttInfoControl1";
            this.lblDatabase.Dock = DockStyle.Fill;
            this.lblDatabase.Font = new Font(SystemFonts.IconTitleFont, FontStyle.Bold);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.TextAlign = ContentAlignment.MiddleCenter;
            DialogLayout.InitButtons(this.flpButtons, this.cmdOK, this.cmdCancel, new EventHandler(this.cmdOK_Click));
            // The OK button grows to its text (set in the constructor); Cancel comes first.
            this.cmdOK.AutoSize = true;
            this.cmdOK.MinimumSize = new Size(88, 26);
            this.cmdCancel.TabIndex = 0;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(400, 170);
            base.Controls.Add(this.lblDatabase);
            base.Controls.Add(this.ganttInfoControl1);
            base.Controls.Add(this.flpButtons);
            DialogLayout.InitDialog(this, "DropDatabaseDialog");
            this.flpButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
