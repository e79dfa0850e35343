/*
 * Tests the helpers in Strings: one-based StrMid and InStr, adding or removing a trailing
 * backslash, SQL literal formatting, and a Split that keeps empty pieces.
 */
using IS.Foundation;
using Xunit;

namespace IS.Foundation.Tests
{
    public class StringsTests
    {
        [Fact]
        public void UncPathIsCutWithOneBasedPositions()
        {
            // The way DriveInfo takes the server and share out of a UNC path.
            string name = Strings.StrMid(@"\\server\share\plan.ppp", 3);
            int end = Strings.InStr(1, name, @"\");

            Assert.Equal(@"server\share\plan.ppp", name);
            Assert.Equal(7, end);
            Assert.Equal("server", Strings.StrMid(name, 1, end - 1));
        }

        [Fact]
        public void BackSlashAddsOrRemovesTheTrailingSeparator()
        {
            Assert.Equal(@"F:\", Strings.BackSlash("F:", true));
            // Several trailing backslashes collapse to one.
            Assert.Equal(@"F:\", Strings.BackSlash(@"F:\\", true));
            Assert.Equal(@"C:\Data", Strings.BackSlash(@"C:\Data\", false));
        }

        [Fact]
        public void SqlLiteralsQuoteAndEscape()
        {
            Assert.Equal("'O''Neil'", Strings.ConvertNullSQL("O'Neil"));
            Assert.Equal("NULL", Strings.ConvertNullSQL(null));
            // SQLDate with true drops the time and adds quotes; SQLDateTime with false gives date
            // and time without quotes.
            Assert.Equal("'2024-02-29'", Strings.SQLDate(new System.DateTime(2024, 2, 29, 13, 5, 0), true));
            Assert.Equal("2024-02-29 13:05:00", Strings.SQLDateTime(new System.DateTime(2024, 2, 29, 13, 5, 0), false));
        }

        [Fact]
        public void SplitKeepsEmptyPieces()
        {
            // A separator at the very end yields a trailing empty piece.
            Assert.Equal(new[] { "a\r\n", "\r\nb", "" }, Strings.Split("a\r\nGO\r\nbGO", "GO"));
        }
    }
}
