/*
 * Runs every command of the main window and keeps its items' enabled and checked state in step
 * with the chart, the collaboration server and the SQL Server store. InitCommands maps each key to
 * an action and collects all items under their keys in m_Items. It wires each item whose key has
 * an action to RunCommand, which reports any failure, resets the cursor and calls UpdateMenu.
 * UpdateMenu, SetEnabled, SetChecked and FillDropDown all look items up in m_Items, so
 * InitCommands must run first. The test commands loop through RunTest, which shares m_TestRunning
 * and m_CancelTest with the Cancel command and with UpdateMenu.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IS.Foundation;
using IS.Gantt;
using IS.Gantt.Controller;
using IS.Gantt.Dialogs;
using IS.Gantt.Extensions;
using IS.Gantt.PppClient.Dialogs;
using ProjectPlanner.ProjectProvider;
using ProjectPlanner.Properties;

namespace ProjectPlanner
{
    /// <summary>
    /// The commands of the main window. Menu, toolbar and context menu items share the key they
    /// were built with (PppMenustripInitializer, PppToolstripInitializer), and each key runs one
    /// command.
    /// </summary>
    public partial class MainForm
    {
        #region Fields

        /// <summary>
        /// Key to action. It stays null until InitCommands runs, and UpdateMenu returns early while
        /// it is null. A key with no entry here still gets its items collected, but they get no
        /// Click handler.
        /// </summary>
        private Dictionary<string, Action> m_Commands;
        /// <summary>Every item with a key: its menu item, toolbar button and context menu item.</summary>
        private readonly Dictionary<string, List<ToolStripItem>> m_Items = new Dictionary<string, List<ToolStripItem>>();
        /// <summary>
        /// Built from copies of the menu strip's edit items and shown by Item_ShowContextMenu.
        /// </summary>
        private ContextMenuStrip m_ContextMenu;
        /// <summary>
        /// True only while RunTest's loop runs; UpdateMenu enables mnuCancel from it.
        /// </summary>
        private bool m_TestRunning;
        /// <summary>
        /// Set by the mnuCancel command, which can run during a test because the loop calls
        /// Application.DoEvents; RunTest reads it before each step.
        /// </summary>
        private bool m_CancelTest;

        #endregion

        #region Command table

        /// <summary>
        /// Indexes m_MenuStrip and m_ToolStrip by key, so both must already hold their keyed items,
        /// including the toolbar's mnuAddFlags drop-down. Each item name met below is added to
        /// m_Items again on every call, so this runs once.
        /// </summary>
        private void InitCommands()
        {
            // The collection initializer calls Dictionary.Add, so a key listed twice throws
            // ArgumentException. The server's New and Open entries run the same provider calls as
            // File New and Open.
            m_Commands = new Dictionary<string, Action>()
            {
                // File
                { "mnuNew", () => ProjectProviders.NewProject() },
                { "mnuOpen", () => ProjectProviders.OpenProject() },
                { "mnuSave", () => ProjectProviders.SaveProject() },
                { "mnuSaveAs", () => ProjectProviders.SaveProjectAs() },
                { "mnuImportFromXML", ImportFromXML },
                { "mnuExportAsXML", ExportAsXML },
                { "mnuExportAsImage", () => GanttControl.ShowImageExportDialog(DataGrid) },
                { "mnuPrintPreview", () => GanttControl.GanttSettings.PrintSettings.PrintPreview() },
                { "mnuPrintPageSetup", () => GanttControl.GanttSettings.PrintSettings.PrintPageSetup() },
                { "mnuNewInstance", () => Process.Start(new ProcessStartInfo(Application.ExecutablePath) { UseShellExecute = false }) },
                { "mnuExit", Close },
                // Collaboration server
                { "mnuPppServerConnect", () => PppProvider.Connect() },
                { "mnuPppServerDisconnect", () => PppProvider.Disconnect() },
                { "mnuPppServerNewProject", () => ProjectProviders.NewProject() },
                { "mnuPppServerOpenProject", () => ProjectProviders.OpenProject() },
                { "mnuPppServerDropProject", () => PppProvider.DeleteCurrentProject() },
                { "mnuPppServerAdmin", ShowServerAdmin },
                // SQL Server
                { "mnuSqlServerConnect", () => SqlProvider.Connect() },
                { "mnuSqlServerDisconnect", () => SqlProvider.Disconnect() },
                { "mnuSqlServerDeleteProject", () => SqlProvider.DeleteProject() },
                { "mnuSQLCreateNewDatabase", () => SqlProvider.CreateNewDatabase() },
                { "mnuSQLDropDatabase", () => SqlProvider.DropDatabase() },
                // View
                { "mnuTaskView", () => GanttControl.ViewMode = GanttControl.ViewModes.Tasks },
                { "mnuResourceView", () => GanttControl.ViewMode = GanttControl.ViewModes.Resources },
                { "mnuZoomIn", () => GanttControl.ZoomIn() },
                { "mnuZoomOut", () => GanttControl.ZoomOut() },
                { "mnuZoomToFit", () => GanttControl.ZoomToFit() },
                { "mnuCenterNow", () => GanttControl.CenterNow() },
                { "mnuViewSplitHorizontal", () => SplitView(SplitViewControllerClass.SplitViewModes.Horizontal) },
                { "mnuViewSplitVertical", () => SplitView(SplitViewControllerClass.SplitViewModes.Vertical) },
                { "mnuViewSplitNone", () => SplitView(SplitViewControllerClass.SplitViewModes.None) },
                { "mnuExpandGroups", () => GanttControl.ExpandAll() },
                { "mnuCollapseGroups", () => GanttControl.CollapseAll() },
                { "mnuAddFlag1", () => GanttControl.FlagSelectedItems(GanttFlagStates.Flag1) },
                { "mnuAddFlag2", () => GanttControl.FlagSelectedItems(GanttFlagStates.Flag2) },
                { "mnuAddFlag3", () => GanttControl.FlagSelectedItems(GanttFlagStates.Flag3) },
                { "mnuAddFlag4", () => GanttControl.FlagSelectedItems(GanttFlagStates.Flag4) },
                { "mnuRemoveFlags", () => GanttControl.UnflagSelectedItems() },
                { "mnuPathDimming", () => GanttControl.GanttSettings.PathDimming = !GanttControl.GanttSettings.PathDimming },
                // Edit
                { "mnuCut", () => GanttControl.Cut() },
                { "mnuCopy", () => GanttControl.Copy() },
                { "mnuPaste", () => GanttControl.Paste() },
                { "mnuDelete", () => GanttControl.Delete() },
                { "mnuAddTask", () => AddItem(new TaskEditDialog()) },
                { "mnuAddGroup", () => AddItem(new GroupEditDialog()) },
                { "mnuAddResource", () => AddItem(new ResourceEditDialog()) },
                { "mnuSchedulingManual", () => GanttControl.Controller.LayoutLogicController.TaskLayoutUserMode = TaskLayoutUserModes.Persisted },
                { "mnuSchedulingAutomatic", () => GanttControl.Controller.LayoutLogicController.TaskLayoutUserMode = TaskLayoutUserModes.Automatic },
                { "mnuUndo", () => GanttControl.Undo() },
                { "mnuRedo", () => GanttControl.Redo() },
                { "mnuFind", () => GanttControl.ShowSearchDialog() },
                { "mnuFindMore", () => GanttControl.Search() },
                { "mnuSelectAll", () => GanttControl.SelectAll() },
                { "mnuInverseSelection", () => GanttControl.InverseSelection() },
                // Project
                { "mnuAddProjectBaseline", () => GanttControl.AddProjectBaseLine() },
                { "mnuEditProjectBaselines", EditProjectBaselines },
                { "mnuHideAllProjectBaselines", () => ChangeBaselines(model => model.UnloadAllProjectBaselines()) },
                { "mnuProjectCost", ShowProjectCost },
                { "mnuASAP", () => GanttControl.AlignProjectASAP() },
                { "mnuSolve", () => GanttControl.ShowSolveDialog() },
                { "mnuProjectSettings", () => { if (GanttControl.ShowProjectSettingsDialog()) ProjectProviders.CurrentProvider.SaveProjectSettings(); } },
                { "mnuGanttSettings", EditGanttSettings },
                { "mnuProjectCalendars", () => GanttControl.ShowCalendarListDialog() },
                // Options
                { "mnuLanguage", SelectLanguage },
                { "mnuEnterLicenseKey", EnterLicenseKey },
                { "mnuCreateRandomData250", () => CreateRandomData(250) },
                { "mnuCreateRandomData500", () => CreateRandomData(500) },
                { "mnuCreateRandomData1000", () => CreateRandomData(1000) },
                { "mnuCreateRandomDataRepeated", () => { int times = 0; RunTest("mnuCreateRandomDataRepeated", () => { GanttControl.ClearData(); CreateRandomData(500); return ++times < 10; }); } },
                { "mnuTestUndoRedoStopwatch", TestUndoRedo },
                { "mnuRandomDeleteTest", () => RunTest("mnuRandomDeleteTest", DeleteRandomTask) },
                { "mnuRandomMoveTest", () => RunTest("mnuRandomMoveTest", MoveRandomTask) },
                { "mnuCancel", () => m_CancelTest = true },
                { "mnuOpenKolischInstanz", OpenKolischInstance },
                { "mnuSolve1", () => GanttControl.ShowSolveDialog(true) },
                // Info
                { "mnuHelpIndex", () => modHelp.ShowHelp(modHelp.HelpKeys.CTX_HelpIndex) },
                { "mnuAbout", ShowAbout },
                { "mnuProjectPlannerWebsite", () => Program.OpenURL(Resources.ProjectPlannerWebsiteUrl) },
                { "mnuCloudServiceWebsite", () => Program.OpenURL(Resources.CloudServiceWebsiteUrl) },
                { "mnuLorsaRixWebsite", () => Program.OpenURL(Resources.DorlaniaWebsiteUrl) },
            };

            // The context menu of the chart and the grid offers the edit commands.
            m_ContextMenu = new ContextMenuStrip();
            // A null in the list stands for a separator.
            foreach (string key in new[] { "mnuCut", "mnuCopy", "mnuPaste", "mnuDelete", null, "mnuAddTask", "mnuAddGroup", "mnuAddResource" })
            {
                // Each copy takes the text and image of the menu strip item with the same key and
                // is named with that key. The loop below then files it with the menu item, and it
                // runs the same command.
                m_ContextMenu.Items.Add(key == null ? (ToolStripItem)new ToolStripSeparator()
                                                    : new ToolStripMenuItem(m_MenuStrip[key].Text, m_MenuStrip[key].Image) { Name = key });
            }

            // The flag items of the toolbar sit in a drop-down and are not among its Buttons.
            IEnumerable<ToolStripItem> toolFlags = ((ToolStripDropDownItem)m_ToolStrip["mnuAddFlags"]).DropDownItems.Cast<ToolStripItem>();
            // Separators of the context menu are left out by OfType<ToolStripMenuItem>, since they
            // have no key.
            foreach (ToolStripItem item in m_MenuStrip.Buttons.Values.Cast<ToolStripItem>().Concat(m_ToolStrip.Buttons.Values).Concat(toolFlags)
                                               .Concat(m_ContextMenu.Items.OfType<ToolStripMenuItem>()))
            {
                // Declared inside the loop, so each Click handler captures the key of its own
                // item.
                string key = item.Name;
                // One list per key. For example, mnuCut collects the menu item, the toolbar button
                // if one has that key, and the context menu copy.
                if (!m_Items.ContainsKey(key))
                    m_Items[key] = new List<ToolStripItem>();
                m_Items[key].Add(item);
                // Items without a command, such as drop-down owners, are still collected so that
                // their state can be set. They get no Click handler.
                if (m_Commands.ContainsKey(key))
                    item.Click += (sender, e) => RunCommand(key);
            }
        }

        /// <summary>
        /// A key without a command does nothing.
        /// </summary>
        private void RunCommand(string key)
        {
            Action command;
            if (m_Commands.TryGetValue(key, out command))
                RunCommand(command);
        }

        /// <summary>
        /// The drop-down items built by FillFlagsMenu and FillBaselinesMenu come here directly, so
        /// they get the same error handling as keyed items.
        /// </summary>
        private void RunCommand(Action command)
        {
            try
            {
                command();
            }
            catch (Exception ex)
            {
                // The exception is logged and shown, and it does not leave the Click handler.
                Logging.LogError(ex, "Inline");
                Program.ErrMsgBox(ex);
            }
            finally
            {
                // Runs after success and after failure alike. It resets the wait cursor that
                // commands such as AddItem set and refreshes the menu state after every command.
                Program.CursorDefault();
                UpdateMenu();
            }
        }

        #endregion

        #region Menu state

        /// <summary>
        /// Enables the items as the chart and the stores allow and sets the check marks from the
        /// state, so menu and toolbar always agree.
        /// </summary>
        public void UpdateMenu()
        {
            // UpdateMenu can be called while the form is being disposed or before InitCommands,
            // and it does nothing then.
            if (IsDisposed || m_Commands == null)
                return;
            GanttControl gantt = GanttControl;
            PppServerStorageProvider ppp = PppProvider;
            SqlServerStorageProvider sql = SqlProvider;

            SetEnabled("mnuCut", gantt.CanCut);
            SetEnabled("mnuCopy", gantt.CanCopy);
            SetEnabled("mnuPaste", gantt.CanPaste);
            SetEnabled("mnuDelete", gantt.CanDelete);
            SetEnabled("mnuUndo", gantt.CanUndo);
            SetEnabled("mnuRedo", gantt.CanRedo);
            SetEnabled("mnuFind", gantt.CanSearch);
            SetEnabled("mnuFindMore", gantt.CanSearchMore);
            SetEnabled("mnuSelectAll", gantt.CanSelectAll);
            SetEnabled("mnuInverseSelection", gantt.CanInverseSelection);

            // Connect and Disconnect are always enabled opposite to each other, from the same
            // flag.
            SetEnabled("mnuPppServerConnect", !ppp.PppConnected);
            SetEnabled("mnuPppServerDisconnect", ppp.PppConnected);
            SetEnabled("mnuPppServerNewProject", ppp.PppConnected);
            SetEnabled("mnuPppServerOpenProject", ppp.PppConnected);
            // Whether the current project may be dropped is left to the provider's own check.
            SetEnabled("mnuPppServerDropProject", ppp.CanDeleteCurrentProject);
            SetEnabled("mnuPppServerAdmin", ppp.PppConnected && ppp.IsAdmin);
            SetEnabled("mnuSqlServerConnect", !sql.SqlDBConnected);
            SetEnabled("mnuSqlServerDisconnect", sql.SqlDBConnected);
            SetEnabled("mnuSqlServerDeleteProject", sql.SqlDBConnected);
            SetEnabled("mnuSQLDropDatabase", sql.SqlDBConnected);

            // ProjectBaselines may be null, so the list is checked for null before its count; with
            // no baselines the drop-down is disabled.
            SetEnabled("mnuShowProjectBaselines", gantt.Model.ProjectBaselines != null && gantt.Model.ProjectBaselines.Count > 0);
            SetEnabled("mnuHideAllProjectBaselines", gantt.Model.VisibleProjectBaselines.Any());
            // Cancel is enabled only while a test loop runs.
            SetEnabled("mnuCancel", m_TestRunning);

            // Any mode other than Automatic counts as manual, so exactly one of the two scheduling
            // items is checked.
            bool manual = gantt.Controller.LayoutLogicController.TaskLayoutUserMode != TaskLayoutUserModes.Automatic;
            SetChecked("mnuSchedulingManual", manual);
            SetChecked("mnuSchedulingAutomatic", !manual);
            // With no split shown, neither split item is checked.
            SetChecked("mnuViewSplitHorizontal", tabMain.ucGantt1.SplitOrientation == SplitViewControllerClass.SplitViewModes.Horizontal);
            SetChecked("mnuViewSplitVertical", tabMain.ucGantt1.SplitOrientation == SplitViewControllerClass.SplitViewModes.Vertical);
            SetChecked("mnuPathDimming", gantt.GanttSettings.PathDimming);
            SetChecked("mnuTaskView", gantt.ViewMode == GanttControl.ViewModes.Tasks);
            SetChecked("mnuResourceView", gantt.ViewMode == GanttControl.ViewModes.Resources);
        }

        /// <summary>
        /// The key must be in m_Items; otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        private void SetEnabled(string key, bool enabled)
        {
            m_Items[key].ForEach(item => item.Enabled = enabled);
        }

        /// <summary>
        /// Only ToolStripButton and ToolStripMenuItem have a Checked state. Items of any other kind
        /// under the key are left as they are.
        /// </summary>
        private void SetChecked(string key, bool check)
        {
            foreach (ToolStripItem item in m_Items[key])
            {
                if (item is ToolStripButton)
                    ((ToolStripButton)item).Checked = check;
                else if (item is ToolStripMenuItem)
                    ((ToolStripMenuItem)item).Checked = check;
            }
        }

        /// <summary>Refills the drop-down of the key in the menu and on the toolbar.</summary>
        private void FillDropDown(string key, Func<IEnumerable<ToolStripItem>> createItems)
        {
            // createItems is called once for each owner, so the menu and the toolbar each get
            // their own item instances. A WinForms ToolStripItem belongs to only one strip at a
            // time.
            foreach (ToolStripDropDownItem owner in m_Items[key].OfType<ToolStripDropDownItem>())
            {
                // Cleared first, so refilling replaces the old items rather than adding to them.
                owner.DropDownItems.Clear();
                owner.DropDownItems.AddRange(createItems().ToArray());
            }
        }

        /// <summary>The flagged items; choosing one selects it in the chart.</summary>
        private void FillFlagsMenu()
        {
            // Flags are sorted by text. Each item captures its flag's key and selects that item
            // through RunCommand.
            FillDropDown("mnuFlags", () => GanttControl.Model.ItemFlagsProvider.Flags.OrderBy(flag => flag.Text).Select(flag =>
                (ToolStripItem)new ToolStripMenuItem(flag.Text, flag.FlagImage, (sender, e) => RunCommand(() => ShowItem(flag.Key)))));
        }

        /// <summary>The project's baselines, checked while shown; choosing one shows or hides it.</summary>
        private void FillBaselinesMenu()
        {
            // Read once for both owners; a null list is taken as empty, which leaves the drop-down
            // empty.
            IEnumerable<ProjectBaseline> baselines = GanttControl.Model.ProjectBaselines ?? Enumerable.Empty<ProjectBaseline>();
            FillDropDown("mnuShowProjectBaselines", () => baselines.Select(baseline =>
                (ToolStripItem)new ToolStripMenuItem(baseline.Text, null, (sender, e) => RunCommand(() => ChangeBaselines(model =>
                {
                    // Decides on the baseline's Visible value at click time, so a click toggles
                    // it. The check mark shows the value from when the list was filled.
                    if (baseline.Visible)
                        model.UnloadProjectBaseline(baseline.Key);
                    else
                        model.LoadProjectBaseline(baseline.Key);
                }))) { Checked = baseline.Visible }));
        }

        /// <summary>
        /// The menu state is refreshed first, so Cut, Paste and the other items match the current
        /// selection. The mouse location is taken relative to the control that raised the event.
        /// </summary>
        private void Item_ShowContextMenu(object sender, GanttItemMouseEventArgs e)
        {
            UpdateMenu();
            m_ContextMenu.Show((Control)sender, e.Mouse.Location);
        }

        /// <summary>
        /// Any answer other than Yes cancels the delete.
        /// </summary>
        private void GanttControl_BeforeDelete(object sender, GanttCancelEventArgs e)
        {
            // With baselines, the items' entries in them go too.
            string question = GanttControl.Model.ProjectBaselines != null && GanttControl.Model.ProjectBaselines.Count > 0
                ? Resources.Question_DeleteItemsBL : Resources.Question_DeleteItems;
            // %NUM% becomes the number of selected items; with 3 items selected, the question
            // names 3.
            e.Cancel = Program.QuestionMsgBox(question.Replace("%NUM%", GanttControl.SelectedItemsCount.ToString())) != DialogResult.Yes;
        }

        #endregion

        #region Commands

        /// <summary>
        /// The file name is proposed from the project's text; if the dialog is cancelled, no status
        /// is shown.
        /// </summary>
        private void ExportAsXML()
        {
            using (var dialog = new SaveFileDialog() { Title = Resources.Caption_ExportAsXML, Filter = Resources.ExportAsXML_Filter, DefaultExt = ".ppxml",
                                                       InitialDirectory = Program.DataProjectDir, RestoreDirectory = true, FileName = GanttControl.Project.Text })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The status is cleared in finally even if writing throws; the exception then
                // reaches RunCommand.
                ShowStatus(Resources.Status_WritingFile, true, true);
                try
                {
                    GanttControl.SerializeDataXML(dialog.FileName);
                }
                finally
                {
                    ShowStatus();
                }
            }
        }

        /// <summary>
        /// Replaces the project by the one in the XML file. A project file open before is not the
        /// imported project's file, so Save then asks for a name.
        /// </summary>
        private void ImportFromXML()
        {
            // If AskSave returns false, the import stops before any dialog opens.
            if (!ProjectProviders.AskSave())
                return;
            using (var dialog = new OpenFileDialog() { Title = Resources.Caption_ImportProjektPlannerXML, Filter = Resources.FileDialog_PPXML_Filter,
                                                       InitialDirectory = Program.DataProjectDir, RestoreDirectory = true, CheckFileExists = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Switches to the chart tab and repaints before the long read starts.
                tabMain.SelectedTab = tabMain.tabGantt;
                Update();
                ShowStatus(Resources.Status_ReadingFile, true, true);
                try
                {
                    GanttControl.DeSerializeDataXML(dialog.FileName, false);
                    // Only a binary file provider is closed.
                    if (ProjectProviders.CurrentProvider is BinaryFileStorageProvider)
                        ProjectProviders.CurrentProvider.Close();
                }
                finally
                {
                    // Runs even if the read fails: the undo history is cleared, so no undo step
                    // can reach back into the replaced project, and the bindings are reset.
                    GanttControl.HistoryClear();
                    ShowStatus();
                    ResetAllBindings();
                }
            }
        }

        private void ShowServerAdmin()
        {
            // Disposed by using once the modal dialog closes.
            using (var dialog = new PppServerAdminDialog(PppProvider.PppClient))
                dialog.ShowDialog(this);
        }

        /// <summary>
        /// For example, with Horizontal shown: choosing Horizontal gives None, and choosing
        /// Vertical gives Vertical. Choosing None always gives None.
        /// </summary>
        private void SplitView(SplitViewControllerClass.SplitViewModes mode)
        {
            // Choosing the split that is shown again (its item unchecks) ends the split.
            tabMain.ucGantt1.SplitOrientation = tabMain.ucGantt1.SplitOrientation == mode ? SplitViewControllerClass.SplitViewModes.None : mode;
        }

        private void ShowItem(string key)
        {
            // Tasks are searched first, then groups, then resources, and the first match wins. The
            // casts to GanttItem let the ?? operands share one type.
            GanttItem item = (GanttItem)GanttControl.Tasks.FindItemByKey(key) ?? (GanttItem)GanttControl.Groups.FindItemByKey(key) ?? GanttControl.Resources.FindItemByKey(key);
            // If no item has the key, the click does nothing.
            if (item == null)
                return;
            tabMain.SelectedTab = tabMain.tabGantt;
            // Switches to the view that lists the item, so that it can be selected and shown.
            GanttControl.ViewMode = item is ResourceItem ? GanttControl.ViewModes.Resources : GanttControl.ViewModes.Tasks;
            // Clears the selection first, so only the found item ends up selected.
            GanttControl.SelectNone();
            GanttControl.SelectItem(item);
            GanttControl.EnsureItemVisible(item);
        }

        /// <summary>Opens the edit dialog for a new task, group or resource.</summary>
        private void AddItem(EditFormBase dialog)
        {
            // The dialog handed in is disposed here, so a caller must not use it afterwards.
            using (dialog)
            {
                // The wait cursor is reset by RunCommand's finally.
                Program.CursorWait();
                // A null item makes the dialog edit a new item.
                dialog.Edit(GanttControl, null);
                dialog.ShowDialog(this);
                // For group and resource dialogs, the ?. gives null, which is not true, so only a
                // confirmed task dialog that updated baselines raises the change.
                if (dialog.OkPressed && (dialog as TaskEditDialog)?.BaselinesUpdated == true)
                    GanttControl.Controller.OnBaselinesChanged();
            }
        }

        /// <summary>
        /// The rows are updated after the model change and before it is announced.
        /// </summary>
        private void ChangeBaselines(Action<ModelClass> change)
        {
            change(GanttControl.Model);
            GanttControl.Controller.LayoutLogicController.PerformRowsUpdate();
            GanttControl.Controller.OnBaselinesChanged();
        }

        /// <summary>The project settings, opened on their baselines page.</summary>
        private void EditProjectBaselines()
        {
            using (var dialog = new ProjectSettingsDialog())
            {
                Program.CursorWait();
                dialog.Edit(GanttControl, GanttControl.Project);
                dialog.tabMain.SelectedTab = dialog.tpBaselines;
                // On cancel, nothing is marked modified, announced or saved.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The project is marked modified and announced first, and only then are its
                // settings saved by the current provider.
                GanttControl.Project.Modified = true;
                GanttControl.Controller.OnProjectSettingsChanged(GanttControl.Project);
                if (dialog.BaselinesUpdated)
                    GanttControl.Controller.OnBaselinesChanged();
                ProjectProviders.CurrentProvider.SaveProjectSettings();
            }
        }

        private void EditGanttSettings()
        {
            using (var dialog = new GanttSettingsDialog())
            {
                dialog.Edit(GanttControl, GanttControl.GanttSettings);
                dialog.ShowDialog(this);
                // The Gantt settings are saved only when OK was pressed.
                if (dialog.OkPressed)
                    SaveGanttSettings();
            }
        }

        private void ShowProjectCost()
        {
            // Shows the cost of the whole project and of the selected elements, each with "n2":
            // for example, 12345.6 shows as 12,345.60 in an en-US culture.
            Program.InfoMsgBox(Resources.ProjectCost + "\r\n\r\n" +
                               Resources.UCG4 + ": " + GanttControl.CalcProjectCost().ToString("n2") + "\r\n" +
                               Resources.SelectedElements + ": " + GanttControl.CalcProjectCost(true).ToString("n2"));
        }

        /// <summary>The language takes effect at the next start, as Program.Main applies it.</summary>
        private void SelectLanguage()
        {
            clsLanguageSelection languages = Program.LanguageSelection;
            // If no language is stored, the name of the current UI culture is used.
            string current = Program.GetMySetting(Program.SettingsSections.Program, "GUILanguage", Thread.CurrentThread.CurrentUICulture.Name).SafeString();
            var cboLanguage = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            // The names are added in LanguageCodes order, so a selected index maps back to its
            // code when the choice is saved.
            cboLanguage.Items.AddRange(languages.LanguageCodes.Select(code => (object)languages.LanguageNames[code]).ToArray());
            // An unknown stored code falls back to the position of "en".
            cboLanguage.SelectedIndex = languages.LanguageCodes.Contains(current) ? languages.LanguageCodes.IndexOf(current) : languages.LanguageCodes.IndexOf("en");
            // The stored number-formats flag defaults to 0 and is read as a bool.
            var chkFormats = new CheckBox() { Text = Resources.GuiNumberformats, Checked = Program.GetMySetting(Program.SettingsSections.Program, "GUIFormats", 0).SafeBool(false) };
            ShowInputDialog(Resources.mnuLanguage, () =>
            {
                Program.SaveMySetting(Program.SettingsSections.Program, "GUILanguage", languages.LanguageCodes[cboLanguage.SelectedIndex]);
                Program.SaveMySetting(Program.SettingsSections.Program, "GUIFormats", chkFormats.Checked);
                Program.InfoMsgBox(Resources.RestartApplication);
            }, cboLanguage, chkFormats);
        }

        /// <summary>
        /// Stores the key in the INI section Licensing and has the licence read again, which decides
        /// whether the key is valid.
        /// </summary>
        private void EnterLicenseKey()
        {
            // The dialog opens with the stored key, or empty if none is stored.
            var txtKey = new TextBox() { Text = Program.GetMySetting(Program.SettingsSections.Licensing, "LicenseKey", "").SafeString() };
            ShowInputDialog(Resources.mnuEnterLicenseKey, () =>
            {
                // The key is saved trimmed before the licence is read again.
                Program.SaveMySetting(Program.SettingsSections.Licensing, "LicenseKey", txtKey.Text.Trim());
                // The success message needs all three: ReadLicense returns true, the program is
                // licensed, and the licence is not expired. Otherwise the warning names the date
                // if expired, or else the key.
                if (Licensing.modLicense.ReadLicense() && Program.IsLicensed && !Program.IsExpired)
                    Program.InfoMsgBox(Resources.LicensedOK);
                else
                    Program.WarningMsgBox(Program.IsExpired ? Resources.InvalidLicenseDate : Resources.InvalidLicenseKey);
                // The title is refreshed whether the key was accepted or not.
                ShowTitle();
            }, txtKey);
        }

        /// <summary>A plain dialog with the given inputs one below the other; onOK runs when it is confirmed.</summary>
        private void ShowInputDialog(string caption, Action onOK, params Control[] inputs)
        {
            // The mnemonic marker and any trailing dots are removed from the caption, for example
            // "&Language..." becomes "Language".
            using (var dialog = new Form() { Text = caption.Replace("&", "").TrimEnd('.'), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                                             MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                // Inputs stack from y = 12, each 320 wide with an 8 pixel gap. With heights 21 and
                // 24, they sit at 12 and 41, and top ends at 73.
                int top = 12;
                foreach (Control input in inputs)
                {
                    input.SetBounds(12, top, 320, input.Height);
                    dialog.Controls.Add(input);
                    top += input.Height + 8;
                }
                // The buttons sit 4 pixels below the last input. Cancel ends at 257 + 75 = 332,
                // level with the inputs' right edge at 12 + 320.
                var cmdOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(176, top + 4, 75, 23) };
                var cmdCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(257, top + 4, 75, 23) };
                dialog.Controls.AddRange(new Control[] { cmdOK, cmdCancel });
                // Enter confirms and Escape cancels.
                dialog.AcceptButton = cmdOK;
                dialog.CancelButton = cmdCancel;
                // 344 is 332 plus a 12 pixel margin; top + 39 is the 4 pixel gap, the 23 pixel
                // button and a 12 pixel margin. With top 73, the height is 112.
                dialog.ClientSize = new Size(344, top + 39);
                // onOK runs after the dialog closes with OK but before the using block disposes
                // it, so it can still read the inputs.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    onOK();
            }
        }

        private void ShowAbout()
        {
            var text = new StringBuilder(Program.DialogTitle).AppendLine();
            // The suffix and its space are added only when the suffix is not empty.
            text.Append("Version ").Append(Application.ProductVersion).AppendLine(Program.VersionSuffix == "" ? "" : " " + Program.VersionSuffix);
            // The licence line is shown only when licensed and a user name is set.
            if (Program.IsLicensed && Program.LicenseUser != "")
                text.AppendLine().AppendLine(string.Format(Resources.LicensedTo, Program.LicenseUser, Program.NumLicenses));
            Program.InfoMsgBox(text.ToString());
        }

        #endregion

        #region Testing

        /// <summary>Adds random skills, resources, tasks, links, groups (not nested) and assignments.</summary>
        private void CreateRandomData(int count)
        {
            var testing = new GanttTesting(GanttControl);
            int year = DateTime.Today.Year;
            // The undo point is set before anything is added.
            GanttControl.HistorySetUndoPoint();
            // Counts come from integer division: 500 gives 20 skills, 50 resources, 500 bars, 125
            // relations and 20 groups; 250 gives 10, 25, 250, 62 and 10.
            testing.AddRandomSkills(count / 25);
            testing.AddRandomResources(count / 10);
            testing.AddRandomBars(count, year, year + 1, 20);
            testing.AddRandomRelations(count / 4);
            testing.AddRandomGroups(count / 25, 10, 0);
            testing.AddRandomResourceAllocations();
            GanttControl.ZoomToFit();
            ResetAllBindings();
        }

        /// <summary>
        /// Opens a single-mode instance of the PSPLIB benchmark (Kolisch) as a new project: each job
        /// becomes a task of one working day a period (a job of no periods a milestone), linked to
        /// its successors; each renewable resource becomes a resource, and a job uses the share of
        /// its capacity that it requests.
        /// </summary>
        private void OpenKolischInstance()
        {
            if (!ProjectProviders.AskSave())
                return;
            // Only a file the user chooses here is read; cancelling leaves the project as it is.
            using (var dialog = new OpenFileDialog() { Title = Resources.mnuOpenKolischInstanz.TrimEnd('.'), Filter = "PSPLIB (*.sm)|*.sm|*.*|*.*",
                                                       InitialDirectory = Program.DataProjectDir, CheckFileExists = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The rows helper below uses StartsWith, so it finds the first line that begins
                // with the title and stops at the next line that begins with "***". A null
                // separator array splits on whitespace. Only rows made of digits alone are kept,
                // so header text and dashed lines drop out; for example, "  2  1  3  4  0  0  0"
                // becomes [2, 1, 3, 4, 0, 0, 0].
                string[] lines = File.ReadAllLines(dialog.FileName);
                // The rows of numbers between a section's title and the next line of asterisks.
                Func<string, List<int[]>> section = title => lines.SkipWhile(line => !line.StartsWith(title)).Skip(1).TakeWhile(line => !line.StartsWith("***"))
                    .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).Where(row => row.Length > 0 && row.All(cell => cell.All(char.IsDigit)))
                    .Select(row => row.Select(int.Parse).ToArray()).ToList();
                // Single throws unless there is exactly one row of numbers. This happens before
                // NewProject, so the open project is still untouched, and RunCommand reports the
                // error.
                int[] capacities = section("RESOURCEAVAILABILITIES:").Single();
                // AskSave has already run, so the modified flag is cleared before NewProject
                // replaces the project.
                GanttControl.ResetModified();
                ProjectProviders.NewProject();
                // Item layout stays suspended while all items are added, and resumes after the
                // links.
                GanttControl.SuspendItemLayout();
                // One resource per capacity, named "R 1", "R 2" and so on.
                ResourceItem[] resources = capacities.Select((capacity, i) => GanttControl.AddResource("R " + (i + 1))).ToArray();
                var tasks = new Dictionary<int, TaskItem>();
                foreach (int[] row in section("REQUESTS/DURATIONS:"))       // job, mode, duration, requests
                {
                    // The row holds job, mode, duration and then one request per resource. Each
                    // task starts as today to tomorrow, keyed by its job number for the links.
                    TaskItem task = tasks[row[0]] = GanttControl.AddTask(DateTime.Today, DateTime.Today.AddDays(1), "Job " + row[0]);
                    task.DurationType = TaskItem.DurationTypes.FullWorkingDays;
                    // A request of 4 against a capacity of 12 assigns 4 / 12, about 0.333; a
                    // request of 0 assigns nothing.
                    for (int i = 0; i < resources.Length; i++)
                        if (row[3 + i] > 0)
                            task.AddOrUpdateResource(resources[i], (double)row[3 + i] / capacities[i]);
                    // After the resources, as the task dialog sets it (in an edit, whose end fits the
                    // work to it): a further resource of a fixed-units task shortens the task.
                    task.BeginEdit();
                    task.Duration = TimeSpan.FromDays(row[2]);
                    task.EndEdit();
                    // A duration of 0 makes the job a milestone.
                    task.IsMilestone = row[2] == 0;
                }
                // A precedence row holds job, mode count, successor count and then the successors.
                // So "1 1 3 2 3 4" makes jobs 2, 3 and 4 depend on job 1.
                foreach (int[] row in section("PRECEDENCE RELATIONS:"))     // job, modes, count, successors
                    foreach (int successor in row.Skip(3))
                        tasks[successor].AddOrUpdateDependency(tasks[row[0]]);
                GanttControl.ResumeItemLayout(true);
                // All tasks start today, so aligning them ASAP spreads them along their links.
                GanttControl.AlignProjectASAP();
                // The history is cleared, so undo cannot take the loaded instance apart.
                GanttControl.HistoryClear();
                GanttControl.ZoomToFit();
                ResetAllBindings();
            }
        }

        /// <summary>
        /// Runs step after step, keeping the window responsive, until a step reports that it is
        /// done or Cancel is chosen.
        /// </summary>
        private void RunTest(string key, Func<bool> step)
        {
            // Cancel is cleared here, so a Cancel chosen before this call does not stop the new
            // run.
            m_TestRunning = true;
            m_CancelTest = false;
            UpdateMenu();
            // The status text is looked up in the resources by the test's key.
            ShowStatus(Resources.SelfTests + Resources.ResourceManager.GetString(key), false, true);
            try
            {
                // The flag is checked before each step, and a step returning false ends the loop.
                // DoEvents processes clicks, including Cancel. The repeated random-data step
                // returns ++times < 10, so it runs 10 times.
                while (!m_CancelTest && step())
                    Application.DoEvents();
            }
            finally
            {
                // Reset even when a step throws, so Cancel is disabled again and the menu is
                // refreshed.
                m_TestRunning = false;
                ShowStatus();
                UpdateMenu();
                // The steps change items without a repaint of the chart.
                GanttControl.Invalidate();
            }
        }

        /// <summary>Undoes all steps, redoes them, and tells how long it took.</summary>
        private void TestUndoRedo()
        {
            // The elapsed time is read when the message is built, so it covers both loops.
            Stopwatch watch = Stopwatch.StartNew();
            int undone = 0, redone = 0;
            // Step runs only while undo is possible, and it always returns true, so the loop ends
            // when CanUndo is false or Cancel is chosen. Cancel ends only this loop, because the
            // next RunTest clears the flag and starts redoing.
            RunTest("mnuTestUndoRedoStopwatch", () => GanttControl.CanUndo && Step(GanttControl.Undo, ref undone));
            RunTest("mnuTestUndoRedoStopwatch", () => GanttControl.CanRedo && Step(GanttControl.Redo, ref redone));
            Program.InfoMsgBox(string.Format("{0}: {1} {2}, {3} {4}, {5} ms", Resources.mnuTestUndoRedoStopwatch, Resources.mnuUndo, undone,
                                             Resources.mnuRedo, redone, watch.ElapsedMilliseconds));
        }

        /// <summary>
        /// Counts each action and returns true, so the stopping condition stays with the caller's
        /// Can check.
        /// </summary>
        private static bool Step(Action action, ref int count)
        {
            action();
            count++;
            return true;
        }

        private bool DeleteRandomTask()
        {
            // The test ends once no tasks are left.
            if (GanttControl.Tasks.Count == 0)
                return false;
            // Clears the selection so that exactly one task is deleted.
            GanttControl.SelectNone();
            GanttControl.SelectItem(GanttControl.Tasks[ThreadSafeRandom.Next(GanttControl.Tasks.Count)]);
            GanttControl.DeleteSelectedItems();
            return true;
        }

        private bool MoveRandomTask()
        {
            if (GanttControl.Tasks.Count == 0)
                return false;
            TaskItem task = GanttControl.Tasks[ThreadSafeRandom.Next(GanttControl.Tasks.Count)];
            // An undo point is set before each move.
            GanttControl.HistorySetUndoPoint();
            task.BeginEdit();
            task.StartDate = task.StartDate.AddDays(ThreadSafeRandom.Next(-5, 6));
            task.EndEdit(true);
            return true;
        }

        #endregion
    }
}
