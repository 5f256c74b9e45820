// Stand-in for DevExpress.XtraRichEdit.API.Native.SubDocument and Document, written from the
// callers in this tree (002_Core): a document of text runs with character formatting.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.Formats;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// The text of the document is the text of its runs; paragraphs are separated by "\r\n" in
    /// <see cref="Text"/>, while a paragraph mark takes one position.
    /// </summary>
    public class SubDocument
    {
        internal const string ParagraphSeparator = "\u2029";

        internal List<TextRun> Runs = new List<TextRun>();

        /// <summary>Always empty: the stand-in keeps no images.</summary>
        public DocumentImageCollection Images { get; } = new DocumentImageCollection();

        /// <summary>Always empty: the stand-in keeps no shapes.</summary>
        public ShapeCollection Shapes { get; } = new ShapeCollection();

        /// <summary>Plain text; setting it drops all formatting, "\r", "\n" and "\r\n" start new paragraphs.</summary>
        public string Text
        {
            get { return PositionText.Replace(ParagraphSeparator, "\r\n"); }
            set { SetParagraphs(PlainTextFormat.Read(value)); }
        }

        public DocumentRange Range
        {
            get { return new DocumentRange(0, PositionText.Length); }
        }

        public ParagraphCollection Paragraphs
        {
            get
            {
                var paragraphs = new List<Paragraph>();
                int start = 0;
                foreach (string line in PositionText.Split(new[] { ParagraphSeparator }, System.StringSplitOptions.None))
                {
                    paragraphs.Add(new Paragraph(new DocumentRange(start, line.Length)));
                    start += line.Length + ParagraphSeparator.Length;
                }
                return new ParagraphCollection(paragraphs);
            }
        }

        /// <summary>The text with one character for each position.</summary>
        private string PositionText
        {
            get { return string.Concat(Runs.Select(r => r.Text)); }
        }

        public DocumentRange CreateRange(int start, int length)
        {
            return new DocumentRange(start, length);
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        /// <summary>
        /// Reads the formatting of the characters in the range: a member is null where they differ.
        /// </summary>
        public CharacterProperties BeginUpdateCharacters(DocumentRange range)
        {
            int start = range.Start.ToInt();
            int end = range.End.ToInt();
            if (end <= start)
            {
                // An empty range reads the formatting of the character before it.
                start = System.Math.Max(0, start - 1);
                end = start + 1;
            }

            RunFormat common = null;
            int position = 0;
            foreach (TextRun run in Runs)
            {
                int runEnd = position + run.Text.Length;
                if (runEnd > start && position < end)
                {
                    RunFormat effective = run.Format.Effective();
                    if (common == null)
                    {
                        common = effective;
                    }
                    else
                    {
                        common.KeepCommon(effective);
                    }
                }
                position = runEnd;
            }

            return new CharacterProperties(range, common ?? new RunFormat().Effective());
        }

        /// <summary>Applies the members set on <paramref name="properties"/> to the characters of its range.</summary>
        public void EndUpdateCharacters(CharacterProperties properties)
        {
            int start = properties.Range.Start.ToInt();
            int end = properties.Range.End.ToInt();
            if (end <= start || properties.Assigned.SameAs(new RunFormat()))
            {
                return;
            }

            int first = SplitAt(start);
            int last = SplitAt(end);
            for (int i = first; i < last; i++)
            {
                Runs[i].Format = Runs[i].Format.Clone();
                Runs[i].Format.Apply(properties.Assigned);
            }
            // Rebuilding from the paragraphs joins neighbouring runs of equal formatting.
            SetParagraphs(GetParagraphs());
        }

        public void Delete(DocumentRange range)
        {
            int first = SplitAt(range.Start.ToInt());
            int last = SplitAt(range.End.ToInt());
            if (last > first)
            {
                Runs.RemoveRange(first, last - first);
            }
            // Rebuilding from the paragraphs joins neighbouring runs of equal formatting.
            SetParagraphs(GetParagraphs());
        }

        /// <summary>Replaces the content with the given paragraphs, joined by <see cref="ParagraphSeparator"/>.</summary>
        internal void SetParagraphs(List<List<TextRun>> paragraphs)
        {
            var runs = new List<TextRun>();
            for (int i = 0; i < paragraphs.Count; i++)
            {
                if (i > 0)
                {
                    runs.Add(new TextRun(ParagraphSeparator, new RunFormat()));
                }
                foreach (TextRun run in paragraphs[i])
                {
                    if (string.IsNullOrEmpty(run.Text))
                    {
                        continue;
                    }
                    TextRun previous = runs.LastOrDefault();
                    if (previous != null && previous.Text != ParagraphSeparator && previous.Format.SameAs(run.Format))
                    {
                        previous.Text += run.Text;
                    }
                    else
                    {
                        runs.Add(new TextRun(run.Text, run.Format));
                    }
                }
            }
            Runs = runs;
        }

        /// <summary>The runs split into paragraphs at each <see cref="ParagraphSeparator"/>; at least one paragraph.</summary>
        internal List<List<TextRun>> GetParagraphs()
        {
            var paragraphs = new List<List<TextRun>>();
            string text = PositionText;
            int lineStart = 0;
            while (true)
            {
                int lineEnd = text.IndexOf(ParagraphSeparator, lineStart, System.StringComparison.Ordinal);
                if (lineEnd < 0)
                {
                    lineEnd = text.Length;
                }

                var paragraph = new List<TextRun>();
                int position = 0;
                foreach (TextRun run in Runs)
                {
                    int from = System.Math.Max(position, lineStart);
                    int to = System.Math.Min(position + run.Text.Length, lineEnd);
                    if (to > from)
                    {
                        paragraph.Add(new TextRun(run.Text.Substring(from - position, to - from), run.Format));
                    }
                    position += run.Text.Length;
                }
                paragraphs.Add(paragraph);

                if (lineEnd == text.Length)
                {
                    return paragraphs;
                }
                lineStart = lineEnd + ParagraphSeparator.Length;
            }
        }

        /// <summary>Splits the run holding <paramref name="position"/> there; returns the index of the first run at or after it.</summary>
        private int SplitAt(int position)
        {
            int start = 0;
            for (int i = 0; i < Runs.Count; i++)
            {
                TextRun run = Runs[i];
                if (position <= start)
                {
                    return i;
                }
                if (position < start + run.Text.Length)
                {
                    int cut = position - start;
                    Runs.Insert(i + 1, new TextRun(run.Text.Substring(cut), run.Format.Clone()));
                    run.Text = run.Text.Substring(0, cut);
                    return i + 1;
                }
                start += run.Text.Length;
            }
            return Runs.Count;
        }
    }

    /// <summary>
    /// The main document: the plain <see cref="SubDocument"/> plus the RTF, HTML and WordML forms
    /// of its content.
    /// </summary>
    public partial class Document : SubDocument
    {
        public string RtfText
        {
            get { return RtfFormat.Write(GetParagraphs()); }
            set { SetParagraphs(RtfFormat.Read(value)); }
        }

        public string HtmlText
        {
            get { return HtmlFormat.Write(GetParagraphs()); }
            set { SetParagraphs(HtmlFormat.Read(value)); }
        }

        public string WordMLText
        {
            get { return WordMLFormat.Write(GetParagraphs()); }
            set { SetParagraphs(WordMLFormat.Read(value)); }
        }
    }
}
