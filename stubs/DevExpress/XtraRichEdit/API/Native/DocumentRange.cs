// Stand-in for DevExpress.XtraRichEdit.API.Native.DocumentPosition, DocumentRange, Paragraph and
// ParagraphCollection, written from the callers in this tree (002_Core).
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition
    {
        private readonly int position;

        internal DocumentPosition(int position)
        {
            this.position = position;
        }

        public int ToInt()
        {
            return position;
        }
    }

    public class DocumentRange
    {
        internal DocumentRange(int start, int length)
        {
            Start = new DocumentPosition(start);
            End = new DocumentPosition(start + length);
            Length = length;
        }

        public DocumentPosition Start { get; }

        public DocumentPosition End { get; }

        public int Length { get; }
    }

    /// <summary>A paragraph; its range holds its text without the paragraph separator.</summary>
    public class Paragraph
    {
        internal Paragraph(DocumentRange range)
        {
            Range = range;
        }

        public DocumentRange Range { get; }
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly List<Paragraph> paragraphs;

        internal ParagraphCollection(List<Paragraph> paragraphs)
        {
            this.paragraphs = paragraphs;
        }

        public int Count
        {
            get { return paragraphs.Count; }
        }

        public Paragraph this[int index]
        {
            get { return paragraphs[index]; }
        }

        public IEnumerator<Paragraph> GetEnumerator()
        {
            return paragraphs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
