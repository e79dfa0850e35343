using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using IS.Foundation;

namespace ProjectPlanner
{
    /// <summary>
    /// The most recently used project files, newest first, kept in the INI section MRU as File1,
    /// File2, ... and shown as the drop-down items of a menu item; clicking one hands its path to
    /// the callback.
    /// </summary>
    public class MRUManager : IMRUManager
    {
        #region Fields

        private const int MaxFiles = 8;

        private readonly ToolStripMenuItem m_Menu;
        private readonly Action<string> m_OpenFile;
        private readonly List<string> m_Files = new List<string>();

        #endregion

        #region Constructor

        public MRUManager(ToolStripMenuItem menu, Action<string> openFile)
        {
            m_Menu = menu;
            m_OpenFile = openFile;
            for (int i = 1; i <= MaxFiles; i++)
            {
                string fileName = Program.GetMySetting(Program.SettingsSections.MRU, "File" + i, "").SafeString();
                if (fileName.Length > 0 && IndexOf(fileName) < 0)
                    m_Files.Add(fileName);
            }
            FillMenu();
        }

        #endregion

        #region IMRUManager

        /// <summary>Puts the file at the top; the oldest beyond MaxFiles drops out.</summary>
        public void Add(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;
            int index = IndexOf(fileName);
            if (index >= 0)
                m_Files.RemoveAt(index);
            m_Files.Insert(0, fileName);
            if (m_Files.Count > MaxFiles)
                m_Files.RemoveRange(MaxFiles, m_Files.Count - MaxFiles);
            Save();
        }

        public void Remove(string fileName)
        {
            int index = IndexOf(fileName);
            if (index < 0)
                return;
            m_Files.RemoveAt(index);
            Save();
        }

        #endregion

        #region Methods

        // File names are compared as Windows compares paths, without regard to case.
        private int IndexOf(string fileName)
        {
            return m_Files.FindIndex(f => string.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
        }

        private void Save()
        {
            Program.ClearMySettingSection(Program.SettingsSections.MRU);
            for (int i = 0; i < m_Files.Count; i++)
                Program.SaveMySetting(Program.SettingsSections.MRU, "File" + (i + 1), m_Files[i]);
            FillMenu();
        }

        private void FillMenu()
        {
            if (m_Menu == null)
                return;
            m_Menu.DropDownItems.Clear();
            for (int i = 0; i < m_Files.Count; i++)
            {
                string fileName = m_Files[i];
                var item = new ToolStripMenuItem("&" + (i + 1) + " " + Path.GetFileName(fileName.Replace('\\', Path.DirectorySeparatorChar)));
                item.ToolTipText = fileName;
                item.Click += (sender, e) => m_OpenFile?.Invoke(fileName);
                m_Menu.DropDownItems.Add(item);
            }
            m_Menu.Enabled = m_Files.Count > 0;
        }

        #endregion
    }
}
