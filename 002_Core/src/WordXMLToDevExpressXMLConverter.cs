/*
 * Normalizes Word XML through a shared RichEditDocumentServer: input that contains the Word
 * document processing instruction is loaded as WordML and the server's own WordML serialization of
 * it is returned. Convert and ConvertBack do the same work in the same order, so a binding gets
 * the same kind of output either way; anything else, including null, non-string or whitespace
 * input, yields null.
 */
using DevExpress.XtraRichEdit;
using System;
using System.Linq;
using System.Windows.Data;

namespace Core
{
    public class WordXMLToDevExpressXMLConverter : IValueConverter
    {
        private DevExpress.XtraRichEdit.RichEditDocumentServer xmlDocumentServer;

        /// <summary>
        /// Matched anywhere in the string with Contains, not only at the start.
        /// </summary>
        const string xmlHeaderChecker = "<?mso-application progid=\"Word.Document\"?>";

        public WordXMLToDevExpressXMLConverter()
        {
            xmlDocumentServer = Core.Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;
        }

        public static readonly WordXMLToDevExpressXMLConverter Instance = Core.Singleton<WordXMLToDevExpressXMLConverter>.Instance;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string tagValue = null;

            if (value != null)
            {
                string xmlValue = value as string;
                if (!string.IsNullOrWhiteSpace(xmlValue))
                {
                    if (xmlValue.Contains(WordXMLToDevExpressXMLConverter.xmlHeaderChecker))
                    {
                        var document = this.xmlDocumentServer.Document;
                        if (document != null)
                        {
                            document.WordMLText = xmlValue;
                            tagValue = document.WordMLText;
                            // Spans the whole content, from the first paragraph's start to the
                            // last paragraph's end, so deleting it empties the shared document
                            // after the result has been read; a zero-length range means it is
                            // already empty and nothing is deleted.
                            var range = document.CreateRange(document.Paragraphs.First().Range.Start.ToInt(), document.Paragraphs.Last().Range.End.ToInt());
                            if (range != null && range.Length > 0)
                            {
                                this.xmlDocumentServer.Document.Delete(range);
                            }
                        }
                    }
                }
            }
            return tagValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string tagValue = null;
            if (value != null)
            {
                string xmlValue = value as string;
                if (!string.IsNullOrWhiteSpace(xmlValue))
                {
                    // Same header test as Convert; text without it returns null instead of being
                    // loaded.
                    if (xmlValue.Contains(WordXMLToDevExpressXMLConverter.xmlHeaderChecker))
                    {
                        var document = this.xmlDocumentServer.Document;
                        if (document != null)
                        {
                            document.WordMLText = xmlValue;
                            tagValue = document.WordMLText;
                            var range = document.CreateRange(document.Paragraphs.First().Range.Start.ToInt(), document.Paragraphs.Last().Range.End.ToInt());
                            if (range != null && range.Length > 0)
                            {
                                this.xmlDocumentServer.Document.Delete(range);
                            }
                        }
                    }
                }
            }
            return tagValue;
        }
    }
}
