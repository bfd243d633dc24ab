/*
 * Tests FontConvert, which converts Vietnamese text between the code tables named by TABLECODE
 * through a static Convert and detects a text's table with isVietnamese. The cases cover a round
 * trip, table detection, characters a target lacks, entries of several characters, and empty
 * input.
 */
using Renralio.Core.Common.Generic;
using Xunit;

namespace Renralio.Tests
{
    public class FontConvertTests
    {
        private const string Phrase = "Bạn ăn cá ở Đà Nẵng";

        [Fact]
        public void ConvertsUnicodeToTcvn3AndBack()
        {
            string tcvn3 = FontConvert.Convert(Phrase, TABLECODE.UniCode, TABLECODE.TCVN3);

            Assert.Equal("BÝn Ìn c¹ ở ĐÎ N¿ng", tcvn3);
            // Converting back restores the phrase exactly, so the mapping is reversible for these
            // characters.
            Assert.Equal(Phrase, FontConvert.Convert(tcvn3, TABLECODE.TCVN3, TABLECODE.UniCode));
        }

        [Fact]
        public void TellsVietnameseTextFromPlainAscii()
        {
            FontConvert convert = new FontConvert();
            TABLECODE code = TABLECODE.UniCode;

            // The ref overload also reports the detected table, which is still TCVN3 when plain
            // ASCII words come first.
            Assert.True(convert.isVietnamese(FontConvert.Convert(Phrase, TABLECODE.UniCode, TABLECODE.TCVN3), ref code));
            Assert.Equal(TABLECODE.TCVN3, code);
            Assert.False(convert.isVietnamese("Plain ASCII text"));
            Assert.False(convert.isVietnamese("I have a cat"));
            Assert.True(convert.isVietnamese("after " + FontConvert.Convert(Phrase, TABLECODE.UniCode, TABLECODE.TCVN3), ref code));
            Assert.Equal(TABLECODE.TCVN3, code);
            // A decimal numeric character reference is detected as NCR_Decimal.
            Assert.True(convert.isVietnamese("B&#7841;n", ref code));
            Assert.Equal(TABLECODE.NCR_Decimal, code);
        }

        [Fact]
        public void CharactersTheDestinationLacksAreKept()
        {
            Assert.Equal(Phrase, FontConvert.Convert(Phrase, TABLECODE.UniCode, TABLECODE.VIQR));
            Assert.Equal("ca| nÜng", FontConvert.Convert("c¹ nÜng", TABLECODE.TCVN3, TABLECODE.VietWareF));
        }

        [Fact]
        public void TableCellsHoldCharactersNotNumbers()
        {
            // One source character may map to several output characters, three and two in these
            // cases.
            Assert.Equal("Â\u0018'", FontConvert.Convert("ẽ", TABLECODE.UniCode, TABLECODE.VNI_Windows));
            Assert.Equal("AA", FontConvert.Convert("ấ", TABLECODE.UniCode, TABLECODE.VietWareX));
        }

        [Fact]
        public void EmptyAndMissingTextConvertToEmpty()
        {
            Assert.Equal(string.Empty, FontConvert.Convert(string.Empty, TABLECODE.UniCode, TABLECODE.TCVN3));
            Assert.Equal(string.Empty, FontConvert.Convert(null, TABLECODE.UniCode, TABLECODE.TCVN3, CASETABLE.NORMAL));
            Assert.False(new FontConvert().isVietnamese("   "));
        }
    }
}
