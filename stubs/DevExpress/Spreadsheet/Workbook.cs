// Stand-in for DevExpress.Spreadsheet.Workbook, RichTextString, RichTextRun, RichTextRunFont and
// UnderlineType, written from the callers in this tree (002_Core).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace DevExpress.Spreadsheet
{
    public enum UnderlineType
    {
        None,
        Single,
        Double
    }

    /// <summary>A workbook that reads no cells: it only recognises an .xlsx package.</summary>
    public class Workbook : IDisposable
    {
        /// <summary>True when the bytes are an .xlsx package (a zip holding xl/workbook.xml).</summary>
        public bool LoadDocument(byte[] content)
        {
            return Package.IsZip(content) && Package.HasEntry(new MemoryStream(content), "xl/workbook.xml");
        }

        public void Dispose()
        {
        }
    }

    public class RichTextRunFont
    {
        public RichTextRunFont(string name, int size, Color color)
        {
            Name = name;
            Size = size;
            Color = color;
        }

        public string Name { get; }

        public int Size { get; }

        public Color Color { get; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Strikethrough { get; set; }

        public UnderlineType UnderlineType { get; set; }
    }

    public class RichTextRun
    {
        internal RichTextRun(string text, RichTextRunFont font)
        {
            Text = text;
            Font = font;
        }

        public string Text { get; }

        public RichTextRunFont Font { get; }
    }

    /// <summary>Cell text made of formatted runs.</summary>
    public class RichTextString
    {
        private readonly List<RichTextRun> runs = new List<RichTextRun>();

        public IList<RichTextRun> Runs
        {
            get { return runs.AsReadOnly(); }
        }

        public string Text
        {
            get { return string.Concat(runs.Select(r => r.Text)); }
        }

        public void AddTextRun(string text, RichTextRunFont font)
        {
            runs.Add(new RichTextRun(text, font));
        }
    }
}
