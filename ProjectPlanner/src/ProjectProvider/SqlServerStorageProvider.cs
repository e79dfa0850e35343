/*
 * Connects the planner to a SQL Server database through a GanttSqlDB object and carries out the
 * storage operations with dialogs and the main form. Connect and CreateNewDatabase build the
 * GanttSqlDB the first time they run. They load its saved settings into a dialog and write the
 * user's choices back before any connection is attempted. After Connect succeeds, the Gantt
 * control is cleared. The main form is then asked to open a project if the database holds any;
 * otherwise only the global data is read. Open, Save, DeleteProject and the read methods all use
 * that same SqlDB instance without checking for null, so they expect a prior Connect, and they
 * reset the status bar in finally blocks so it is cleared even after an error.
 */
using IS.Gantt.CommandApi;
using IS.Gantt.Dialogs;
using IS.Gantt.SqlServer;
using IS.Gantt.SqlServer.Dialogs;
using IS.Foundation;
using System;
using System.Data;
using System.Windows.Forms;

using Properties = ProjectPlanner.Properties;

namespace ProjectPlanner.ProjectProvider
{
    public class SqlServerStorageProvider : StorageProviderBase
    {
        #region Variables
        /// <summary>
        /// Null until the first Connect or CreateNewDatabase, then kept across disconnects so the
        /// saved server and login stay loaded; the properties below treat null as not connected and
        /// not new.
        /// </summary>
        public GanttSqlDB SqlDB { get; set; }
        #endregion

        #region Properties
        public bool SqlDBConnected
        {
            get
            {
                return SqlDB != null ? SqlDB.IsConnected : false;
            }
        }

        /// <summary>
        /// The database counts as new when no catalog has been chosen, as after DropDatabase clears
        /// DBCatalog; with no SqlDB the result is false.
        /// </summary>
        public override bool IsNew
        {
            get
            {
                return SqlDB != null ? SqlDB.DBCatalog.IsNullOrEmpty() : false;
            }
        }

        /// <summary>
        /// Maps the ADO.NET connection state onto three provider states: Broken counts as Closed,
        /// and Executing or Fetching count as Open, so a running query still reports an open
        /// provider.
        /// </summary>
        public override ProjectProviderReadyStates ReadyState
        {
            get
            {
                if (SqlDB == null || SqlDB.DBConn == null)
                    return ProjectProviderReadyStates.Closed;

                switch (SqlDB.DBConn.State)
                {
                    case ConnectionState.Closed:
                    case ConnectionState.Broken:
                        return ProjectProviderReadyStates.Closed;
                    case ConnectionState.Connecting:
                        return ProjectProviderReadyStates.Connecting;
                    case ConnectionState.Open:
                    case ConnectionState.Executing:
                    case ConnectionState.Fetching:
                        return ProjectProviderReadyStates.Open;
                    default:
                        return ProjectProviderReadyStates.Closed;
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Declares incremental saving but no real-time updates; SaveRealTime below just returns
        /// true.
        /// </summary>
        public SqlServerStorageProvider() : base()
        {
            SupportsIncrementalUpdates = true;
            SupportsRealTimeUpdates = false;
            RealTimeUpdatesEnabled = false;
        }
        #endregion

        #region Methods
        public override bool Connect()
        {
            // Unsaved changes are settled first; if the user cancels, the method returns false and
            // nothing connects.
            if (!Program.fMainForm.ProjectProviders.AskSave())
                return false;

            // Built once; the script paths sit in the sql subfolder of the application folder, for
            // example <appdir>\sql\CreateDatabase.sql.
            if (SqlDB == null)
            {
                SqlDB = new GanttSqlDB();
                SqlDB.SetUpPasswordEncryption(Program.EncryptionEntropySource);
                SqlDB.SqlCreateScriptPath = Strings.ApplicationPath(false) + @"\sql\CreateDatabase.sql";
                SqlDB.SqlUpdateScriptPath = Strings.ApplicationPath(false) + @"\sql\UpdateDatabase.sql";
            }

            // Reloads the stored server, login and catalog so the dialog opens prefilled with the
            // last values used.
            SqlDB.LoadSettings();
            var dlg = new SqlServerConnectDialog() { Server = SqlDB.DBServer, ConnectionTimeout = SqlDB.ConnectionTimeout, SavePasswords=SqlDB.DBSavePasswords, Password=SqlDB.DBPassword,  UserName=SqlDB.DBUser };
            if (SqlDB.DBWinSecurity)
                dlg.SQLAuth = SQLAuthTypes.WindowsAuthentication;
            else
                dlg.SQLAuth = SQLAuthTypes.SQLServerAuthentication;

            bool bConnected = false;
            // Shows the dialog again until a connection succeeds or the user cancels; a false
            // result or an exception starts another pass with the values just entered.
            while (!bConnected)
            {
                // Refreshed on every pass from SqlDB, which by then holds the catalog typed in the
                // previous attempt.
                dlg.Database = SqlDB.DBCatalog;
                dlg.ShowDialog(Program.fMainForm);
                Program.fMainForm.Update();

                if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                SqlDB.DBServer = dlg.Server;
                SqlDB.DBCatalog = dlg.Database;
                // Windows authentication blanks the stored user and password so no SQL login is
                // kept alongside it.
                SqlDB.DBWinSecurity = dlg.SQLAuth == SQLAuthTypes.WindowsAuthentication;
                if (SqlDB.DBWinSecurity)
                {
                    SqlDB.DBPassword = "";
                    SqlDB.DBUser = "";
                }
                else
                {
                    SqlDB.DBPassword = dlg.Password;
                    SqlDB.DBUser = dlg.UserName;
                }
                SqlDB.DBSavePasswords = dlg.SavePasswords;
                // Settings are saved before the connection attempt, so even a server that then
                // fails to connect is remembered.
                SqlDB.SaveSettings();

                Program.fMainForm.ShowStatus(Properties.Resources.Status_ConnectingSQL, true, true);
                bConnected = false;

                try
                {
                    bConnected = SqlDB.Connect();
                    if (bConnected)
                    {
                        // Notify parent of Current Provider
                        this.Parent.SetCurrentProvider(this.GetType());
                            
                            // The previous project's data, modified flag and undo history are
                            // discarded before anything is read from the new database.
                            Program.fMainForm.GanttControl.ClearData();
                        Program.fMainForm.LoadGanttSettings();
                        Program.fMainForm.GanttControl.ResetModified();
                        Program.fMainForm.GanttControl.HistoryClear();
                        // If the database holds projects, the main form is asked to open one; if
                        // it holds none, only the global data is read into the control.
                        if (SqlDB.ProjectCount > 0)
                        {
                            Program.fMainForm.ShowStatus();
                            Program.fMainForm.InvokeOpen();
                        }
                        if (SqlDB.ProjectCount == 0)
                        {
                            Program.fMainForm.ShowStatus(Properties.Resources.Status_ReadingSQL, true, true);
                            SqlDB.ReadDBGlobal(Program.fMainForm.GanttControl);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception counts as a failed attempt, so the loop shows the dialog again.
                    Program.ErrMsgBox(e);
                    bConnected = false;
                }
                finally
                {
                    Program.fMainForm.ShowStatus();
                    Program.fMainForm.ShowDBConnectionStatus();
                    Program.fMainForm.UpdateMenu();
                }
                }
                else
                {
                    Program.fMainForm.ShowDBConnectionStatus();
                    Program.fMainForm.UpdateMenu();
                    Program.fMainForm.ShowStatus();
                    // Cancel leaves the loop with no connection made.
                    break;
                }
            }
            Program.fMainForm.ClearStatus();
            dlg.Dispose();
            dlg = null;
                
            // Reached both after a successful connection and after a cancel; only a declined save
            // prompt makes Connect return false.
            return true;
        }

        public override bool Disconnect()
        {
            // With nothing connected there is nothing to close, so the save prompt is skipped and
            // the method reports success.
            if (SqlDB == null || !SqlDB.IsConnected)
                    return true;

            // Declining the save prompt keeps the connection open and returns false.
            if (!Parent.AskSave())
                return false;

            // After the connection closes, the control is reloaded with default settings and item
            // images, leaving an empty, unmodified project with no undo history.
            SqlDB.Disconnect();
            Parent.ResetCurrentProvider();
                Program.fMainForm.GanttControl.ClearData();
            Program.fMainForm.LoadGanttSettings();
            Program.fMainForm.GanttControl.Controller.SettingsController.ReloadItemImagesFromFolder();
            Program.fMainForm.GanttControl.ResetModified();
            Program.fMainForm.GanttControl.HistoryClear();
        Program.fMainForm.ShowDBConnectionStatus();
        Program.fMainForm.UpdateMenu();
            return true;
        }

        public override bool Open()
        {
            Program.CursorWait();

            var infos = new System.Collections.Generic.List<ProjectInfo>();
            try
            {
                // If fetching the project list fails, Open returns false before any dialog
                // appears.
                infos = SqlDB.GetProjects();
            }
            catch (Exception e)
            {
                IS.Gantt.Helpers.ErrMsgBox(e.Message);
                return false;
            }

            var key = "";
            var dlg = new SelectProjectDialog(true);
            // Preselects the project currently loaded in the control.
            dlg.ProjectKey = Program.fMainForm.GanttControl.Project.Key;
            dlg.FillProjects(infos.ToArray());
            if (dlg.ShowDialog(Program.fMainForm) == System.Windows.Forms.DialogResult.OK)
                key = dlg.ProjectKey;
            dlg.Dispose();

            // An empty key means the dialog was cancelled; Open then returns false and leaves the
            // control untouched.
            if (key != "")
            {
                Program.fMainForm.tabMain.SelectedTab = Program.fMainForm.tabMain.tabGantt;
                Program.fMainForm.Update();
                try
                {
                        Program.fMainForm.ShowStatus(Properties.Resources.Status_ReadingSQL, true, true);
                     // Reads the chosen project into the Gantt control; the finally block still
                     // resets status, bindings and menu if the read throws.
                     SqlDB.ReadDB(Program.fMainForm.GanttControl, key);
                }
                catch (Exception e)
                {
                    Program.ErrMsgBox(e);
                    return false;
                }
                finally
                {
                    Program.fMainForm.ClearStatus();
                    Program.fMainForm.ResetAllBindings();
                        Program.fMainForm.UpdateMenu();
                }

                return true;
            }
            return false;
        }

        public override bool New()
        {
            // Starting a new project needs no database work, so this always succeeds.
            return true;
        }

        public override bool Close()
        {
            // Closes only the connection, without the save prompt or control reset that Disconnect
            // performs.
            if (SqlDB != null)
                SqlDB.Disconnect();

            return true;
        }

        public override bool Save()
        {
            // Uses the SQL login when one is set and Windows authentication is off; otherwise the
            // Windows account name is used for the created and changed stamps.
            string user = "";
            if (SqlDB.DBUser != "" && !SqlDB.DBWinSecurity)
                user = SqlDB.DBUser;
            else
                user = DatabaseHelpers.WindowsUser();

            try
            {
                // A project with a blank name, or whose key is not yet in the database, is saved
                // for the first time: the user must name it and the created stamps are set.
                // Cancelling the name dialog aborts the save.
                if (Program.fMainForm.GanttControl.Project.Text.Trim() == "" || !SqlDB.ProjectExists(Program.fMainForm.GanttControl.Project.Key))
                {
                    var form = new ProjectNameDialog(Program.fMainForm.GanttControl.Project);
                    var res = form.ShowDialog(Program.fMainForm) == DialogResult.OK;
                    form.Dispose();
                    form = null;
                    if (!res)
                        return false;

                    Program.fMainForm.GanttControl.Project.SetProperty("created", DateTime.Now);
                    Program.fMainForm.GanttControl.Project.SetProperty("created by", user);
                }
                // The changed stamps are set on every save, before the write, so they are stored
                // with the project.
                Program.fMainForm.GanttControl.Project.SetProperty("changed", DateTime.Now);
                Program.fMainForm.GanttControl.Project.SetProperty("changed by", user);
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
                return false;
            }

                Program.fMainForm.ShowStatus(Properties.Resources.Status_WritingSQL, true, true);
            try
            {
                // Writes the control's project to the database; on an error the method returns
                // false, but status and menu are still reset.
                SqlDB.UpdateDB(Program.fMainForm.GanttControl);
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
                return false;
            }
            finally
            {
                Program.fMainForm.ClearStatus();
                Program.fMainForm.UpdateMenu();
            }
            return true;
        }

        public override bool SaveRealTime()
        {
            return true;
        }

        public override bool SaveProjectSettings()
        {
            return true;
        }

        protected override void CleanupManagedResources()
        {
            // The base cleanup disposes the observer; SqlDB is disposed afterwards.
            base.CleanupManagedResources();

            if (SqlDB != null)
                SqlDB.Dispose();
        }

        public void CreateNewDatabase()
        {
            // An open connection is closed first, with the same save prompt; declining it stops
            // here.
            if (SqlDBConnected && !Disconnect())
                return; // Failure disconnecting from Existing database

            var dlg = new CreateNewDatabaseDialog();
            dlg.SetUpPasswordEncryption(Program.EncryptionEntropySource);
            if (SqlDB == null)
            {
                SqlDB = new GanttSqlDB();
                SqlDB.SetUpPasswordEncryption(Program.EncryptionEntropySource);
                SqlDB.SqlCreateScriptPath = Strings.ApplicationPath(false) + @"\sql\CreateDatabase.sql";
                SqlDB.SqlUpdateScriptPath = Strings.ApplicationPath(false) + @"\sql\UpdateDatabase.sql";
            }

            SqlDB.LoadSettings();
            dlg.Server = SqlDB.DBServer;
            dlg.Password = SqlDB.DBPassword;
            dlg.UserName = SqlDB.DBUser;
            if (SqlDB.DBWinSecurity)
                dlg.SQLAuth = SQLAuthTypes.WindowsAuthentication;
            else
                dlg.SQLAuth = SQLAuthTypes.SQLServerAuthentication;
            dlg.SavePasswords = SqlDB.DBSavePasswords;
            // The dialog receives the stored server, the login and the create script, and it
            // creates the database itself.
            dlg.SqlScriptPath = SqlDB.SqlCreateScriptPath;
            dlg.ShowDialog(Program.fMainForm);
            var connected = dlg.DatabaseCreated;
            dlg.Dispose();
            dlg = null;

            // Only when the dialog reports that a database was created does the main form start a
            // new connect.
            if (connected)
                Program.fMainForm.InvokeSqlServerConnect();
        }

        public void DropDatabase()
        {
            if (!SqlDBConnected)
                return; // Not connected

            var dlg = new DropDatabaseDialog();
            dlg.GanttDB = SqlDB;
            var res = dlg.ShowDialog(Program.fMainForm) == DialogResult.OK;
            dlg.Dispose();
            dlg = null;

            // After a confirmed drop the stored catalog is cleared, so IsNew becomes true and the
            // next connect dialog opens with no database filled in.
            if (res)
            {
                SqlDB.DBCatalog = "";
                SqlDB.SaveSettings();
                Program.fMainForm.GanttControl.ClearData();
            }
            Program.fMainForm.ShowDBConnectionStatus();
            Program.fMainForm.UpdateMenu();
        }

        public void DeleteProject()
        {
            if (!SqlDBConnected)
                return;

            if (Program.QuestionMsgBox(Properties.Resources.Message_DropProject) != DialogResult.Yes)
                return;

            // Always deletes the project currently loaded in the control, and only after the user
            // answers Yes.
            var key = Program.fMainForm.GanttControl.Project.Key;
            try
            {
                    Program.fMainForm.ShowStatus(Properties.Resources.Status_WritingSQL, true, true);
                 SqlDB.DropProject(Program.fMainForm.GanttControl, key);
                Program.fMainForm.ShowStatus(Properties.Resources.Status_ReadingSQL, true, true);
                // Rereads the global data once the project is dropped; any error is shown and the
                // connection status is refreshed in either case.
                SqlDB.ReadDBGlobal(Program.fMainForm.GanttControl);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex);
            }
            finally
            {
                Program.fMainForm.ShowDBConnectionStatus();
                Program.fMainForm.ShowStatus();
                    Program.fMainForm.UpdateMenu();
                }
            }

        public override bool ReadGlobalData()
        {
            // Errors are shown in a message box and reported as false; the finally block resets
            // only the status text, not the menu.
            try
            {
                Program.fMainForm.ShowStatus(Properties.Resources.Status_ReadingSQL, true, true);
                SqlDB.ReadDBGlobal(Program.fMainForm.GanttControl);
                return true;
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
                return false;
            }
            finally
            {
                Program.fMainForm.ShowStatus();
            }
        }
        public override bool RefreshResourceAllocations()
        {
            try
            {
                Program.fMainForm.ShowStatus(Properties.Resources.SQLRefreshingResourceAllocations, true, true);
                // Same error handling as ReadGlobalData: the exception is shown, false is returned
                // and the status text is reset.
                SqlDB.RefreshResourceAllocationsFromOtherProjects(Program.fMainForm.GanttControl);
                return true;
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e);
                return false;
            }
            finally
            {
                Program.fMainForm.ShowStatus();
            }
        }
        #endregion Methods

        #region Strings
        public override string ToString()
        {
            // Shown as server\catalog, for example SRV01\Planning; with an empty catalog the text
            // ends in a backslash.
            return SqlDB.DBServer + "\\" + SqlDB.DBCatalog;
        }
        #endregion
    }
}
