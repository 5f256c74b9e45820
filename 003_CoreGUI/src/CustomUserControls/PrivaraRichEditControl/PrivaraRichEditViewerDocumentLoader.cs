/*
 * Loads a document source (null, string, byte array or Stream) into a DevExpress
 * RichEditDocumentServer or a WPF RichEditControl. Streams are first copied into a byte array by
 * PrepareDetachedSource. Byte arrays go to the library's LoadDocument. Strings are checked against
 * the requested format with quick text tests and fall back to plain text when a test fails. The
 * server and control overloads mirror each other, and the control side also checks that a
 * formatted load produced visible text. ExtractPlainText uses a throwaway server to return only
 * the plain text.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    internal static class PrivaraRichEditViewerDocumentLoader
    {
        /// <summary>
        /// Returns null, string and byte[] unchanged and copies a Stream into a new byte array, so
        /// the result no longer depends on the stream; any other type throws NotSupportedException.
        /// A seekable stream is read from its start and its Position is restored afterwards, even
        /// if copying throws: a stream at position 40 is read from 0 and left at 40. A non-seekable
        /// stream is read from its current position and stays consumed.
        /// </summary>
        public static object PrepareDetachedSource(object value)
        {
            if (value == null
                || value is string
                || value is byte[])
                return value;

            if (!(value is Stream inputStream))
                throw new NotSupportedException("PrivaraRichEditViewerUserControl.Text does not support input type '" + value.GetType().FullName + "'. Use string, byte[] or Stream.");

            var originalPosition = 0L;
            var restorePosition = inputStream.CanSeek;

            if (restorePosition)
            {
                originalPosition = inputStream.Position;
                inputStream.Position = 0L;
            }

            try
            {
                using (var memoryStream = new MemoryStream())
                {
                    inputStream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            finally
            {
                if (restorePosition)
                    inputStream.Position = originalPosition;
            }
        }

        /// <summary>
        /// Null gives an empty string without creating a server. Otherwise the value is loaded into
        /// a fresh server, which is disposed before returning, and a null Text becomes an empty
        /// string.
        /// </summary>
        public static string ExtractPlainText(object value, DocumentFormat inputFormat)
        {
            if (value == null)
                return string.Empty;

            using (var server = new RichEditDocumentServer())
            {
                Load(server, value, inputFormat);
                return server.Text ?? string.Empty;
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of value. Null clears the text, string and byte[] go
        /// straight to their loaders, and anything else passes through PrepareDetachedSource, which
        /// turns a Stream into bytes or throws.
        /// </summary>
        public static void Load(RichEditDocumentServer server, object value, DocumentFormat inputFormat)
        {
            if (server == null)
                throw new ArgumentNullException("server");

            if (value == null)
            {
                server.Text = string.Empty;
                return;
            }

            if (value is string)
            {
                LoadString(server, (string)value, inputFormat);
                return;
            }

            if (value is byte[])
            {
                LoadBytes(server, (byte[])value, inputFormat);
                return;
            }

            var preparedValue = PrepareDetachedSource(value);
            if (preparedValue is byte[])
            {
                LoadBytes(server, (byte[])preparedValue, inputFormat);
                return;
            }

            throw new NotSupportedException("Unsupported document source type '" + value.GetType().FullName + "'.");
        }

        /// <summary>
        /// Same dispatch as the server overload, except that null starts a new empty document on
        /// the control instead of assigning empty text.
        /// </summary>
        public static void Load(RichEditControl control, object value, DocumentFormat inputFormat)
        {
            if (control == null)
                throw new ArgumentNullException("control");

            if (value == null)
            {
                control.CreateNewDocument(false);
                return;
            }

            if (value is string)
            {
                LoadString(control, (string)value, inputFormat);
                return;
            }

            if (value is byte[])
            {
                LoadBytes(control, (byte[])value, inputFormat);
                return;
            }

            var preparedValue = PrepareDetachedSource(value);
            if (preparedValue is byte[])
            {
                LoadBytes(control, (byte[])preparedValue, inputFormat);
                return;
            }

            throw new NotSupportedException("Unsupported document source type '" + value.GetType().FullName + "'.");
        }

        /// <summary>
        /// A textual format is honoured only when the string passes the matching test; otherwise
        /// the string is loaded as plain text, so "Hello" with Html input becomes the literal text
        /// Hello.
        /// </summary>
        private static void LoadString(RichEditDocumentServer server, string value, DocumentFormat inputFormat)
        {
            value = value ?? string.Empty;

            switch (inputFormat)
            {
                case DocumentFormat.Html:
                    if (LooksLikeHtml(value))
                        server.HtmlText = value;
                    else
                        server.Text = value;
                    break;

                case DocumentFormat.Rtf:
                    if (LooksLikeRtf(value))
                        server.RtfText = value;
                    else
                        server.Text = value;
                    break;

                case DocumentFormat.Mht:
                    if (LooksLikeMht(value))
                        server.MhtText = value;
                    else
                        server.Text = value;
                    break;

                case DocumentFormat.WordML:
                    if (LooksLikeWordMl(value))
                        server.WordMLText = value;
                    else
                        server.Text = value;
                    break;

                case DocumentFormat.PlainText:
                    server.Text = value;
                    break;

                default:
                    // Any format other than the ones handled above, and other than Undefined, is
                    // rejected here; Undefined falls through to content sniffing.
                    if (inputFormat != DocumentFormat.Undefined)
                        throw new InvalidOperationException("InputFormat '" + inputFormat + "' is a binary document format. Provide Text as byte[] or Stream instead of string.");

                    // Detection order matters: RTF is tested first by its leading marker, MHT before
                    // HTML because an MHT archive carries an HTML body, and HTML before WordML
                    // because WordML is XML and could contain tag names the HTML check accepts.
                    if (LooksLikeRtf(value))
                        server.RtfText = value;
                    else if (LooksLikeMht(value))
                        server.MhtText = value;
                    else if (LooksLikeHtml(value))
                        server.HtmlText = value;
                    else if (LooksLikeWordMl(value))
                        server.WordMLText = value;
                    else
                        server.Text = value;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the server overload with the same detection order, but every formatted or
        /// sniffed assignment is followed by EnsureStringWasRendered; the PlainText branch skips
        /// that call.
        /// </summary>
        private static void LoadString(RichEditControl control, string value, DocumentFormat inputFormat)
        {
            value = value ?? string.Empty;

            switch (inputFormat)
            {
                case DocumentFormat.Html:
                    if (LooksLikeHtml(value))
                        control.HtmlText = value;
                    else
                        control.Text = value;
                    EnsureStringWasRendered(control, value);
                    break;

                case DocumentFormat.Rtf:
                    if (LooksLikeRtf(value))
                        control.RtfText = value;
                    else
                        control.Text = value;
                    EnsureStringWasRendered(control, value);
                    break;

                case DocumentFormat.Mht:
                    if (LooksLikeMht(value))
                        control.MhtText = value;
                    else
                        control.Text = value;
                    EnsureStringWasRendered(control, value);
                    break;

                case DocumentFormat.WordML:
                    if (LooksLikeWordMl(value))
                        control.WordMLText = value;
                    else
                        control.Text = value;
                    EnsureStringWasRendered(control, value);
                    break;

                case DocumentFormat.PlainText:
                    control.Text = value;
                    break;

                default:
                    if (inputFormat != DocumentFormat.Undefined)
                        throw new InvalidOperationException("InputFormat '" + inputFormat + "' is a binary document format. Provide Text as byte[] or Stream instead of string.");

                    if (LooksLikeRtf(value))
                        control.RtfText = value;
                    else if (LooksLikeMht(value))
                        control.MhtText = value;
                    else if (LooksLikeHtml(value))
                        control.HtmlText = value;
                    else if (LooksLikeWordMl(value))
                        control.WordMLText = value;
                    else
                        control.Text = value;
                    EnsureStringWasRendered(control, value);
                    break;
            }
        }

        /// <summary>
        /// Fallback for a formatted load that left the control with no text. If a non-empty
        /// original produced an empty Text, for example markup with nothing inside its body, the
        /// raw string is shown as plain text instead. An empty original is left alone, so a blank
        /// document stays blank.
        /// </summary>
        private static void EnsureStringWasRendered(RichEditControl control, string originalValue)
        {
            if (string.IsNullOrEmpty(originalValue))
                return;

            if (string.IsNullOrEmpty(control.Text))
                control.Text = originalValue;
        }

        private static bool LooksLikeHtml(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            // Matches an opening or closing tag from a short list of common elements, ignoring
            // case, where the name is followed by whitespace, ">" or "/>". "<br/>" and "</P >"
            // match, but "<bold>" does not, because the character after b must be whitespace or a
            // tag end. Plain text such as "x <b> y" also counts as HTML.
            return Regex.IsMatch(value, @"<\s*/?\s*(html|head|body|p|div|span|br|b|strong|i|em|u|s|strike|font|ul|ol|li|table|thead|tbody|tr|td|th|h[1-6]|a)(\s|/?>)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant, Regex.InfiniteMatchTimeout);
        }

        private static bool LooksLikeRtf(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            // Leading whitespace is ignored, so "  {\rtf1" counts as RTF, but text that has the
            // marker later in the string does not.
            return value.TrimStart().StartsWith("{\\rtf", StringComparison.OrdinalIgnoreCase);
        }

        private static bool LooksLikeMht(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            var trimmedValue = value.TrimStart();
            // A MIME header at the start, or a multipart/related content type anywhere in the
            // text, is enough.
            return trimmedValue.StartsWith("MIME-Version:", StringComparison.OrdinalIgnoreCase)
                || trimmedValue.IndexOf("Content-Type: multipart/related", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool LooksLikeWordMl(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            var trimmedValue = value.TrimStart();
            // Both markers are searched for anywhere in the string, so any text that contains the
            // Word namespace string is treated as WordML.
            return trimmedValue.IndexOf("<w:wordDocument", StringComparison.OrdinalIgnoreCase) >= 0
                || trimmedValue.IndexOf("schemas.microsoft.com/office/word", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static void LoadBytes(RichEditDocumentServer server, byte[] value, DocumentFormat inputFormat)
        {
            // A null or empty array clears the document instead of asking the library to parse
            // zero bytes.
            if (value == null || value.Length == 0)
            {
                server.Text = string.Empty;
                return;
            }

            // With Undefined, the LoadDocument overload without a format leaves format detection
            // to the library; otherwise the caller's format is passed through.
            if (inputFormat == DocumentFormat.Undefined)
            {
                server.LoadDocument(value);
                return;
            }

            server.LoadDocument(value, inputFormat);
        }

        /// <summary>
        /// Same as the server overload, except that empty input starts a new empty document on the
        /// control.
        /// </summary>
        private static void LoadBytes(RichEditControl control, byte[] value, DocumentFormat inputFormat)
        {
            if (value == null || value.Length == 0)
            {
                control.CreateNewDocument(false);
                return;
            }

            if (inputFormat == DocumentFormat.Undefined)
            {
                control.LoadDocument(value);
                return;
            }

            control.LoadDocument(value, inputFormat);
        }
    }
}
