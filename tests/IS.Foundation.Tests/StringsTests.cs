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
        public void InStrAnswersZeroWhenNotFoundAndSearchesFromStart()
        {
            Assert.Equal(0, Strings.InStr(@"PC1\INST", @"\SQLEXPRESS"));
            Assert.Equal(4, Strings.InStr(@"PC1\SQLEXPRESS", @"\SQLEXPRESS"));
            Assert.Equal(2, Strings.InStr(2, "abcabc", "b"));
            Assert.Equal(5, Strings.InStr(3, "abcabc", "b"));
            Assert.Equal(0, Strings.InStr(7, "abcabc", "b"));
        }

        [Fact]
        public void StrLeftAndStrMidStopAtTheEndOfTheText()
        {
            Assert.Equal("E:", Strings.StrLeft(@"E:\plan.ppp", 2));
            Assert.Equal("ab", Strings.StrLeft("ab", 5));
            Assert.Equal("", Strings.StrLeft(null, 2));
            Assert.Equal("", Strings.StrMid("abc", 4));
            Assert.Equal("bc", Strings.StrMid("abc", 2, 10));
        }

        [Fact]
        public void ExtensionsUseTheSameOneBasedStart()
        {
            // PppClientBase.ServiceUri: IndexOf("://") is 0-based, StrMid(pos + 4) 1-based.
            string uri = "wss://127.0.0.1";
            int pos = uri.IndexOf("://");

            Assert.Equal("wss", uri.StrLeft(pos));
            Assert.Equal("127.0.0.1", uri.StrMid(pos + 4));
        }

        [Fact]
        public void BackSlashAddsOrRemovesTheTrailingSeparator()
        {
            Assert.Equal(@"F:\", Strings.BackSlash("F:", true));
            Assert.Equal(@"F:\", Strings.BackSlash(@"F:\\", true));
            Assert.Equal(@"C:\Data", Strings.BackSlash(@"C:\Data\", false));
        }

        [Fact]
        public void SqlLiteralsQuoteAndEscape()
        {
            Assert.Equal("'O''Neil'", Strings.ConvertNullSQL("O'Neil"));
            Assert.Equal("NULL", Strings.ConvertNullSQL(null));
            Assert.Equal("'2024-02-29'", Strings.SQLDate(new System.DateTime(2024, 2, 29, 13, 5, 0), true));
            Assert.Equal("2024-02-29 13:05:00", Strings.SQLDateTime(new System.DateTime(2024, 2, 29, 13, 5, 0), false));
        }

        [Fact]
        public void SplitKeepsEmptyPieces()
        {
            Assert.Equal(new[] { "a\r\n", "\r\nb", "" }, Strings.Split("a\r\nGO\r\nbGO", "GO"));
        }
    }
}
