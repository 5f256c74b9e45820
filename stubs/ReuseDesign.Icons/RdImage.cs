// Stands in for ReuseDesign.Icons.RdImage of the ReuseDesign icon library. Written from this
// tree's caller (Core.Extensions.ByteExtension), which asks for keys such as "Files/PDFFile" or
// "Office/Word365" at 32 pixels. The icon artwork is not available, so every key answers a blank
// (fully transparent) square image of the asked size.
using System.Drawing;
using System.Drawing.Imaging;

namespace ReuseDesign.Icons
{
    public static class RdImage
    {
        public static Image GetImage(string path, int size)
        {
            return new Bitmap(size, size, PixelFormat.Format32bppArgb);
        }
    }
}
