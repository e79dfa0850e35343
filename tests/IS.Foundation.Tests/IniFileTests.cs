/*
 * Tests IniFile against real files in a temporary folder per test class instance, which xUnit
 * creates anew for each test, and Dispose deletes the folder. INIWrite creates the missing folder
 * and file and replaces a key inside its own section. It matches section and key names regardless
 * of case and adds new keys at the end of their section. INIRead and INIDelete complete the round
 * trip.
 */
using System;
using System.IO;
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class IniFileTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "IniFileTests-" + Guid.NewGuid().ToString("N"));

        private string IniPath
        {
            // The Settings subfolder does not exist beforehand, so the first write has to create
            // it.
            get { return Path.Combine(m_Folder, "Settings", "ProjectPlanner.ini"); }
        }

        public void Dispose()
        {
            if (Directory.Exists(m_Folder))
            {
                Directory.Delete(m_Folder, true);
            }
        }

        [Fact]
        public void SettingWrittenByOneInstanceIsReadByTheNext()
        {
            new IniFile(IniPath).INIWrite("Program", "GUILanguage", "de");

            Assert.Equal("de", new IniFile(IniPath).INIRead("Program", "GUILanguage", "en"));
            // The file holds only the section header and the key line, each followed by a newline.
            Assert.Equal("[Program]" + Environment.NewLine + "GUILanguage=de" + Environment.NewLine, File.ReadAllText(IniPath));
        }

        [Fact]
        public void MissingFileSectionOrKeyGivesTheDefault()
        {
            var ini = new IniFile(IniPath);
            Assert.Equal("en", ini.INIRead("Program", "GUILanguage", "en"));

            ini.INIWrite("Program", "GUILanguage", "de");
            Assert.Equal("0", ini.INIRead("Program", "GUIFormats", "0"));
            // A key present only in another section is not found, so the null default comes back.
            Assert.Null(ini.INIRead("Window", "GUILanguage", null));
        }

        [Fact]
        public void WriteReplacesTheKeyInItsOwnSectionAndKeepsOtherLines()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(IniPath));
            File.WriteAllLines(IniPath, new[] { "; settings", "[Program]", "Width=10", "", "[Window]", "Width=20" });
            var ini = new IniFile(IniPath);

            // Lowercase names match the existing [Window] section and Width key, and the line is
            // rewritten with the spelling given to this call.
            ini.INIWrite("window", "width", "30");
            // A new key goes after the last key of its section, before the blank line, and the
            // comment line stays.
            ini.INIWrite("Program", "Height", "5");

            Assert.Equal("10", ini.INIRead("Program", "Width", ""));
            Assert.Equal("30", ini.INIRead("Window", "Width", ""));
            Assert.Equal(new[] { "; settings", "[Program]", "Width=10", "Height=5", "", "[Window]", "width=30" }, File.ReadAllLines(IniPath));
        }

        [Fact]
        public void DeleteRemovesOneKeyOrAWholeSection()
        {
            var ini = new IniFile(IniPath);
            ini.INIWrite("MRU", "File1", "a.ppp");
            ini.INIWrite("MRU", "File2", "b.ppp");
            ini.INIWrite("Window", "Left", "7");

            ini.INIDelete("MRU", "File1");
            Assert.Equal("", ini.INIRead("MRU", "File1", ""));
            Assert.Equal("b.ppp", ini.INIRead("MRU", "File2", ""));

            // Without a key, the whole section, header included, is removed, and other sections
            // stay.
            ini.INIDelete("MRU");
            Assert.Equal("", ini.INIRead("MRU", "File2", ""));
            Assert.Equal("7", ini.INIRead("Window", "Left", ""));
            Assert.DoesNotContain("[MRU]", File.ReadAllText(IniPath));
        }
    }
}
