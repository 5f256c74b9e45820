// Stand-in for DevExpress.Xpf.Diagram.DiagramControl, written from the callers in this tree
// (002_Core): a plain WPF control that only recognises a Visio package.
using System.IO;
using System.Windows.Controls;

namespace DevExpress.Xpf.Diagram
{
    public class DiagramControl : Control
    {
        /// <summary>Accepts a .vsdx package (a zip holding visio/document.xml) and throws for anything else.</summary>
        public void LoadDocument(Stream stream)
        {
            if (!Package.HasEntry(stream, "visio/document.xml"))
            {
                throw new InvalidDataException("The stream is not a Visio drawing.");
            }
        }
    }
}
