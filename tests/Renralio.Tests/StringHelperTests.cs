/*
 * Pins the edge cases of the static string helpers on FormBase and UserControlBase.
 */
using Renralio.Core.Components;
using Xunit;

namespace Renralio.Tests
{
    public class StringHelperTests
    {
        [Fact]
        public void FormBaseAndUserControlBaseStringHelpersFollowTheirRules()
        {
            // Thousands separators pass, a decimal point fails, and null gives false.
            Assert.True(FormBase.IsNumeric("1,000"));
            Assert.False(FormBase.IsNumeric("1.5"));
            Assert.False(FormBase.IsNumeric(null));

            Assert.Equal("ab", FormBase.strLeft("abcdef", 2));
            Assert.Equal("ab", FormBase.strLeft("ab", 5));
            Assert.Equal("ef", FormBase.strRight("abcdef", 2));
            // strMid takes a 0-based start and a length; strLeft returns all of a shorter string.
            Assert.Equal("bcd", FormBase.strMid("abcdef", 1, 3));

            Assert.Equal("b.txt", FormBase.GetFileTitle(@"C:\a\b.txt", ".txt"));
            // An extension mismatch gives an empty title, and a name without a folder comes back
            // unchanged.
            Assert.Equal("", FormBase.GetFileTitle(@"C:\a\b.doc", ".txt"));
            Assert.Equal(@"C:\folder", FormBase.GetPathFromFileName(@"C:\folder\file.txt"));
            Assert.Equal("file.txt", FormBase.GetPathFromFileName("file.txt"));

            // Val reads a signed leading integer after spaces and gives 0 when there is none.
            Assert.Equal(12, FormBase.Val("12abc"));
            Assert.Equal(-5, FormBase.Val(" -5 "));
            Assert.Equal(0, FormBase.Val("abc"));

            Assert.Equal(65, FormBase.intAsc("Abc"));
            Assert.Equal(65, UserControlBase.intAsc('A'));
            Assert.Equal("A", FormBase.strChr(65));
            Assert.Equal("ệ", UserControlBase.strChr(7879));
        }
    }
}
