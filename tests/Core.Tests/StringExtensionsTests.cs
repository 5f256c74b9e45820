/*
 * Checks StringExtensions helpers one behaviour at a time: trimming, hex parsing, hashing,
 * diacritics, splitting with delimiters kept, Base64 and magic-number checks, SQL value lists,
 * HTML body extraction, compression, and building and comparing Word XML. It also checks
 * StringEqualityComparer's Normalize option.
 */
using System.Collections.Generic;
using Core.Comparer;
using Core.Extensions;
using Xunit;

namespace Core.Tests
{
    public class StringExtensionsTests
    {
        /// <summary>
        /// A one-paragraph WordML document; {0} takes run properties placed before the run text
        /// "Hello", so the theory below varies only the formatting.
        /// </summary>
        private const string WordMLFormat = "<?xml version=\"1.0\"?><?mso-application progid=\"Word.Document\"?>"
            + "<w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\"><w:body><w:p><w:r>{0}<w:t>Hello</w:t></w:r></w:p></w:body></w:wordDocument>";

        [Fact]
        public void Trim_StripsListedCharactersAndCollapsesWhiteSpace()
        {
            // Both the listed dashes and the spaces are stripped from both ends: "-- a -" becomes
            // "a".
            Assert.Equal("a", StringExtensions.Trim("-- a -", new[] { '-' }));
            // Tabs, CR, LF and runs of spaces collapse to one space, and the ends are trimmed.
            Assert.Equal("a b", "  a \t\r\n b ".RemoveUnnecessaryWhitesSpaces());
        }

        [Fact]
        public void TryParseHexToInteger_AcceptsPrefixAndRejectsNonHex()
        {
            int value = -1;
            Assert.True("0x1A".TryParseHexToInteger(ref value));
            Assert.Equal(26, value);
            // A failed parse resets the value to 0 rather than leaving the previous 26.
            Assert.False("zz".TryParseHexToInteger(ref value));
            Assert.Equal(0, value);
        }

        [Fact]
        public void ToSha256_GivesLowerCaseHexAndEmptyForBlank()
        {
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", "abc".ToSha256());
            // Whitespace-only input gives an empty string instead of a hash.
            Assert.Equal(string.Empty, " ".ToSha256());
        }

        [Fact]
        public void RemoveDiacritics_KeepsBaseLetters()
        {
            // é, Ñ and ú lose their marks but keep their base letters and case.
            Assert.Equal("Cafe Nandu", "Café Ñandú".RemoveDiacritics());
        }

        [Fact]
        public void SplitAndKeep_KeepsDelimiterOnTheChosenSide()
        {
            var delimiters = new HashSet<char> { ',', ';' };
            string left = null;
            string right = null;

            // Left keeps each delimiter at the end of the piece before it and Right at the start
            // of the piece after it; the ref strings are passed but not checked.
            Assert.Equal(new[] { "a,", "b;", "c" }, "a,b;c".SplitAndKeepLeft(delimiters, ref left));
            Assert.Equal(new[] { "a", ",b", ";c" }, "a,b;c".SplitAndKeepRight(delimiters, ref right));
        }

        [Fact]
        public void IsBase64StringAndHasMagicNumber_CheckTheText()
        {
            Assert.True("aGVsbG8=".IsBase64String());
            Assert.False("aGVsbG8".IsBase64String());
            // The input is hex bytes separated by dashes; the first matches the PDF signature and
            // the second, with a different start, does not.
            Assert.True("25-50-44-46-2D".HasMagicNumber(MagicExtensions.PDF));
            Assert.False("50-4B-03-04".HasMagicNumber(MagicExtensions.PDF));
        }

        [Fact]
        public void BuildSQLMultivalueParam_QuotesAndEscapesEachValue()
        {
            // Each value is wrapped in single quotes with embedded quotes doubled and the values
            // joined by commas; an empty array gives null, not an empty string.
            Assert.Equal("'a','O''Hara'", new[] { "a", "O'Hara" }.BuildSQLMultivalueParam());
            Assert.Null(new string[0].BuildSQLMultivalueParam());
        }

        [Fact]
        public void GetBodyAsStringFromHtml_ReturnsTrimmedBody()
        {
            // The body tag's attributes are dropped and whitespace around the content is trimmed.
            Assert.Equal("<p>hi</p>", StringExtensions.GetBodyAsStringFromHtml("<html><body class=\"x\"> <p>hi</p> </body></html>"));
        }

        [Fact]
        public void CompressAndDecompress_RoundTrip()
        {
            string compressed = "hello hello hello".Compress();

            // The compressed text differs from the input and decompresses back to it.
            Assert.NotEqual("hello hello hello", compressed);
            Assert.Equal("hello hello hello", compressed.Decompress());
        }

        [Fact]
        public void StringEqualityComparer_WithNormalize_NormalizesBothSides()
        {
            // Superscript two on both sides: each side must be normalised, not only the first.
            Assert.True(new StringEqualityComparer { Normalize = true }.Equals("\u00B22", "2\u00B2"));
            // Without Normalize the same pair differs, so Normalize is what makes them equal.
            Assert.False(new StringEqualityComparer().Equals("\u00B22", "2\u00B2"));
            // Circled ten decomposes to two characters.
            Assert.True(new StringEqualityComparer { Normalize = true }.Equals("\u2469", "10"));
        }

        [Fact]
        public void NormalizeTextForRhapsody_MakesSafeElementNames()
        {
            // "1 Café: a.b!c" becomes "_1_Cafe_a_b_c": the leading digit gets an underscore
            // prefix, the accent is dropped, and the space, ": ", "." and "!" each become one
            // underscore.
            Assert.Equal("_1_Cafe_a_b_c", StringExtensions.NormalizeTextForRhapsody("1 Café: a.b!c"));
            // The requirements variant trims the ends and collapses inner spaces while keeping
            // them as spaces.
            Assert.Equal("Req one", StringExtensions.NormalizeTextForRhapsodyRequirements("  Req  one  "));
        }

        [Fact]
        public void TransformPlainTextToWordXML_GivesWordMLThatComparesEqualToTheText()
        {
            string wordML = StringExtensions.TransformPlainTextToWordXML("Hello\r\nworld");

            Assert.Contains("<?mso-application progid=\"Word.Document\"?>", wordML);
            // CompareWordXML returns true when it finds a difference: the generated WordML matches
            // its own text with the line break, but differs from the text where the break became a
            // space.
            Assert.False(StringExtensions.CompareWordXML(wordML, "Hello\r\nworld"));
            Assert.True(StringExtensions.CompareWordXML(wordML, "Hello world"));
        }

        [Theory]
        [InlineData("<w:rPr><w:color w:val=\"FF0000\"/></w:rPr>", "<w:rPr><w:color w:val=\"0000FF\"/></w:rPr>", true)]
        [InlineData("<w:rPr><w:b w:val=\"on\"/></w:rPr>", "", true)]
        [InlineData("<w:rPr><w:u w:val=\"single\"/></w:rPr>", "<w:rPr><w:u w:val=\"double\"/></w:rPr>", true)]
        [InlineData("<w:rPr><w:color w:val=\"FF0000\"/></w:rPr>", "<w:rPr><w:color w:val=\"ff0000\"/></w:rPr>", false)]
        public void CompareWordXML_ReportsFormattingChanges(string requirementRunProperties, string sourceRunProperties, bool expected)
        {
            // A colour change, removed bold and a changed underline style each count as a
            // difference (true); a hex colour that differs only in letter case does not (false).
            Assert.Equal(expected, StringExtensions.CompareWordXML(string.Format(WordMLFormat, requirementRunProperties), string.Format(WordMLFormat, sourceRunProperties)));
        }
    }
}
