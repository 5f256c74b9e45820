/*
 * Turns plain text into WordML for WPF bindings. Text that already carries the Word XML processing
 * instruction passes through unchanged. Other non-blank text is loaded into the shared document
 * server under a lock, read back as WordML, and then cleared from the server. Binding back to the
 * source is a no-op.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;

namespace Core
{
    public class PlainTextToWordMLConverter : System.Windows.Data.IValueConverter
    {
        public static readonly PlainTextToWordMLConverter Instance = Singleton<PlainTextToWordMLConverter>.Instance;

        private DevExpress.XtraRichEdit.RichEditDocumentServer xmlDocumentServer;

        /// <summary>
        /// A string counts as WordML if it contains this instruction anywhere, not only at the
        /// start.
        /// </summary>
        private const string xmlHeaderChecker = @"<?mso-application progid=""Word.Document""?>";

        /// <summary>
        /// The shared document server itself, so the other converters that use it take the same lock.
        /// </summary>
        private readonly object _lock = Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;

        public PlainTextToWordMLConverter()
        {
            this.xmlDocumentServer = Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;
        }

        public static bool IsValidWordXML(string value)
        {
            bool isValid = false;
            if (!string.IsNullOrWhiteSpace(value))
            {
                isValid = value.Contains(xmlHeaderChecker);
            }
            return isValid;
        }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = null;
            if (value != null)
            {
                string stringValue = value as string;
                if (!string.IsNullOrWhiteSpace(stringValue))
                {
                    // Returning WordML unchanged keeps existing markup from being wrapped again as
                    // literal text.
                    if (IsValidWordXML(stringValue))
                    {
                        result = stringValue;
                    }
                    else
                    {
                        // The shared server holds one document, so setting Text and reading
                        // WordMLText must not interleave with another conversion.
                        lock (_lock)
                        {
                            Document document = this.xmlDocumentServer.Document;
                            if (document != null)
                            {
                                document.Text = stringValue;
                                result = document.WordMLText;
                                // Resetting the text keeps this input from staying in the shared
                                // document.
                                document.Text = null;
                            }
                        }
                    }
                }
            }
            // Null comes back for null, non-string or blank input, and when Document is null.
            return result;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // DoNothing tells the binding to leave the source value untouched.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
