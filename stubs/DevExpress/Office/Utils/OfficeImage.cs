// Stand-in for DevExpress.Office.Utils.OfficeImage, written from the callers in this tree
// (002_Core): the image of a DocumentImage.
using System.Drawing;

namespace DevExpress.Office.Utils
{
    public class OfficeImage
    {
        public Image NativeImage { get; set; }
    }
}
