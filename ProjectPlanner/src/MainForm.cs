using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.CommandApi;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs.Controls;
using IS.Gantt.Extensions;
using IS.Gantt.PppClient;
using IS.Gantt.PppClient.Dialogs.Notifications;
using ProjectPlanner.ProjectProvider;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// The main window: menu, toolbar, the seven tabs, the status bar and the collaboration feed.
    /// The constructor does the whole start-up, so the splash stays up until it returns. The
    /// commands of the menu and toolbar are in MainForm.Commands.cs.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Fields

        private PppMenuStrip m_MenuStrip;
        private PppToolStrip m_ToolStrip;
        private GanttStatusStrip m_StatusStrip;
        private NotificationSideBar m_NotificationBar;
        private Observable<MainControllerMessage>.Observer m_ControllerObserver;

        #endregion

        #region Properties

        public PppMainTab tabMain { get; private set; }

        public GanttStorageController ProjectProviders { get; private set; }

        /// <summary>The chart of the Plan tab; every provider and table tab works on its model.</summary>
        public GanttControl GanttControl
        {
            get { return tabMain.Controller.GanttControl; }
        }

        /// <summary>The grid beside the chart; the split view holds it.</summary>
        public GanttDataGrid DataGrid
        {
            get { return tabMain.ucGantt1.GanttDataGrid; }
        }

        private PppServerStorageProvider PppProvider
        {
            get { return ProjectProviders.SubController<PppServerStorageProvider>(); }
        }

        private SqlServerStorageProvider SqlProvider
        {
            get { return ProjectProviders.SubController<SqlServerStorageProvider>(); }
        }

        private IEnumerable<ucGridView> GridViews
        {
            get { return new ucGridView[] { tabMain.ucTasks1, tabMain.ucGroups1, tabMain.ucResources1, tabMain.ucSkills1 }; }
        }

        #endregion

        #region Constructor

        public MainForm()
        {
            // The settings hooks come first: dialogs, the collaboration client and the SQL storage
            // read their settings through them from their first use on.
            IS.Gantt.Dialogs.Globals.GetSetting = key => Program.GetMySetting(Program.SettingsSections.Window, key, "").SafeString();
            IS.Gantt.Dialogs.Globals.SaveSetting = (key, value) => Program.SaveMySetting(Program.SettingsSections.Window, key, value);
            IS.Gantt.PppClient.Globals.GetSetting = key => Program.GetMySetting(Program.SettingsSections.PppClient, key, "").SafeString();
            IS.Gantt.PppClient.Globals.SaveSetting = (key, value) => Program.SaveMySetting(Program.SettingsSections.PppClient, key, value);
            IS.Gantt.SqlServer.Globals.GetSetting = key => Program.GetMySetting(Program.SettingsSections.SqlServer, key, "").SafeString();
            IS.Gantt.SqlServer.Globals.SaveSetting = (key, value) => Program.SaveMySetting(Program.SettingsSections.SqlServer, key, value);

            // The splash reads the licence when it loads; started without it, the licence is read here.
            if (Program.fSplash == null)
                Licensing.modLicense.ReadLicense();
            ShowTitle();

            SuspendLayout();
            Name = "MainForm";
            ClientSize = new Size(1200, 800);
            m_MenuStrip = new PppMenuStrip();
            m_ToolStrip = new PppToolStrip();
            tabMain = new PppMainTab();
            m_StatusStrip = new GanttStatusStrip() { Controller = tabMain.Controller };
            m_NotificationBar = new NotificationSideBar() { Controller = tabMain.Controller, Dock = DockStyle.Right, Width = 260, Visible = false };
            // Docking takes the controls from the last added on, so the tabs fill what is left.
            Controls.Add(tabMain);
            Controls.Add(m_NotificationBar);
            Controls.Add(m_ToolStrip);
            Controls.Add(m_MenuStrip);
            Controls.Add(m_StatusStrip);
            MainMenuStrip = m_MenuStrip;

            // The storage controller hangs below the main controller: the model finds it there as
            // its persistency manager, and the providers find the model through it.
            ProjectProviders = new GanttStorageController();
            tabMain.Controller.AddSubcontroller(ProjectProviders);
            ProjectProviders.mruManager = new MRUManager(m_MenuStrip["mnuOpenRecent"], fileName => ProjectProviders.OpenFile(fileName));
            ProjectProviders.CurrentProviderChanged += (sender, e) => UpdateMenu();

            new MenuIconLoader(16, 24, 16, Assembly.GetExecutingAssembly().GetName().Version).LoadIcons(m_ToolStrip, m_MenuStrip, tabMain.imlTabImages);
            for (int i = 0; i < tabMain.TabPages.Count; i++)
                tabMain.TabPages[i].ImageIndex = i;

            // Only the Plan tab gets the controller from PppMainTab; the other views get its chart.
            foreach (ucGridView view in GridViews)
                view.GanttControl = GanttControl;
            tabMain.ucSchedule1.GanttControl = GanttControl;

            InitCommands();
            GanttControl.ShowContextMenu += Item_ShowContextMenu;
            GanttControl.BeforeDelete += GanttControl_BeforeDelete;
            DataGrid.ShowContextMenu += Item_ShowContextMenu;
            DataGrid.SelectionChanged += (sender, e) => UpdateMenu();
            DataGrid.UpdateEditMenu += (sender, e) => UpdateMenu();
            m_ControllerObserver = new Observable<MainControllerMessage>.Observer(
                message => this.SafeBeginInvoke(form => form.OnControllerMessage(message)),
                ex => Logging.LogError(ex, "Inline"),
                () => { });
            m_ControllerObserver.Subscribe(tabMain.Controller);
            UserIdleStateMachine.Instance.StatusChanged += UserIdle_StatusChanged;
            tabMain.SelectedIndexChanged += tabMain_SelectedIndexChanged;
            // The width of the Schedule tab's right-hand panel is kept as the user sets it; at exit
            // the panel may be hidden and squeezed. ucSchedule reads it back when it is created.
            SplitContainer split = tabMain.ucSchedule1.splitContainer1;
            split.SplitterMoved += (sender, e) => Program.SaveMySetting(Program.SettingsSections.Window, "ScheduleSplitterWidth", split.Width - split.SplitterDistance);

            LoadWindowPlacement();
            LoadGanttSettings();
            ResumeLayout(false);
            PerformLayout();

            // The controller starts as Initializing; the set-up is done, so it becomes interactive.
            if (tabMain.Controller.ControllerStatus == ControllerStati.Initializing)
                tabMain.Controller.RestoreControllerStatus();
            // The program starts with a new project, as File > New makes it (state Planning).
            GanttControl.Project.ResetNew();
            GanttControl.ResetModified();
            ResetAllBindings();
            UpdateMenu();
        }

        #endregion

        #region Form events

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;
            if (!ProjectProviders.AskSave())
            {
                e.Cancel = true;
                return;
            }
            SaveWindowPlacement();
            SaveGanttSettings();
            UserIdleStateMachine.Instance.StatusChanged -= UserIdle_StatusChanged;
            m_ControllerObserver.Dispose();
        }

        /// <summary>
        /// Edit shortcuts (Del, Ctrl+X/C/V/A/Z/Y) belong to a text box that has the focus, such as
        /// a cell being edited, and not to the plan's items.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return !KeepsTextKey(keyData) && base.ProcessCmdKey(ref msg, keyData);
        }

        internal bool KeepsTextKey(Keys keyData)
        {
            Keys[] textKeys = { Keys.Delete, Keys.Control | Keys.X, Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Control | Keys.A, Keys.Control | Keys.Z, Keys.Control | Keys.Y };
            return textKeys.Contains(keyData) && this.EnumerateDeepChildrenByBaseClass<TextBoxBase>().Any(box => box.Focused);
        }

        /// <summary>
        /// The Resource Usage tab shows the Plan tab's chart and grid as a resource plan: one model
        /// serves both tabs, so what is changed there stays in the project.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool usage = tabMain.SelectedTab == tabMain.tabResourceView;
            if (usage == (GanttControl.DiagramType == GanttControl.DiagramTypes.ResourcePlan))
                return;
            EndEdit();
            // The resource plan changes display settings, so the plan's own are kept and restored.
            SaveGanttSettings();
            (usage ? tabMain.tabResourceView : tabMain.tabGantt).Controls.Add(tabMain.ucGantt1);
            GanttControl.DiagramType = usage ? GanttControl.DiagramTypes.ResourcePlan : GanttControl.DiagramTypes.Gantt;
            if (!usage)
                LoadGanttSettings();
            // The view models of the new diagram type are made empty; they are filled here, and
            // take the selection from the items, or a selected bar is drawn by neither pass.
            GanttControl.Controller.CurrentView.ResetItems(true);
            GanttControl.Controller.CurrentView.RebuildSelectedItems();
            GanttControl.Controller.RaiseItemsChanged();
            GanttControl.Invalidate();
            UpdateMenu();
        }

        private void OnControllerMessage(MainControllerMessage message)
        {
            if (IsDisposed || message == null || m_Commands == null)
                return;
            switch (message.Subject)
            {
                case "Notification":
                    ShowNotifications(message.Data);
                    break;
                case "BaselinesChanged":
                    FillBaselinesMenu();
                    UpdateMenu();
                    break;
                case "FlagsChanged":
                case "AfterClearData":
                case "AfterLoadProject":
                    FillFlagsMenu();
                    UpdateMenu();
                    break;
                case "HistoryChanged":
                    // A store that takes changes as they happen (the collaboration server) gets them now;
                    // that is saving too, which the demo version refuses, as it refuses Save, once there is a change.
                    if (ProjectProviders.CurrentProvider.RealTimeUpdatesEnabled)
                    {
                        if (Program.IsLicensed)
                            ProjectProviders.CurrentProvider.SaveRealTime();
                        else if (GanttControl.Modified)
                            ShowDemoVersionDialog();
                    }
                    UpdateMenu();
                    break;
                case "UndoRedoCalled":
                    // Undo and redo put new item collections in place; the table tabs bind to them.
                    ResetAllBindings();
                    UpdateMenu();
                    break;
                case "SelectionChanged":
                case "ItemsChanged":
                case "ViewModeChanged":
                case "TaskLayoutUserModeChanged":
                case "SplitViewChanged":
                case "AfterDelete":
                case "SolverClosed":
                    UpdateMenu();
                    break;
            }
        }

        private void ShowNotifications(object data)
        {
            foreach (Notification note in (data as Notification[]) ?? new[] { data as Notification })
            {
                if (note == null)
                    continue;
                // The feed opens with the login and closes when the connection ends.
                if (note.Name == NotificationFactory.InitNotifications || note.Name == NotificationFactory.EndNotifications)
                    m_NotificationBar.Panel.Clear();
                m_NotificationBar.Visible = note.Name != NotificationFactory.EndNotifications;
                if (m_NotificationBar.Visible)
                    m_NotificationBar.Panel.AddNotification(note);
            }
        }

        /// <summary>The user's presence (online, away, busy) goes to the collaboration server.</summary>
        private void UserIdle_StatusChanged(object sender, UserConnectionStatus status)
        {
            try
            {
                var provider = PppProvider;
                if (!provider.PppConnected || provider.PppClient.UserInfo == null)
                    return;
                provider.PppClient.UserInfo.Status = status;
                provider.PppClient.FSM.PromoteUserInfo(provider.PppClient.UserInfo);
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }
        }

        #endregion

        #region Members the storage providers call

        public bool EndEdit()
        {
            if (DataGrid != null && !DataGrid.EndEdit(true))
                return false;
            return GridViews.All(view => view.GRD.EndEdit()) && tabMain.ucSchedule1.GRD.EndEdit();
        }

        /// <summary>Shows the project as loaded in every tab.</summary>
        public void ResetAllBindings()
        {
            foreach (ucGridView view in GridViews)
                view.InitData();
            tabMain.ucSchedule1.InitData();
            tabMain.ucSchedule1.UpdateMonthCalendar();
            FillFlagsMenu();
            FillBaselinesMenu();
            ShowDBConnectionStatus();
        }

        public void ShowStatus()
        {
            tabMain.Controller.OnShowStatus();
        }

        public void ShowStatus(string text, bool waitCursor, bool withStack)
        {
            if (waitCursor)
                Program.CursorWait();
            tabMain.Controller.OnShowStatus(new GanttStatusEventArgs(text, waitCursor, withStack, 0));
        }

        public void ClearStatus()
        {
            tabMain.Controller.OnClearStatus();
        }

        public void ShowDBConnectionStatus()
        {
            var ppp = PppProvider;
            var sql = SqlProvider;
            if (ppp.PppConnected)
            {
                m_StatusStrip.ShowDBConnectionStatus(true, ppp.PppClient.IsSecure, ppp.ToString(), GanttControl.Project.Text, ppp.PppClient.User, GanttStatusStrip.DBTypes.Cloud);
                UserIdleStateMachine.Instance.OnConnect();
            }
            else
            {
                UserIdleStateMachine.Instance.OnDisonnect();
                if (sql.SqlDBConnected)
                    m_StatusStrip.ShowDBConnectionStatus(true, false, sql.SqlDB.DBServer, sql.SqlDB.DBCatalog, sql.SqlDB.DBUser, GanttStatusStrip.DBTypes.Server);
                else
                    m_StatusStrip.HideDBConnectionStatus();
            }
        }

        /// <summary>Saving is refused while unlicensed; this tells why and offers the order page.</summary>
        public void ShowDemoVersionDialog()
        {
            string text = (Program.IsExpired ? Resources.InvalidLicenseDate : Resources.InvalidLicenseKey) + "\r\n\r\n" + Resources.OrderURL;
            if (MessageBox.Show(this, text, Program.DialogTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                Program.OpenURL(Resources.OrderURL);
        }

        /// <summary>Runs the Open command once the caller (an SQL connect) has finished.</summary>
        public void InvokeOpen()
        {
            BeginInvoke((Action)(() => RunCommand("mnuOpen")));
        }

        public void InvokeSqlServerConnect()
        {
            BeginInvoke((Action)(() => RunCommand("mnuSqlServerConnect")));
        }

        /// <summary>Closes every dialog still open as cancelled, e.g. when the server connection ends.</summary>
        public void Cancel()
        {
            foreach (Form dialog in Application.OpenForms.OfType<Form>().Where(form => form != this && form.Modal).ToList())
                dialog.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Settings and window placement

        /// <summary>
        /// Reads the display settings of the chart from the INI section GanttSettings; without
        /// stored settings the chart gets the defaults.
        /// </summary>
        public void LoadGanttSettings()
        {
            GanttSettings settings = null;
            try
            {
                settings = XmlObjectHelpers.DeserializeFromXml<GanttSettings>(Program.GetMySetting(Program.SettingsSections.GanttSettings, "Settings", "").SafeString());
                if (settings != null)
                    settings.DiagramType = GanttControl.DiagramType;
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }
            GanttControl.GanttSettings = settings;
            GanttControl.GanttSettings.GanttDataGridControl = DataGrid;
            UpdateMenu();
        }

        /// <summary>
        /// Stores the chart's display settings as one line of XML. Only the plan's settings are
        /// kept; the resource plan changes some of them for itself.
        /// </summary>
        private void SaveGanttSettings()
        {
            if (GanttControl.DiagramType != GanttControl.DiagramTypes.Gantt)
                return;
            try
            {
                var xml = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings() { NewLineHandling = NewLineHandling.Entitize }))
                    XmlObjectHelpers.CreateDefaultXmlSerializer(typeof(GanttSettings)).Serialize(writer, GanttControl.GanttSettings);
                Program.SaveMySetting(Program.SettingsSections.GanttSettings, "Settings", xml.ToString());
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }
        }

        private void LoadWindowPlacement()
        {
            int width = Program.GetMySetting(Program.SettingsSections.Window, "Width", 0).SafeInt();
            int height = Program.GetMySetting(Program.SettingsSections.Window, "Height", 0).SafeInt();
            if (width > 0 && height > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle(Program.GetMySetting(Program.SettingsSections.Window, "Left", 0).SafeInt(),
                                       Program.GetMySetting(Program.SettingsSections.Window, "Top", 0).SafeInt(), width, height);
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            if (Program.GetMySetting(Program.SettingsSections.Window, "Maximized", false).SafeBool())
                WindowState = FormWindowState.Maximized;
        }

        private void SaveWindowPlacement()
        {
            // A maximised or minimised window keeps the bounds it had before.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            Program.SaveMySetting(Program.SettingsSections.Window, "Left", bounds.Left);
            Program.SaveMySetting(Program.SettingsSections.Window, "Top", bounds.Top);
            Program.SaveMySetting(Program.SettingsSections.Window, "Width", bounds.Width);
            Program.SaveMySetting(Program.SettingsSections.Window, "Height", bounds.Height);
            Program.SaveMySetting(Program.SettingsSections.Window, "Maximized", WindowState == FormWindowState.Maximized);
        }

        /// <summary>Every message box and dialog shows the program's title, with " (Demo)" while unlicensed.</summary>
        private void ShowTitle()
        {
            Text = IS.Gantt.Dialogs.Globals.DialogTitle = GlobalSettings.DialogTitle = Program.DialogTitle;
        }

        #endregion
    }
}
