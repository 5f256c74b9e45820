/*
 * The test converts an HTML fragment to a spreadsheet rich-text string. It checks that each word
 * becomes its own run carrying its bold, colour or underline formatting, and that formatting
 * survives across paragraph breaks.
 */
using System.Drawing;
using Xunit;

namespace Core.Tests
{
    public class AnyTextToRtfConverterTests
    {
        [Fact]
        public void ConvertToRichTextString_GivesOneFormattedRunPerWord()
        {
            var text = AnyTextToRtfConverter.Instance.ConvertToRichTextString("<p><b>Hello</b> <span style=\"color:#FF0000\">red</span>\r\n<u>world</u></p>");

            // The space and the CRLF between tags both end up as a single trailing space on the
            // run before them, and the last run has none.
            Assert.Equal(new[] { "Hello ", "red ", "world" }, new[] { text.Runs[0].Text, text.Runs[1].Text, text.Runs[2].Text });
            Assert.Equal(3, text.Runs.Count);
            Assert.True(text.Runs[0].Font.Bold);
            Assert.False(text.Runs[1].Font.Bold);
            Assert.Equal(Color.Red.ToArgb(), text.Runs[1].Font.Color.ToArgb());
            Assert.Equal(DevExpress.Spreadsheet.UnderlineType.Single, text.Runs[2].Font.UnderlineType);

            var paragraphs = AnyTextToRtfConverter.Instance.ConvertToRichTextString("<p>a</p><p><b>bold</b> plain</p>");
            // In "<p>a</p><p><b>bold</b> plain</p>", run 0 holds "a" and run 1 holds the bold
            // word, so the paragraph break does not merge them.
            Assert.True(paragraphs.Runs[1].Font.Bold);
        }
    }
}
