// Stand-in for DevExpress.XtraRichEdit.DocumentSaveOptions and RichEditViewType, written from the
// callers in this tree (003_CoreGUI): the format of the document last loaded into a control, and
// the view a control shows (the stand-in shows one simple view).
namespace DevExpress.XtraRichEdit
{
    public class DocumentSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; }
    }

    public enum RichEditViewType
    {
        PrintLayout,
        Draft,
        Simple
    }
}
