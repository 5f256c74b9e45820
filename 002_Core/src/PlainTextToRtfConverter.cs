using DevExpress.XtraRichEdit;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Core
{
    /// <summary>
    ///     Converts plain text into Rtf format
    /// 
    ///     <para>
    ///         It uses a shared <see cref="RichEditDocumentServer"/> guarded by a lock,
    ///         and returns text that already passes the <see cref="IsValidRtf(string)"/> check as is.
    ///     </para>
    /// </summary>
    public class PlainTextToRtfConverter : IValueConverter
    {
        /// <summary>
        /// This is the shared document server instance, so every user of it must take _lock before
        /// changing its Document.
        /// </summary>
        RichEditDocumentServer xmlDocumentServer;

        /// <summary>
        ///  Validates if a given string is in valid RTF (Rich Text Format) format
        /// </summary>
        /// <param name="value"></param>
        /// <returns>A value indicating whether a string represents a vaild RTF or not.</returns>
        public static bool IsValidRtf(string value)
        {
            bool ret = false;
            const string rtfHeaderConst = @"{\rtf";
            // Leading whitespace is ignored. The header check is ordinal and case-sensitive.
            if (!String.IsNullOrEmpty(value) && value.TrimStart().StartsWith(rtfHeaderConst, StringComparison.Ordinal))
            {
                ret = true;
            }
            return ret;
        }

        public static readonly PlainTextToRtfConverter Instance = Singleton<PlainTextToRtfConverter>.Instance;

        /// <summary>
        /// The shared document server itself, so the other converters that use it take the same lock.
        /// </summary>
        private readonly Object _lock = Singleton<RichEditDocumentServer>.Instance;

        public PlainTextToRtfConverter()
        {
            this.xmlDocumentServer = Singleton<RichEditDocumentServer>.Instance;
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string rtf = null;
            if (value != null)
            {
                string text = value as string;

                // Null, non-string and whitespace-only values convert to null.
                if (!String.IsNullOrWhiteSpace(text))
                {
                    // allows for a binding expression to use this type 
                    // converter in either a Markup Extension fashion (ie plaintext as binding source)
                    // or as full, expanded RTF. If already in Rtf, return as is.
                    if (IsValidRtf(text))
                    {
                        rtf = text;
                    }
                    else
                    {
                        // The shared server's text is set, read back and cleared in one step, so
                        // concurrent calls cannot mix their text.
                        lock (_lock)
                        {
                            var document = this.xmlDocumentServer.Document;
                            if (document != null)
                            {
                                document.Text = text;
                                rtf = document.RtfText;
                                document.Text = null;
                            }
                        }
                    }
                }
            }

            return rtf;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source unchanged, so the conversion works one way only.
            return Binding.DoNothing;
        }
    }
}
