/*
 * Checks that the Schedule tab's splitter keeps the 300-pixel right-hand width the user set, even
 * when the window is resized while another tab is shown. The test points Program at a fresh temp
 * data folder, sets the splitter, switches to the Plan tab, shrinks and restores the window,
 * closes it, and then reads the ScheduleSplitterWidth setting from the Window section.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProjectPlanner.Tests
{
    /// <summary>The Schedule tab's right-hand panel keeps the width the user gave it, though it is hidden at exit.</summary>
    public class ScheduleSplitterTests
    {
        private static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("ProjectPlanner.Program");

        [Fact]
        public void PanelWidthSetByTheUserOutlastsAHiddenResize()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pp-tests-" + Guid.NewGuid().ToString("N"));
            // The data folder is set before InitProgramFolders, and the setting read after the
            // window closes comes from it.
            ProgramType.GetField("m_DataHomeDir", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
            ProgramType.GetMethod("InitProgramFolders").Invoke(null, null);
            try
            {
                using (var form = new MainForm())
                {
                    ProgramType.GetField("fMainForm").SetValue(null, form);
                    form.Show();
                    form.tabMain.SelectedTab = form.tabMain.tabSchedule;
                    Application.DoEvents();
                    SplitContainer split = form.tabMain.ucSchedule1.splitContainer1;
                    // Puts the splitter 300 pixels from the container's right edge, e.g. at 700 in
                    // a 1000-pixel container, so the saved width must read back as "300".
                    split.SplitterDistance = split.Width - 300;
                    // The Plan tab is shown and the window made smaller and larger again before it is closed.
                    form.tabMain.SelectedTab = form.tabMain.tabGantt;
                    Application.DoEvents();
                    form.Width -= 300;
                    Application.DoEvents();
                    form.Width += 300;
                    Application.DoEvents();
                    form.Close();
                }
                // The SettingsSections value Window is parsed by name because the enum is nested
                // in Program and reached only by reflection; the empty string is the default.
                object width = ProgramType.GetMethod("GetMySetting").Invoke(null, new object[] { Enum.Parse(ProgramType.GetNestedType("SettingsSections"), "Window"), "ScheduleSplitterWidth", "" });
                Assert.Equal("300", width);
            }
            finally
            {
                // Runs even when an assertion fails, so the temp folder never outlives the test.
                Directory.Delete(dir, true);
            }
        }
    }
}
