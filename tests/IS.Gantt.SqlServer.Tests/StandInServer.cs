/*
 * Starts a separate SQL server process through dotnet with its own data folder and admin file. It
 * reads the port from the process's first output line and builds connection strings for that port.
 * Dispose kills the process and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using IS.Gantt.Tests;

namespace IS.Gantt.SqlServer.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the stand-in for SQL Server) on a free loopback port with a fresh database
    /// folder and an admin login of its own; stops it again on Dispose.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process m_Process;
        private readonly string m_Folder;

        public int Port { get; }
        public string Login => "admin";
        /// <summary>
        /// A new random password per instance, written together with the login into the admin file
        /// that the process is given.
        /// </summary>
        public string Password { get; } = Guid.NewGuid().ToString("N");

        public StandInServer()
        {
            m_Folder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Folder);
            string adminFile = Path.Combine(m_Folder, "admin.txt");
            File.WriteAllText(adminFile, Login + ":" + Password);
            // No port is chosen here; the port is parsed from the process output below.
            var info = new ProcessStartInfo("dotnet", "\"" + StandInOutput.Dll("SqlServer") + "\" 0 \"" + Path.Combine(m_Folder, "data") + "\" --admin-file \"" + adminFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            m_Process = Process.Start(info);
            string line = m_Process.StandardOutput.ReadLine() ?? throw new InvalidOperationException("The SQL Server stand-in did not start.");
            Port = int.Parse(Regex.Match(line, @"127\.0\.0\.1,(\d+)").Groups[1].Value);
        }

        /// <summary>
        /// Pooling=false opens a new physical connection each time, so no pooled connection is left
        /// pointing at a server that Dispose has killed.
        /// </summary>
        public string ConnectionString(string database) =>
            "Data Source=127.0.0.1," + Port + ";User ID=" + Login + ";Password=" + Password + ";Initial Catalog=" + database + ";Connect Timeout=15;Pooling=false";

        /// <summary>
        /// Kills the process if it is still running and waits for it to exit before deleting the
        /// folder it worked in.
        /// </summary>
        public void Dispose()
        {
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
            m_Process.Dispose();
            Directory.Delete(m_Folder, true);
        }
    }
}
