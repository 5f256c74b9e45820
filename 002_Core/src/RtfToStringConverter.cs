/*
 * Converts between RTF and plain text for WPF bindings by loading content into a shared
 * RichEditDocumentServer document and reading it back in the other format. Convert and ConvertBack
 * each take the lock, write the input, read the result and then set the text to null so the next
 * call starts from an empty document; IsValidRtf is the header check Convert uses before trying.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;

namespace Core
{
    public class RtfToStringConverter : System.Windows.Data.IValueConverter
    {
        private DevExpress.XtraRichEdit.RichEditDocumentServer xmlDocumentServer;
        /// <summary>
        /// The document server is a shared singleton and each conversion loads, reads and clears
        /// it, so these steps are locked on that server, as in the other converters that use it, to
        /// keep concurrent calls from mixing content.
        /// </summary>
        private readonly object _lock = Core.Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;

        /// <summary>
        /// Compared ordinally after leading whitespace is trimmed, so "  {\rtf1..." passes but
        /// "{\RTF1..." does not.
        /// </summary>
        const string rtfHeaderConst = @"{\rtf";
        public static readonly RtfToStringConverter Instance = Core.Singleton<RtfToStringConverter>.Instance;

        public RtfToStringConverter()
        {
            xmlDocumentServer = Core.Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;
        }

        /// <summary>
        /// Only the opening header is checked, not whether the rest parses; null or empty input
        /// returns false.
        /// </summary>
        public static bool IsValidRtf(string value)
        {
            bool areValid = false;

            if (!string.IsNullOrEmpty(value) && value.TrimStart().StartsWith(rtfHeaderConst, StringComparison.Ordinal))
            {
                areValid = true;
            }

            return areValid;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string stringValue = null;

            if (value != null)
            {
                string rtfValue = value as string;
                // Non-string or non-RTF input yields null rather than being passed through; RTF
                // input returns its text with surrounding whitespace trimmed.
                if (!string.IsNullOrWhiteSpace(rtfValue) && IsValidRtf(rtfValue))
                {
                    lock (_lock)
                    {
                        var document = this.xmlDocumentServer.Document;
                        if (document != null)
                        {
                            document.RtfText = rtfValue;
                            stringValue = document.Text?.Trim();
                            // Cleared inside the lock so the shared document is left empty for the
                            // next caller.
                            document.Text = null;
                        }
                    }
                }
            }
            return stringValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string rtfValue = null;
            if (value != null)
            {
                string tagValue = value as string;
                // Whitespace-only or non-string input returns null; otherwise the plain text comes
                // back as RTF generated by the server.
                if (!string.IsNullOrWhiteSpace(tagValue))
                {
                    lock (_lock)
                    {
                        var document = this.xmlDocumentServer.Document;
                        if (document != null)
                        {
                            document.Text = tagValue;
                            rtfValue = document.RtfText;
                            document.Text = null;
                        }
                    }
                }
            }
            return rtfValue;
        }
    }
}
