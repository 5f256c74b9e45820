// Stand-in for the plain-text import of the DevExpress document server, written from the callers
// in this tree (002_Core): one unformatted run per line.
using System.Collections.Generic;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class PlainTextFormat
    {
        public static List<List<TextRun>> Read(string text)
        {
            var paragraphs = new List<List<TextRun>>();
            string normalized = (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
            foreach (string line in normalized.Split('\n'))
            {
                paragraphs.Add(new List<TextRun> { new TextRun(line, new RunFormat()) });
            }
            return paragraphs;
        }
    }
}
