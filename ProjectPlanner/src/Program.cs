/*
 * Sets up and runs the Windows Forms application. Main picks a data home folder, creates its
 * subfolders and opens the settings INI file there, then chooses the UI language and number
 * formats from that file before it shows the splash and builds the main form. The setting helpers
 * all go through the shared m_IniFile and fall back to defaults, or do nothing, while it is null,
 * so InitProgramFolders must run before any setting is used. The message box helpers share
 * DialogTitle as their caption. Global exception handlers log and show errors, and which handlers
 * are attached depends on whether a debugger is attached.
 */
using IS.Foundation;
using IS.Gantt.PppClient;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Serilog;

namespace ProjectPlanner
{
    internal static class Program
    {
        #region Fields

        /// <summary>
        /// Base caption for message boxes and the error form; read only through DialogTitle.
        /// </summary>
        private static string m_DialogTitle = "IS-ProjectPlanner Pro 2024";
        public static string VersionSuffix = "";
        /// <summary>
        /// Created in Main before the culture is chosen; its LanguageCodes list decides whether the
        /// stored GUI language is accepted.
        /// </summary>
        public static clsLanguageSelection LanguageSelection = null;

        internal const string EncryptionEntropySource = "ENCRYPTION_ENTROPY_PLACEHOLDER";

        /// <summary>
        /// Returned by the token delegate that Main hands to Logging.
        /// </summary>
        internal const string LogToken = "LOG_TOKEN_PLACEHOLDER";

        //licensing information

        internal static bool IsLicensed = true;
        /// <summary>
        /// Of the licensing fields, only IsLicensed is read in this class, by DialogTitle.
        /// </summary>
        internal static bool IsExpired = false;
        internal static string LicenseUser = "";
        internal static int NumLicenses = 100;
        internal static DateTime LicenseDate = DateTime.MaxValue;
        internal static DateTime LicenseDateRequired = new DateTime(2015, 1, 1);     //needed version date
        internal static DateTime LicenseDateExpiration = new DateTime(2055, 1, 1);    //expiration date
        internal static string LicKeyHash = "";

        //local variables
        private static bool m_IsRemovableDisk = false;
        /// <summary>
        /// Stays null unless InitProgramFolders finds the exe on a removable drive; DataHomeDir
        /// uses the personal folder while it is null or empty.
        /// </summary>
        private static string m_DataHomeDir = null;

        //Settings Ini file handling
        private static IS.Foundation.IniFile m_IniFile = null;
        /// <summary>
        /// Latches after the first failed INI read or write, so later failures are swallowed
        /// without another message box.
        /// </summary>
        private static bool IniReadWriteExceptionWasShown = false;

        //Global Forms
        public static MainForm fMainForm;
        /// <summary>
        /// Set only when the splash is shown; Main closes and disposes it after MainForm is built
        /// but leaves the field set.
        /// </summary>
        public static frmSplash fSplash;

        /// <summary>
        /// UI culture as found at startup, captured in Main before the GUILanguage setting replaces
        /// it.
        /// </summary>
        public static CultureInfo StartUpUICulture;


        #endregion Fields

        #region Properties

        public static string DialogTitle
        {
            get
            {
                // An unlicensed state adds " (Demo)" to every caption that uses this property.
                if (IsLicensed)
                {
                    return m_DialogTitle;
                }
                else
                    return m_DialogTitle + " (Demo)";
            }
        }

        public static bool IsRemovableDisk { get { return m_IsRemovableDisk; } }

        public static string DataHomeDir
        {
            get
            {
                try
                {
                    // If the personal folder lookup throws, the message is shown and the field is
                    // returned, which may then be null.
                    if (m_DataHomeDir.IsNullOrEmpty())
                    {
                        return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ProjectPlanner";
                    }
                }
                catch (Exception e)
                {
                    ErrMsgBox(e);
                }
                return m_DataHomeDir;
            }
        }

        public static string DataProjectDir
        {
            // The subfolder paths are rebuilt from DataHomeDir on every read, so they follow
            // m_DataHomeDir once InitProgramFolders has set it.
            get { return DataHomeDir + "\\Projects"; }
        }

        public static string DataTemplatesDir
        {
            get { return DataHomeDir + "\\Templates"; }
        }

        public static string DataSettingsDir
        {
            get { return DataHomeDir + "\\Settings"; }
        }

        public static string LogfileDir
        {
            get { return DataHomeDir + "\\Logfiles"; }
        }

        /// <summary>
        /// Set to true only by MakeDir, when the log folder did not yet exist.
        /// </summary>
        public static bool FirstRun
        { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns true when the folder already exists or is created. It returns false for null or
        /// empty input, and also after showing the message when creation fails.
        /// </summary>
        public static bool MakeDir(string strPath)
        {
            if (strPath == null)
            {
                return false;
            }

            if (strPath.Length == 0)
            {
                return false;
            }

            // The path is passed through Strings.BackSlash before both the existence check and the
            // comparison with LogfileDir.
            strPath = IS.Foundation.Strings.BackSlash(strPath, false);

            if (System.IO.Directory.Exists(strPath))
            {
                return true;
            }

            // A missing log folder counts as the first run on this data folder; the flag is set
            // before creation, so it stays true even if creation then fails.
            if (strPath == LogfileDir)
                FirstRun = true;

            //create directory if necessary
            try
            {
                System.IO.Directory.CreateDirectory(strPath);
            }
            catch (Exception e)
            {
                ErrMsgBox(e.Message);
                return false;
            }
            return true;
        }

        //First Program Initialization
        public static bool InitProgramFolders()
        {
            try
            {
                #region Program Path -> Drive -> Exe on removable drive

                //Read program working directory
                string strProgramPath = Strings.ApplicationPath(false);

                //If we are on drive C probably installed folder is there
                if (strProgramPath.ToLowerInvariant().StartsWith("c"))
                {
                    m_IsRemovableDisk = false;
                }
                else
                {
                    // Drives are detected before the program path is tested against them.
                    DriveInfo.DetectDrives();

                    m_IsRemovableDisk = DriveInfo.IsRemovableDiskPath(strProgramPath);

                    //use user directory for data
                    if (m_IsRemovableDisk)
                    {
                        // StrLeft keeps the drive letter and colon, so an exe under E:\Apps gives
                        // E:\Documents\ProjectPlanner.
                        m_DataHomeDir = Strings.StrLeft(strProgramPath, 2) + "\\Documents\\ProjectPlanner";
                    }
                }

                #endregion
            }
            catch (Exception)
            {
                //Intensional do nothing.
            }

            try
            {
                bool bOK;

                //Create home dir if not exists
                if (MakeDir(DataHomeDir))
                {
                    // Subfolders are tried only once the home folder exists. The &= chain still
                    // attempts every folder after a failure, and the result is true only if all
                    // four succeed.
                    bOK = MakeDir(DataSettingsDir);
                    bOK &= MakeDir(DataProjectDir);
                    bOK &= MakeDir(DataTemplatesDir);
                    bOK &= MakeDir(LogfileDir);

                    // The INI file is opened even when a subfolder failed, so settings can still
                    // work.
                    m_IniFile = new IS.Foundation.IniFile(DataSettingsDir + "\\ProjectPlanner.ini");

                    return bOK;
                }
            }
            catch (Exception)
            {
                //Intensional do nothing.
            }
            // Reached when the home folder cannot be made or an exception occurs; m_IniFile then
            // stays null and every setting read returns its default.
            return false;
        }

        //Read Ini File Setting
        public static object GetMySetting(SettingsSections Section, string ValueKey, object DefaultValue)
        {
            // Without an open INI file the caller's default comes back unchanged.
            if (m_IniFile == null)
            {
                return DefaultValue;
            }

            // INIRead takes the default as a string; a null DefaultValue is passed as null.
            string strDefVal = null;
            if (DefaultValue != null)
            {
                strDefVal = DefaultValue.ToString();
            }

            object oRetval = null;

            try
            {
                oRetval = m_IniFile.INIRead(Section.ToString(), ValueKey, strDefVal);
            }
            catch (Exception e)
            {
                if (!IniReadWriteExceptionWasShown)
                {
                    ErrMsgBox(e);
                    IniReadWriteExceptionWasShown = true;
                }
                oRetval = null;
            }

            if (oRetval == null)
            {
                // A failed or null read returns the original DefaultValue object rather than its
                // string form.
                oRetval = DefaultValue;
            }
            return oRetval;
        }

        //Write Ini File Setting
        public static void SaveMySetting(SettingsSections Section, string ValueKey, object Value)
        {
            if (m_IniFile == null)
            {
                return;
            }

            // A null value is written as an empty string.
            string strValue = "";
            if (Value != null)
            {
                strValue = Value.ToString();
            }

            try
            {
                m_IniFile.INIWrite(Section.ToString(), ValueKey, strValue);
            }
            catch (Exception e)
            {
                if (!IniReadWriteExceptionWasShown)
                {
                    ErrMsgBox(e);
                    IniReadWriteExceptionWasShown = true;
                }
            }
        }

        //Delete Ini Setting
        public static void DeleteMySetting(SettingsSections Section, string ValueKey)
        {
            // No-op without an INI file; unlike reads and writes, failures here are not caught.
            if (m_IniFile != null)
            {
                m_IniFile.INIDelete(Section.ToString(), ValueKey);
            }
        }

        //Clear Ini-Section
        public static void ClearMySettingSection(SettingsSections Section)
        {
            if (m_IniFile != null)
            {
                m_IniFile.INIDelete(Section.ToString());
            }
        }

        //mouse cursor to wait...
        public static void CursorWait()
        {
            // Main sets the wait cursor before the slow folder, culture and MainForm setup.
            Cursor.Current = Cursors.WaitCursor;
        }

        //mouse cursor to default...
        public static void CursorDefault()
        {
            Cursor.Current = Cursors.Default;
        }

        public static void ErrMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ErrMsgBox(Exception ex)
        {
            if (ex != null)
            {
                // Only the innermost exception's message is shown; a null exception shows nothing.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                ErrMsgBox(ex.Message);
            }
        }

        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void WarningMsgBox(string S)
        {
            MessageBox.Show(S, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult QuestionMsgBox(string S)
        {
            return MessageBox.Show(S, DialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        //open any URL in System Browser
        public static void OpenURL(string strURL)
        {
            // An empty string is skipped. Otherwise Process.Start hands the address to the shell,
            // and any failure is shown as a message.
            if (strURL != "")
            {
                try
                {
                    Process.Start(strURL);
                }
                catch (Exception e)
                {
                    ErrMsgBox(e.Message);
                }
            }
        }

        #endregion Methods

        #region Enums

        //the section tags in the ini file
        public enum SettingsSections
        {
            /// <summary>
            /// Member names become INI section names through ToString, so renaming one makes
            /// existing settings in that section unreadable.
            /// </summary>
            Program,
            GanttSettings,
            Window,
            SqlServer,
            PppClient,
            Licensing,
            MRU
        }

        #endregion Enums

        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        private static void Main(string[] args)
        {
            IS.Foundation.Logging.ShowDetailedLoggingOptions = false;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CursorWait();

            // Must come before LogfileDir is handed to Logging and before any setting is read,
            // since both depend on the data folder and m_IniFile.
            InitProgramFolders();

            IS.Foundation.Logging.LogFilePath = LogfileDir;
            IS.Foundation.Logging.Token = () => LogToken;
            IS.Foundation.Logging.ProgramVersion = Application.ProductVersion.ToString();

            //Culture info
            StartUpUICulture = Thread.CurrentThread.CurrentUICulture;
            string strStartUp = StartUpUICulture.TwoLetterISOLanguageName;
            // The two-letter code "zh" is widened to "zh-CHS", the form checked against the
            // language list.
            if (strStartUp == "zh")
                strStartUp = "zh-CHS";
            // A stored GUILanguage wins; with none, the system UI language is the default.
            string strLang = Program.GetMySetting(SettingsSections.Program, "GUILanguage", strStartUp).SafeString();

            //Language Support
            LanguageSelection = new clsLanguageSelection();
            try
            {
                // Codes missing from the language list fall back to English. The result is also
                // made the default for threads created later.
                if (LanguageSelection.LanguageCodes.Contains(strLang))
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(strLang);
                }
                else
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                }
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            }
            catch (Exception)
            {
                // If building the culture throws, English is set on this thread only and the
                // default for new threads is left unchanged.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }


            //GUI Culture
            try
            {
                // When GUIFormats is true, dates and numbers follow the chosen UI language;
                // otherwise the system culture is kept. The default 0 is read through
                // SafeBool(false).
                if (Program.GetMySetting(SettingsSections.Program, "GUIFormats", 0).SafeBool(false))
                {
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
                }
                CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture;
            }
            catch (Exception)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
            }


            //only run the global error handler if we are NOT debugging
            if (!Debugger.IsAttached)
            {
                //Adding the exception handler event
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // These handlers are attached only without a debugger, so with one attached
                // unhandled exceptions stop in the debugger instead.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // Without a debugger every first-chance exception is logged, including handled
                // ones.
                AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException_Silent;
            }
            else
            {
                AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
            }


            // The splash appears unless the joined arguments contain "nosplash" anywhere, e.g.
            // "-nosplash" also matches.
            if (args.Length == 0 || string.Join(" ", args).IndexOf("nosplash") < 0)
            {
                fSplash = new frmSplash();
                fSplash.ShowInTaskbar = false;
                fSplash.Show();
                // Lets the splash paint once now, because the MainForm constructor below blocks
                // the UI thread (under Mono, Update alone paints nothing before that).
                Application.DoEvents();
            }

            //Start the Application Form
            fMainForm = new MainForm();

            // The splash stays up until the MainForm constructor has returned.
            if (fSplash != null)
            {
                fSplash.Close();
                fSplash.Dispose();
            }

            // The message filter is registered before the message loop starts, so it sees messages
            // from the start.
            Application.AddMessageFilter(new UserIdleStateMachine.MessageFilter());

            Application.Run(fMainForm);
        }

        /// <summary>
        /// With logging on, a terminating exception is logged as Fatal and any other as Error. A
        /// logging failure is ignored, and then the full exception text is shown. With logging off,
        /// the error form is used instead.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (Logging.IsLogEnabled)
            {
                try
                {
                    if (e.IsTerminating)
                    {
                        Log.Fatal("Error: {Error}, Stack: {Stack}, ExceptionType: {Type}", e.ExceptionObject.ToString(), Concurrency.GetStackTrace(), "Unhandled");
                    }
                    else
                    {
                        Log.Error("Error: {Error}, Stack: {Stack}, ExceptionType: {Type}", e.ExceptionObject.ToString(), Concurrency.GetStackTrace(), "Unhandled");
                    }
                }
                catch (Exception)
                {
                    //Intional do nothing
                }
                ErrMsgBox(e.ExceptionObject.ToString());
            }
            else
            {
                ShowError(e.ExceptionObject.ToString());
            }
        }

        /// <summary>
        /// With logging on, only the innermost exception message is shown after logging. With
        /// logging off, the error form shows the full exception text.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (Logging.IsLogEnabled)
            {
                try
                {
                    Logging.LogError(e.Exception, "Thread");
                }
                catch (Exception)
                {
                    //Intional do nothing
                }
                ErrMsgBox(e.Exception);
            }
            else
            {
                ShowError(e.Exception.ToString());
            }
        }


        /// <summary>
        /// Adds the caption and product version in front of the error. The form is owned by the
        /// main form only while that form exists and is not disposed.
        /// </summary>
        private static void ShowError(string strError)
        {
            IS.ErrorHandler.GlobalErrorHandlerForm fe = new IS.ErrorHandler.GlobalErrorHandlerForm();
            fe.ErrorMessage = DialogTitle + " - " + Application.ProductVersion.ToString() + "\r\n\r\n" + strError;
            if (fMainForm == null || fMainForm.IsDisposed)
            {
                fe.ShowDialog();
            }
            else
            {
                fe.ShowDialog(fMainForm);
            }
            fe.Dispose();
        }

        /// <summary>
        /// Logs every first-chance exception except refused connections. Cancellations are logged
        /// too, unlike in the debugger variant; any failure while logging is swallowed so the
        /// handler never throws.
        /// </summary>
        private static void CurrentDomain_FirstChanceException_Silent(object sender, FirstChanceExceptionEventArgs e)
        {
            try
            {
                if (!(e.Exception is System.Net.Sockets.SocketException) || (e.Exception as System.Net.Sockets.SocketException).ErrorCode != 10061 /* Connection refused -> Possibly with IIS Express */) Logging.LogError(e.Exception, "FirstChance");
            }
            catch (Exception)
            {
                //Intentionally do nothing.
            }
        }

        /// <summary>
        /// Used with a debugger attached. It also skips null arguments and
        /// OperationCanceledException, so cancellations do not flood the log.
        /// </summary>
        private static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e)
        {
            try
            {
                if (e != null && e.Exception != null && !(e.Exception is System.OperationCanceledException))
                {
                    if (!(e.Exception is System.Net.Sockets.SocketException) || (e.Exception as System.Net.Sockets.SocketException).ErrorCode != 10061 /* Connection refused -> Possibly with IIS Express */) Logging.LogError(e.Exception, "FirstChance");
                }
            }
            catch (Exception)
            {
                //Intentionally do nothing.
            }
        }
    }
}
