// Stand-in for DevExpress.XtraRichEdit.API.Native.DocumentImage, DocumentImageCollection, Shape,
// ShapeCollection, ShapeType and ChartFormat, written from the callers in this tree (002_Core).
// The stand-in document keeps no images or shapes, so both collections stay empty.
using System.Collections;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet.Charts;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentImage
    {
        public DocumentRange Range { get; set; }

        public OfficeImage Image { get; set; }
    }

    public class DocumentImageCollection : IEnumerable<DocumentImage>
    {
        /// <summary>
        /// Nothing fills this list or the shape list, so both stay empty in this stub, unlike
        /// DevExpress, where they list the document's images and shapes.
        /// </summary>
        private readonly List<DocumentImage> images = new List<DocumentImage>();

        public int Count
        {
            get { return images.Count; }
        }

        public IEnumerator<DocumentImage> GetEnumerator()
        {
            return images.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public enum ShapeType
    {
        Picture,
        TextBox,
        Chart
    }

    public class ChartFormat
    {
        public ChartObject Chart { get; set; }
    }

    public class Shape
    {
        public ShapeType Type { get; set; }

        public ChartFormat ChartFormat { get; set; }
    }

    public class ShapeCollection : IEnumerable<Shape>
    {
        private readonly List<Shape> shapes = new List<Shape>();

        public int Count
        {
            get { return shapes.Count; }
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            return shapes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
