// Stand-in for DevExpress.XtraRichEdit.RichEditDocumentServer and DocumentFormat, written from
// the callers in this tree (002_Core): a non-visual holder of one Document.
using System;
using System.IO;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Formats;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat
    {
        Undefined,
        PlainText,
        Rtf,
        Html,
        WordML,
        OpenXml,
        Mht,
        Doc,
        Dot,
        Dotx,
        Docm,
        Dotm,
        FlatOpc,
        FlatOpcMacroEnabled,
        FlatOpcTemplate,
        FlatOpcMacroEnabledTemplate,
        OpenDocument,
        ePub
    }

    public partial class RichEditDocumentServer : IDisposable
    {
        public Document Document { get; private set; } = new Document();

        public string Text
        {
            get { return Document.Text; }
            set { Document.Text = value; }
        }

        public string RtfText
        {
            get { return Document.RtfText; }
            set { Document.RtfText = value; }
        }

        public string HtmlText
        {
            get { return Document.HtmlText; }
            set { Document.HtmlText = value; }
        }

        public string WordMLText
        {
            get { return Document.WordMLText; }
            set { Document.WordMLText = value; }
        }

        public void CreateNewDocument(bool raiseInvalidOperation)
        {
            Document = new Document();
        }

        /// <summary>
        /// Loads RTF, WordML, HTML, a .docx package or plain text, found from the content; false
        /// (and the document unchanged) for anything else, such as other binary data.
        /// </summary>
        public bool LoadDocument(byte[] content)
        {
            return LoadDocument(content, DocumentFormat.Undefined);
        }

        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            return LoadDocument(File.ReadAllBytes(fileName), format);
        }

        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            return LoadDocument(buffer.ToArray(), format);
        }

        public bool LoadDocument(byte[] content, DocumentFormat format)
        {
            if (content == null || content.Length == 0)
            {
                return false;
            }

            // The other formats of 003_CoreGUI: a .docx sibling reads as .docx, MHT through its
            // HTML; the binary formats the stand-in cannot read load nothing.
            if (IsPackageFormat(format))
            {
                format = DocumentFormat.OpenXml;
            }
            else if (format == DocumentFormat.Mht)
            {
                return LoadMht(content);
            }
            else if (IsUnreadableFormat(format))
            {
                return false;
            }

            if (format == DocumentFormat.OpenXml || (format == DocumentFormat.Undefined && Package.IsZip(content)))
            {
                // Only the package's main part, word/document.xml, is passed to the WordML reader,
                // so this stub never opens the .docx's other parts, such as its styles, images,
                // headers and footers, whereas DevExpress imports those parts along with the text.
                string mainPart = Package.ReadEntry(content, "word/document.xml");
                if (mainPart == null || !WordMLFormat.TryRead(mainPart, out var paragraphs))
                {
                    return false;
                }
                Document = new Document();
                Document.SetParagraphs(paragraphs);
                return true;
            }

            string text = Decode(content);
            if (format == DocumentFormat.Undefined)
            {
                format = Detect(text);
                if (format == DocumentFormat.Undefined)
                {
                    return false;
                }
            }

            var document = new Document();
            try
            {
                switch (format)
                {
                    case DocumentFormat.Rtf:
                        document.RtfText = text;
                        break;
                    case DocumentFormat.WordML:
                        if (!WordMLFormat.TryRead(text, out var paragraphs))
                        {
                            return false;
                        }
                        document.SetParagraphs(paragraphs);
                        break;
                    case DocumentFormat.Html:
                        document.HtmlText = text;
                        break;
                    default:
                        document.Text = text;
                        break;
                }
            }
            catch (Exception)
            {
                return false;
            }
            Document = document;
            return true;
        }

        private static DocumentFormat Detect(string text)
        {
            string start = text.TrimStart();
            if (start.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                return DocumentFormat.Rtf;
            }
            if (text.Contains("<?mso-application progid=\"Word.Document\"?>") || text.Contains("<w:wordDocument"))
            {
                return DocumentFormat.WordML;
            }
            if (start.StartsWith("<", StringComparison.Ordinal))
            {
                return DocumentFormat.Html;
            }
            foreach (char c in text)
            {
                // Control characters (other than tab and line ends) and undecodable bytes mean binary data.
                if ((c < ' ' && c != '\t' && c != '\r' && c != '\n') || c == '\uFFFD')
                {
                    return DocumentFormat.Undefined;
                }
            }
            return DocumentFormat.PlainText;
        }

        private static string Decode(byte[] content)
        {
            using (var reader = new StreamReader(new MemoryStream(content), new UTF8Encoding(false), true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Nothing to release. The server stays usable afterwards, as the shared singleton server is
        /// disposed by some callers and then used again.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
