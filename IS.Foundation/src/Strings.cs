using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace IS.Foundation
{
    /// <summary>
    /// String, path and SQL-literal helpers in the Basic manner: positions are 1-based (StrMid(s, 1)
    /// is the whole string) and InStr answers 0 when nothing is found.
    /// </summary>
    public static class Strings
    {
        #region Methods

        /// <summary>The first <paramref name="length"/> characters (all of a shorter string; "" for null).</summary>
        public static string StrLeft(string text, int length)
        {
            if (string.IsNullOrEmpty(text) || length <= 0)
            {
                return string.Empty;
            }
            return length >= text.Length ? text : text.Substring(0, length);
        }

        /// <summary>The rest of the string from the 1-based position <paramref name="start"/>.</summary>
        public static string StrMid(string text, int start)
        {
            return StrMid(text, start, int.MaxValue);
        }

        /// <summary>At most <paramref name="length"/> characters from the 1-based position <paramref name="start"/>.</summary>
        public static string StrMid(string text, int start, int length)
        {
            if (start < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(start), "StrMid counts from 1.");
            }
            if (string.IsNullOrEmpty(text) || start > text.Length || length <= 0)
            {
                return string.Empty;
            }
            return text.Substring(start - 1, Math.Min(length, text.Length - start + 1));
        }

        /// <summary>1-based position of <paramref name="find"/> in <paramref name="text"/>, 0 if absent.</summary>
        public static int InStr(string text, string find)
        {
            return InStr(1, text, find);
        }

        /// <summary>1-based position of <paramref name="find"/> at or after the 1-based <paramref name="start"/>, 0 if absent.</summary>
        public static int InStr(int start, string text, string find)
        {
            if (start < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(start), "InStr counts from 1.");
            }
            if (string.IsNullOrEmpty(text) || find == null || start > text.Length)
            {
                return 0;
            }
            return text.IndexOf(find, start - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>Splits at every occurrence of <paramref name="delimiter"/>; empty pieces are kept.</summary>
        public static string[] Split(string text, string delimiter)
        {
            if (text == null)
            {
                return new string[0];
            }
            return text.Split(new[] { delimiter }, StringSplitOptions.None);
        }

        /// <summary>
        /// With <paramref name="addBackSlash"/> the path gets exactly one trailing backslash (a
        /// relative part follows), without it any trailing backslash is removed.
        /// </summary>
        public static string BackSlash(string path, bool addBackSlash)
        {
            string trimmed = (path ?? string.Empty).TrimEnd('\\');
            return addBackSlash ? trimmed + "\\" : trimmed;
        }

        /// <summary>The folder of the running program, with or without trailing backslash.</summary>
        public static string ApplicationPath(bool addBackSlash)
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return BackSlash(Path.GetDirectoryName(assembly.Location), addBackSlash);
        }

        public static bool FileExists(string filename)
        {
            return !string.IsNullOrEmpty(filename) && File.Exists(filename);
        }

        public static bool DirExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>A SQL string literal ('' doubled quotes), or NULL for a null or empty value.</summary>
        public static string ConvertNullSQL(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "NULL";
            }
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>The date as 'yyyy-MM-dd' (quoted when <paramref name="quoted"/>).</summary>
        public static string SQLDate(DateTime date, bool quoted)
        {
            return Quote(date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), quoted);
        }

        /// <summary>The date and time as 'yyyy-MM-dd HH:mm:ss' (quoted when <paramref name="quoted"/>).</summary>
        public static string SQLDateTime(DateTime date, bool quoted)
        {
            return Quote(date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), quoted);
        }

        private static string Quote(string text, bool quoted)
        {
            return quoted ? "'" + text + "'" : text;
        }

        #endregion
    }
}
