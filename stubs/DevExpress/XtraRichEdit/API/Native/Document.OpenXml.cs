// Stand-in for Document.OpenXmlBytes of the DevExpress document API, written from the callers in
// this tree (003_CoreGUI FlowDocumentExtensions): the document as a .docx package.
using DevExpress.XtraRichEdit.Formats;

namespace DevExpress.XtraRichEdit.API.Native
{
    public partial class Document
    {
        /// <summary>Setting anything but a .docx package throws InvalidDataException.</summary>
        public byte[] OpenXmlBytes
        {
            get { return OpenXmlFormat.Write(GetParagraphs()); }
            set { SetParagraphs(OpenXmlFormat.Read(value)); }
        }
    }
}
