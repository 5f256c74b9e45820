/*
 * Checks that plain-text extraction turns RTF, an XML word-processing document, HTML paragraphs
 * and text that is already plain into the same result. In every case that result is Hello and
 * world on two lines joined by \r\n, with bold formatting dropped.
 */
using Xunit;

namespace Core.Tests
{
    public class TextTypeValidationTests
    {
        [Theory]
        [InlineData("{\\rtf1\\ansi Hello\\par {\\b world}}")]
        [InlineData("<?xml version=\"1.0\"?><?mso-application progid=\"Word.Document\"?><w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\"><w:body><w:p><w:r><w:t>Hello</w:t></w:r></w:p><w:p><w:r><w:rPr><w:b/></w:rPr><w:t>world</w:t></w:r></w:p></w:body></w:wordDocument>")]
        [InlineData("<p>Hello</p><p><b>world</b></p>")]
        [InlineData("Hello\r\nworld")]
        public void GetPlainTextFromAnyRichText_ReadsEachFormat(string text)
        {
            Assert.Equal("Hello\r\nworld", TextTypeValidation.GetPlainTextFromAnyRichText(text));
        }
    }
}
