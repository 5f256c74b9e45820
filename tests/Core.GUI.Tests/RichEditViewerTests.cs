/*
 * Checks that the viewer's document loader, given MHT archive text whose format is Undefined,
 * reads it as MHT and returns the HTML body's text.
 */
using Core.GUI.CustomUserControls.PrivaraRichEditControl;
using DevExpress.XtraRichEdit;
using Xunit;

namespace Core.GUI.Tests
{
    public class RichEditViewerTests
    {
        [Fact]
        public void ExtractPlainText_ReadsAnMhtArchiveOfUndefinedFormatAsMht()
        {
            string mht = "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"part\"\r\n\r\n--part\r\n"
                + "Content-Type: text/html; charset=\"utf-8\"\r\n\r\n<html><body><p>Hello</p></body></html>\r\n--part--\r\n";

            Assert.Equal("Hello", PrivaraRichEditViewerDocumentLoader.ExtractPlainText(mht, DocumentFormat.Undefined).Trim());
        }
    }
}
