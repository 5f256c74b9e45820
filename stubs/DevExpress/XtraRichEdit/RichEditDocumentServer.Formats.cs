// Stand-in for the members of the DevExpress document server that 003_CoreGUI adds to those of
// 002_Core: MHT text, and the format detection and export the rich-edit control stand-in uses.
using System;
using System.Text;
using DevExpress.XtraRichEdit.Formats;

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditDocumentServer
    {
        public string MhtText
        {
            get { return MhtFormat.Write(HtmlText); }
            set { HtmlText = MhtFormat.ReadHtml(value); }
        }

        /// <summary>The format LoadDocument(content) reads the content in; Undefined for content it does not load.</summary>
        internal static DocumentFormat DetectFormat(byte[] content)
        {
            if (content == null || content.Length == 0)
            {
                return DocumentFormat.Undefined;
            }
            return Package.IsZip(content) ? DocumentFormat.OpenXml : Detect(Decode(content));
        }

        /// <summary>The document in the given format: text formats as UTF-8, .docx and its siblings as a package.</summary>
        internal byte[] SaveDocument(DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.PlainText:
                    return Encoding.UTF8.GetBytes(Text);
                case DocumentFormat.Rtf:
                    return Encoding.UTF8.GetBytes(RtfText);
                case DocumentFormat.Html:
                    return Encoding.UTF8.GetBytes(HtmlText);
                case DocumentFormat.Mht:
                    return Encoding.UTF8.GetBytes(MhtText);
                case DocumentFormat.WordML:
                    return Encoding.UTF8.GetBytes(WordMLText);
                default:
                    if (format == DocumentFormat.OpenXml || IsPackageFormat(format))
                    {
                        return Document.OpenXmlBytes;
                    }
                    throw new NotSupportedException("The document server stand-in does not write " + format + ".");
            }
        }

        /// <summary>Formats stored in the same package layout as .docx (templates, macro-enabled).</summary>
        private static bool IsPackageFormat(DocumentFormat format)
        {
            return format == DocumentFormat.Dotx || format == DocumentFormat.Docm || format == DocumentFormat.Dotm;
        }

        /// <summary>Binary and flat-package formats the stand-in neither reads nor writes.</summary>
        private static bool IsUnreadableFormat(DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Doc:
                case DocumentFormat.Dot:
                case DocumentFormat.FlatOpc:
                case DocumentFormat.FlatOpcMacroEnabled:
                case DocumentFormat.FlatOpcTemplate:
                case DocumentFormat.FlatOpcMacroEnabledTemplate:
                case DocumentFormat.OpenDocument:
                case DocumentFormat.ePub:
                    return true;
                default:
                    return false;
            }
        }

        private bool LoadMht(byte[] content)
        {
            var document = new API.Native.Document();
            try
            {
                document.HtmlText = MhtFormat.ReadHtml(Decode(content));
            }
            catch (Exception)
            {
                return false;
            }
            Document = document;
            return true;
        }
    }
}
