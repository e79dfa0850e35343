using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using IS.Gantt.Tests;

namespace IS.Gantt.PppClient.Tests
{
    /// <summary>
    /// Starts stubs/PppServer (the stand-in for the collaboration server) on a free loopback port
    /// with a fresh data folder and the users anna (password "secret") and root (administrator,
    /// password "rootpw"); stops it again on Dispose.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process m_Process;
        private readonly string m_Folder;

        public int Port { get; }

        public StandInServer()
        {
            m_Folder = Path.Combine(Path.GetTempPath(), "pppstandin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Folder);
            string usersFile = Path.Combine(m_Folder, "users.txt");
            File.WriteAllLines(usersFile, new[] { "anna:secret", "root:rootpw:admin" });
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var info = new ProcessStartInfo("dotnet", "\"" + StandInOutput.Dll("PppServer") + "\" " + Port + " \"" + usersFile + "\" \"" + Path.Combine(m_Folder, "data") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            m_Process = Process.Start(info);
            string line;
            while ((line = m_Process.StandardOutput.ReadLine()) != null && !line.Contains("listening"))
            {
            }
            if (line == null)
                throw new InvalidOperationException("The collaboration server stand-in did not start.");
            // the rest of its console output is read away so the server never blocks on it
            m_Process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
        }

        public void Dispose()
        {
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
            m_Process.Dispose();
            Directory.Delete(m_Folder, true);
        }
    }
}
