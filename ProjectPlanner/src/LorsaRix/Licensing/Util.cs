/*
 * Static helpers for licensing code: directory paths get a trailing separator, while writability,
 * date, integer and path-extraction calls are handed straight to Common.FileUtil and
 * Common.ConvertUtil.
 */
using System;
using System.IO;   
using System.Security.Cryptography;

namespace LorsaRix.Licensing
{
    static class Util
    {
        public static string GetCurrentDirectory()
        {
            string strDLLDirectory = System.AppDomain.CurrentDomain.BaseDirectory;
            // The base directory passes through PathSlash, so a non-empty result always ends in a
            // separator.
            return PathSlash(strDLLDirectory);
        }

        public static string PathSlash(string path)
        {
            string directorySeparator = Convert.ToString(Path.DirectorySeparatorChar);

            // An empty path stays empty rather than becoming a lone separator.
            if (path.Length == 0)
                return path;

            if (path.EndsWith(directorySeparator))
                return path;

            // Where the separator is a backslash, "C:\App" becomes "C:\App\"; "C:\App\" comes back
            // unchanged.
            return path + directorySeparator;
        }

        public static bool Writable(string path)
        {
            return Common.FileUtil.Writable(path);
        }

        public static DateTime cDate(object value)
        {
            return Common.ConvertUtil.cDate(value);
        }

        public static int cInt(object value)
        {
            return Common.ConvertUtil.cInt(value);
        }

        public static string ExtractPath(string fullPath)
        {
            return Common.FileUtil.ExtractPath(fullPath);
        }

    }
}
