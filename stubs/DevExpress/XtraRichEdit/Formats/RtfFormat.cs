// Stand-in for the RTF import and export of the DevExpress document server, written from the
// callers in this tree (002_Core). Reading hands the RTF to RtfPipe (RTF to HTML) and reads that
// HTML; writing puts each run in its own group with a font table and a colour table.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class RtfFormat
    {
        public static List<List<TextRun>> Read(string rtf)
        {
            if (string.IsNullOrWhiteSpace(rtf))
            {
                return PlainTextFormat.Read(null);
            }
            // Pictures are not kept, so RtfPipe is not asked to turn them into data URIs.
            var settings = new RtfPipe.RtfHtmlSettings { ImageUriGetter = picture => string.Empty };
            return HtmlFormat.Read(RtfPipe.Rtf.ToHtml(rtf, settings));
        }

        public static string Write(List<List<TextRun>> paragraphs)
        {
            var fonts = new List<string> { RunFormat.DefaultFontName };
            var colors = new List<int>();
            var body = new StringBuilder();
            for (int p = 0; p < paragraphs.Count; p++)
            {
                // Each paragraph here is reset with \pard\plain to the default font and size and
                // carries no paragraph properties, and the header has no style sheet. The
                // DevExpress RTF exporter writes paragraph formatting and a style table.
                body.Append(@"\pard\plain\f0\fs").Append((int)(RunFormat.DefaultFontSize * 2)).Append(' ');
                foreach (TextRun run in paragraphs[p])
                {
                    string format = WriteFormat(run.Format, fonts, colors);
                    body.Append('{').Append(format).Append(format.Length > 0 ? " " : string.Empty);
                    WriteText(body, run.Text);
                    body.Append('}');
                }
                body.Append(p < paragraphs.Count - 1 ? "\\par\r\n" : "\r\n");
            }

            var rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\ansicpg1252\deff0\uc1{\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
            {
                rtf.Append(@"{\f").Append(i).Append(@"\fnil ");
                WriteText(rtf, fonts[i]);
                rtf.Append(";}");
            }
            rtf.Append(@"}{\colortbl ;");
            foreach (int argb in colors)
            {
                Color color = Color.FromArgb(argb);
                rtf.Append(@"\red").Append(color.R).Append(@"\green").Append(color.G).Append(@"\blue").Append(color.B).Append(';');
            }
            rtf.Append("}\r\n").Append(body).Append('}');
            return rtf.ToString();
        }

        private static string WriteFormat(RunFormat format, List<string> fonts, List<int> colors)
        {
            var rtf = new StringBuilder();
            if (!string.IsNullOrEmpty(format.FontName))
            {
                int font = fonts.IndexOf(format.FontName);
                if (font < 0)
                {
                    fonts.Add(format.FontName);
                    font = fonts.Count - 1;
                }
                rtf.Append(@"\f").Append(font);
            }
            if (format.FontSize.HasValue)
            {
                rtf.Append(@"\fs").Append((int)System.Math.Round(format.FontSize.Value * 2));
            }
            if (format.ForeColor.HasValue)
            {
                int argb = format.ForeColor.Value.ToArgb();
                if (!colors.Contains(argb))
                {
                    colors.Add(argb);
                }
                rtf.Append(@"\cf").Append(colors.IndexOf(argb) + 1);
            }
            if (format.Bold == true)
            {
                rtf.Append(@"\b");
            }
            if (format.Italic == true)
            {
                rtf.Append(@"\i");
            }
            switch (format.Underline)
            {
                case UnderlineType.Single: rtf.Append(@"\ul"); break;
                case UnderlineType.Dotted: rtf.Append(@"\uld"); break;
                case UnderlineType.Dashed: rtf.Append(@"\uldash"); break;
                case UnderlineType.DashDotted: rtf.Append(@"\uldashd"); break;
                case UnderlineType.DashDotDotted: rtf.Append(@"\uldashdd"); break;
                case UnderlineType.Double: rtf.Append(@"\uldb"); break;
                case UnderlineType.HeavyWave: rtf.Append(@"\ulhwave"); break;
                case UnderlineType.LongDashed: rtf.Append(@"\ulldash"); break;
                case UnderlineType.ThickSingle: rtf.Append(@"\ulth"); break;
                case UnderlineType.ThickDotted: rtf.Append(@"\ulthd"); break;
                case UnderlineType.ThickDashed: rtf.Append(@"\ulthdash"); break;
                case UnderlineType.ThickDashDotted: rtf.Append(@"\ulthdashd"); break;
            }
            switch (format.Strikeout)
            {
                case StrikeoutType.Single: rtf.Append(@"\strike"); break;
                case StrikeoutType.Double: rtf.Append(@"\striked1"); break;
            }
            return rtf.ToString();
        }

        private static void WriteText(StringBuilder rtf, string text)
        {
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    rtf.Append('\\').Append(c);
                }
                else if (c == '\t')
                {
                    rtf.Append(@"\tab ");
                }
                else if (c == '\u00A0')
                {
                    rtf.Append(@"\~");
                }
                else if (c > 127)
                {
                    rtf.Append(@"\u").Append((short)c).Append('?');
                }
                else if (c >= 32)
                {
                    rtf.Append(c);
                }
            }
        }
    }
}
