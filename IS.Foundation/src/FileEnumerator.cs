using System.Collections.Generic;
using System.IO;

namespace IS.Foundation
{
    /// <summary>
    /// Lists the files of one folder (<see cref="DrivePath"/>, subfolders not included) that match
    /// <see cref="FileMask"/>; several masks are separated by semicolons ("*.png;*.ico").
    /// </summary>
    public class FileEnumerator
    {
        #region Fields

        private readonly List<string> m_FileList = new List<string>();

        #endregion

        #region Properties

        public string DrivePath { get; set; }

        public string FileMask { get; set; } = "*.*";

        /// <summary>Full paths found by the last <see cref="Scan"/>, each once, in mask order.</summary>
        public List<string> FileList
        {
            get { return m_FileList; }
        }

        #endregion

        #region Methods

        public void Scan()
        {
            m_FileList.Clear();
            if (string.IsNullOrEmpty(DrivePath) || !Directory.Exists(DrivePath))
            {
                return;
            }
            var seen = new HashSet<string>();
            foreach (string mask in (FileMask ?? "*.*").Split(';'))
            {
                if (mask.Trim().Length == 0)
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(DrivePath, mask.Trim(), SearchOption.TopDirectoryOnly))
                {
                    if (seen.Add(file))
                    {
                        m_FileList.Add(file);
                    }
                }
            }
        }

        #endregion
    }
}
