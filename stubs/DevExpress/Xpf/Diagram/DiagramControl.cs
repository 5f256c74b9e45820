// Stand-in for DevExpress.Xpf.Diagram.DiagramControl, written from the callers in this tree
// (002_Core): it only recognises a Visio package. Its one caller (ByteExtension) uses it as no
// control, so it derives from no WPF type and loads under Mono too.
using System.IO;

namespace DevExpress.Xpf.Diagram
{
    public class DiagramControl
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
