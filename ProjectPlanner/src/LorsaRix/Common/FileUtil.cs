using System;
using System.IO;

namespace LorsaRix.Common
{
    public static class FileUtil
    {
        /// <summary>
        /// Whether a file can be written in the folder (or the folder of the file) named by path:
        /// a scratch file is created there and removed again.
        /// </summary>
        public static bool Writable(string path)
        {
            try
            {
                string folder = Directory.Exists(path) ? path : ExtractPath(path);
                using (File.Create(Path.Combine(folder, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The folder part of a full file name with its closing separator, e.g. "C:\App\" for
        /// "C:\App\lic.dat"; "" when the name has no folder.
        /// </summary>
        public static string ExtractPath(string fullPath)
        {
            int i = fullPath.LastIndexOfAny(new[] { '\\', '/' });
            return fullPath.Substring(0, i + 1);
        }
    }
}
