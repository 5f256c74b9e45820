/*
 * Checks the RTF encoders, the list template and the placeholder inserter by round-tripping their
 * output through RtfToPlainText, which turns paragraph breaks back into CRLF.
 */
using System;
using Core.RichTextProcessor;
using Core.Rtf;
using Xunit;

namespace Core.Tests
{
    public class RtfTests
    {
        /// <summary>
        /// Two hyperlink field groups with plain text between them. Splitting yields only the two
        /// fields, and the " x " between them does not reach the inserted list.
        /// </summary>
        private const string LinkItems = "{\\field{\\*\\fldinst HYPERLINK \"a\"}{\\fldrslt A}} x {\\field{\\*\\fldinst HYPERLINK \"b\"}{\\fldrslt B}}";

        [Fact]
        public void ToRtfDocument_WrapsTwoLinesInOneDocument()
        {
            // The CRLF becomes \par, and the braces are escaped with backslashes so they stay text
            // instead of opening groups.
            string rtf = RtfEncoder.ToRtfDocument("first line\r\nsecond {line}");

            Assert.StartsWith("{\\rtf1\\ansi\\ansicpg1252", rtf);
            Assert.Contains("first line\\par", rtf);
            Assert.Contains("second \\{line\\}", rtf);
            Assert.EndsWith("}", rtf);
        }

        [Fact]
        public void Encoders_KeepTheWordAfterALineBreakOrTab()
        {
            string unicode = RtfEncoder.ToRtfDocument("a\r\nline2\tx\u00E9");
            // The same text goes through the ANSI hex fallback encoder, which needs
            // WrapAsRtfDocument to add the document header. Both encodings must decode to the
            // original, including the tab and the accented letter.
            string ansi = RtfEncoder.WrapAsRtfDocument(RtfEncoder.EncodeTextWithAnsiHexFallback("a\r\nline2\tx\u00E9"));

            Assert.Equal("a\r\nline2\tx\u00E9", RtfConversionHelper.RtfToPlainText(unicode));
            Assert.Equal("a\r\nline2\tx\u00E9", RtfConversionHelper.RtfToPlainText(ansi));
            // A lone LF comes back as CRLF, so the fallback encoder treats either line ending as a
            // paragraph break.
            Assert.Equal("a\r\nb", RtfConversionHelper.RtfToPlainText(RtfEncoder.WrapAsRtfDocument(RtfEncoder.EncodeTextWithAnsiHexFallback("a\nb"))));
        }

        [Fact]
        public void BuildDocumentFromRaw_GivesOneListParagraphPerItem()
        {
            string rtf = new RtfListTemplate(RtfListType.Numbered).BuildDocumentFromRaw(new[] { "one", "two" });

            Assert.True(RtfPlaceholderInserter.IsBalancedBraces(rtf));
            // Splitting on the list-level marker gives one more piece than there are markers, so 2
            // means each of the two items got its own list paragraph.
            Assert.Equal(2, rtf.Split(new[] { "\\ls7001\\ilvl0" }, StringSplitOptions.None).Length - 1);
            Assert.Equal("one\r\ntwo", RtfConversionHelper.RtfToPlainText(rtf));
        }

        [Fact]
        public void InsertListAtPlaceholder_PutsEachFieldOnItsOwnListLine()
        {
            var items = RtfPlaceholderInserter.SplitIntoFieldGroupsOrParagraphs(LinkItems);
            string rtf = RtfPlaceholderInserter.InsertListAtPlaceholder("{\\rtf1\\ansi Before\\par [[LIST]]After}", "[[LIST]]", new RtfListTemplate(RtfListType.Bulleted), items);

            Assert.Equal(2, items.Count);
            Assert.Equal("Before\r\nA\r\nB\r\nAfter", RtfConversionHelper.RtfToPlainText(rtf));
        }

        [Fact]
        public void InsertListAtPlaceholder_RejectsMissingPlaceholderAndUnbalancedItems()
        {
            var template = new RtfListTemplate(RtfListType.Bulleted);

            // A missing placeholder throws ArgumentException. An item with an unclosed brace
            // throws InvalidOperationException, as the second call shows.
            Assert.Throws<ArgumentException>(() => RtfPlaceholderInserter.InsertListAtPlaceholder("{\\rtf1 x}", "[[LIST]]", template, new[] { "{a}" }));
            Assert.Throws<InvalidOperationException>(() => RtfPlaceholderInserter.InsertListAtPlaceholder("{\\rtf1 [[LIST]]}", "[[LIST]]", template, new[] { "{a" }));
        }
    }
}
