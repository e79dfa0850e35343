using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace IS.Gantt.Tests
{
    /// <summary>
    /// The build output of a stand-in under stubs/ (the solution builds it; built here when missing).
    /// Linked into each test project that starts a stand-in.
    /// </summary>
    internal static class StandInOutput
    {
        public static string Dll(string stub)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Planner.sln"))) dir = Path.GetDirectoryName(dir);
            string project = Path.Combine(dir ?? throw new InvalidOperationException("Planner.sln not found."), "stubs", stub);
            string Find() => Directory.Exists(Path.Combine(project, "bin"))
                ? Directory.GetFiles(Path.Combine(project, "bin"), stub + ".dll", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                : null;
            if (Find() == null)
            {
                using (var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\"") { UseShellExecute = false }))
                {
                    build.WaitForExit();
                }
            }
            return Find() ?? throw new InvalidOperationException("stubs/" + stub + " could not be built.");
        }
    }
}
