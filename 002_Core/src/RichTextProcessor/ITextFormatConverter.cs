/*
 * Converts text both ways between an original format, plain text and the suite's own rich text.
 */
namespace Core.RichTextProcessor
{
    public interface ITextFormatConverter
    {
        /// <summary>
        /// The methods come in two inverse pairs: plain text to and from original rich text, and
        /// original text to and from the suite's rich text.
        /// </summary>
        string ConvertPlainTextToOriginalRichText(string plainText);
        string ConvertOriginalRichTextToPlainText(string originalRichText);
        string ConvertOriginalTextToSesRichText(string originalText);
        string ConvertSesRichTextToOriginalText(string sesRichText);
    }
}
