/*
 * Serves each public call with the same steps under the instance lock: read the whole file into
 * lines, find the section header, find the key line between that header and the next one, edit the
 * list, and write it all back. Nothing is cached, so each call sees edits made to the file from
 * outside. The lock only serializes calls on the same instance. When a section or key name occurs
 * more than once, only the first occurrence is read or changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IS.Foundation
{
    /// <summary>
    /// Reads and writes one .ini file ([Section] lines followed by key=value lines). Section and key
    /// names compare without case; every write rewrites the file at once, keeping the other lines
    /// (comments included) as they are. The file and its folder are made on the first write.
    /// </summary>
    public class IniFile
    {
        #region Fields

        private readonly string m_Path;
        /// <summary>
        /// One lock per instance; two IniFile objects on the same path do not exclude each other.
        /// </summary>
        private readonly object m_SyncObject = new object();

        #endregion

        #region Constructors

        public IniFile(string path)
        {
            m_Path = path;
        }

        #endregion

        #region Methods

        /// <summary>The stored value, or <paramref name="defaultValue"/> when the file, section or key is missing.</summary>
        public string INIRead(string section, string key, string defaultValue)
        {
            lock (m_SyncObject)
            {
                // A missing file gives an empty list, so the default is returned.
                List<string> lines = ReadLines();
                int sectionLine = FindSection(lines, section);
                if (sectionLine < 0)
                {
                    return defaultValue;
                }
                int keyLine = FindKey(lines, sectionLine, key);
                // A key written with a null value reads back as "", not as the default.
                return keyLine < 0 ? defaultValue : ValueOf(lines[keyLine]);
            }
        }

        /// <summary>Sets the key, adding the section and key when they are missing.</summary>
        public void INIWrite(string section, string key, string value)
        {
            lock (m_SyncObject)
            {
                List<string> lines = ReadLines();
                // The line uses the key exactly as the caller spelled it, and a null value becomes
                // "key=".
                string entry = key + "=" + (value ?? string.Empty);
                int sectionLine = FindSection(lines, section);
                if (sectionLine < 0)
                {
                    // A blank separator line goes before the new section, but only when the file
                    // does not already end in one.
                    if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0)
                    {
                        lines.Add(string.Empty);
                    }
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    int keyLine = FindKey(lines, sectionLine, key);
                    if (keyLine >= 0)
                    {
                        // The whole line is replaced, so the old spelling of the key and anything
                        // else on that line are lost.
                        lines[keyLine] = entry;
                    }
                    else
                    {
                        // The new key follows the section's last non-blank line. Example: header
                        // at 0, key at 1, blank at 2, next header at 3 gives insertion at 2, so
                        // the blank line stays before the next header.
                        lines.Insert(LastLineOfSection(lines, sectionLine) + 1, entry);
                    }
                }
                WriteLines(lines);
            }
        }

        /// <summary>Removes one key; nothing happens when it is missing.</summary>
        public void INIDelete(string section, string key)
        {
            lock (m_SyncObject)
            {
                List<string> lines = ReadLines();
                int sectionLine = FindSection(lines, section);
                // -1 also stands for a missing section, so a single check covers both cases.
                int keyLine = sectionLine < 0 ? -1 : FindKey(lines, sectionLine, key);
                if (keyLine >= 0)
                {
                    lines.RemoveAt(keyLine);
                    WriteLines(lines);
                }
            }
        }

        /// <summary>Removes a whole section with all its keys.</summary>
        public void INIDelete(string section)
        {
            lock (m_SyncObject)
            {
                List<string> lines = ReadLines();
                int sectionLine = FindSection(lines, section);
                if (sectionLine >= 0)
                {
                    int end = sectionLine + 1;
                    while (end < lines.Count && !IsSectionHeader(lines[end]))
                    {
                        end++;
                    }
                    lines.RemoveRange(sectionLine, end - sectionLine);
                    WriteLines(lines);
                }
            }
        }

        private List<string> ReadLines()
        {
            return File.Exists(m_Path) ? new List<string>(File.ReadAllLines(m_Path, Encoding.UTF8)) : new List<string>();
        }

        private void WriteLines(List<string> lines)
        {
            // A bare file name has no folder part, and then nothing is created.
            string folder = Path.GetDirectoryName(m_Path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            // UTF-8 without a byte order mark.
            File.WriteAllLines(m_Path, lines, new UTF8Encoding(false));
        }

        private static bool IsSectionHeader(string line)
        {
            string trimmed = line.Trim();
            return trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Brackets and spaces are trimmed from the header, so "[ Main ]" matches "main".
                if (IsSectionHeader(lines[i]) &&
                    string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(List<string> lines, int sectionLine, string key)
        {
            // The search stops at the next header, so keys of later sections are never matched.
            for (int i = sectionLine + 1; i < lines.Count && !IsSectionHeader(lines[i]); i++)
            {
                string line = lines[i].TrimStart();
                int pos = line.IndexOf('=');
                // pos > 0 skips lines that begin with '='. A line starting with ';' is a comment
                // even when it contains '='.
                if (pos > 0 && !line.StartsWith(";") &&
                    string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>The last non-blank line of the section, so a new key goes before blank separator lines.</summary>
        private static int LastLineOfSection(List<string> lines, int sectionLine)
        {
            int last = sectionLine;
            for (int i = sectionLine + 1; i < lines.Count && !IsSectionHeader(lines[i]); i++)
            {
                if (lines[i].Trim().Length > 0)
                {
                    last = i;
                }
            }
            return last;
        }

        private static string ValueOf(string line)
        {
            // Everything after the first '=' is the value, so "a=b=c" gives "b=c".
            string value = line.Substring(line.IndexOf('=') + 1).Trim();
            // One pair of surrounding double quotes is removed; a lone '"' is kept as it is.
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
            {
                value = value.Substring(1, value.Length - 2);
            }
            return value;
        }

        #endregion
    }
}
