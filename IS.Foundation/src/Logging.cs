using System;
using System.IO;
using System.Reflection;
using Serilog;
using Serilog.Events;

namespace IS.Foundation
{
    /// <summary>
    /// The program's log. <see cref="SetupLogging"/> points Serilog's shared logger (Log.Logger) at
    /// daily files under <see cref="LogFilePath"/>; until then, and while logging is off, every
    /// Log... call is dropped.
    /// </summary>
    public static class Logging
    {
        #region Enums

        public enum LogTargets
        {
            None,
            File
        }

        #endregion

        #region Fields

        private const string m_OutputTemplate =
            "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {ProgramVersion} {SourceContext}: {Message:lj}{NewLine}{Exception}";

        private static readonly object m_SyncObject = new object();
        private static bool m_IsLogEnabled;

        #endregion

        #region Properties

        /// <summary>Whether the settings page offers level and target; otherwise it logs Information to a file.</summary>
        public static bool ShowDetailedLoggingOptions { get; set; } = true;

        /// <summary>The folder of the log files (the temp folder when not set).</summary>
        public static string LogFilePath { get; set; }

        /// <summary>Gives the program's log token; kept for the program, not written to the files.</summary>
        public static Func<string> Token { get; set; }

        /// <summary>Written into every log line.</summary>
        public static string ProgramVersion { get; set; }

        public static bool IsLogEnabled
        {
            get { return m_IsLogEnabled; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the shared logger: with logging enabled, a real level and the File target it
        /// writes files named &lt;program&gt;-yyyyMMdd.log; otherwise nothing is logged.
        /// </summary>
        public static void SetupLogging(bool loggingEnabled, LogLevels logLevel, LogTargets logTarget)
        {
            lock (m_SyncObject)
            {
                Log.CloseAndFlush();
                m_IsLogEnabled = false;
                if (!loggingEnabled || logTarget != LogTargets.File || logLevel == LogLevels.None || logLevel == LogLevels.Off)
                {
                    return;
                }

                string folder = string.IsNullOrEmpty(LogFilePath) ? Path.GetTempPath() : LogFilePath;
                Assembly entry = Assembly.GetEntryAssembly();
                string fileName = (entry != null ? entry.GetName().Name : "IS.Foundation") + "-.log";
                Log.Logger = new LoggerConfiguration()
                    .MinimumLevel.Is(ToSerilogLevel(logLevel))
                    .Enrich.WithProperty("ProgramVersion", ProgramVersion ?? string.Empty)
                    .WriteTo.File(Path.Combine(folder, fileName), outputTemplate: m_OutputTemplate,
                                  rollingInterval: RollingInterval.Day, retainedFileCountLimit: 31)
                    .CreateLogger();
                m_IsLogEnabled = true;
            }
        }

        public static void LogError(Exception ex)
        {
            Log.Error(ex, "{ExceptionType}: {Error}", ex.GetType().Name, ex.Message);
        }

        /// <summary>
        /// Logs <paramref name="messageTemplate"/> (a Serilog template filled from
        /// <paramref name="args"/>) for <paramref name="sender"/>; when the sender is an exception,
        /// the exception is logged with the text as its context (e.g. "Inline").
        /// </summary>
        public static void LogError(object sender, string messageTemplate, params object[] args)
        {
            Write(LogEventLevel.Error, sender, messageTemplate, args);
        }

        public static void LogWarning(object sender, string messageTemplate, params object[] args)
        {
            Write(LogEventLevel.Warning, sender, messageTemplate, args);
        }

        private static void Write(LogEventLevel level, object sender, string messageTemplate, object[] args)
        {
            ILogger logger = sender == null ? Log.Logger : Log.ForContext("SourceContext", sender.GetType().FullName);
            logger.Write(level, sender as Exception, messageTemplate, args ?? new object[0]);
        }

        private static LogEventLevel ToSerilogLevel(LogLevels level)
        {
            switch (level)
            {
                case LogLevels.Verbose: return LogEventLevel.Verbose;
                case LogLevels.Debug: return LogEventLevel.Debug;
                case LogLevels.Information: return LogEventLevel.Information;
                case LogLevels.Warning: return LogEventLevel.Warning;
                case LogLevels.Fatal: return LogEventLevel.Fatal;
                default: return LogEventLevel.Error;
            }
        }

        #endregion
    }
}
