// Stands in for RichTextManager.WordConverters.WordXMLToRtfConverter of the RichTextManager
// library. Written from this tree's caller (Core.WordXMLToRtfConverter): Convert(value,
// targetType, parameter, culture, out errorMessage) turns WordML 2003 into RTF (paragraphs,
// alignment, bold, italic, underline, strike-through, colour, size, font), done here with
// System.Xml. Nothing in the tree converts back, and reading RTF needs an RTF parser, so
// ConvertBack gives null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Linq;

namespace RichTextManager.WordConverters
{
    public class WordXMLToRtfConverter
    {
        private const string DefaultFont = "Times New Roman";

        /// <summary>
        /// RTF for a WordML string. Null when value is not WordML; errorMessage then says why
        /// (it is null on success and for a null or empty value).
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture, out string errorMessage)
        {
            errorMessage = null;
            string text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            XDocument document = WordMLDocument.TryLoad(text);
            if (document == null)
            {
                errorMessage = "The value is not WordprocessingML 2003 (w:wordDocument) XML.";
                return null;
            }

            var fonts = new List<string> { DefaultFont };
            var colors = new List<string>();
            var body = new StringBuilder();
            List<WordMLParagraph> paragraphs = WordMLDocument.ReadParagraphs(document);
            for (int i = 0; i < paragraphs.Count; i++)
            {
                body.Append(@"\pard\plain").Append(Alignment(paragraphs[i].Alignment)).Append(' ');
                foreach (WordMLRun run in paragraphs[i].Runs)
                {
                    body.Append('{');
                    body.Append(@"\f").Append(IndexOf(fonts, run.Font ?? DefaultFont));
                    body.Append(@"\fs").Append(run.HalfPoints ?? 24);
                    if (run.Bold)
                    {
                        body.Append(@"\b");
                    }
                    if (run.Italic)
                    {
                        body.Append(@"\i");
                    }
                    if (run.Underline)
                    {
                        body.Append(@"\ul");
                    }
                    if (run.Strike)
                    {
                        body.Append(@"\strike");
                    }
                    if (run.Color != null)
                    {
                        // Colour 0 of the table is the automatic colour, so entries start at 1.
                        body.Append(@"\cf").Append(IndexOf(colors, run.Color) + 1);
                    }
                    body.Append(' ').Append(Escape(run.Text)).Append('}');
                }
                if (i < paragraphs.Count - 1)
                {
                    body.Append(@"\par").Append("\r\n");
                }
            }

            var rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
            {
                rtf.Append(@"{\f").Append(i).Append(@"\fnil ").Append(Escape(fonts[i])).Append(";}");
            }
            rtf.Append(@"}{\colortbl ;");
            foreach (string color in colors)
            {
                rtf.Append(@"\red").Append(System.Convert.ToInt32(color.Substring(0, 2), 16))
                    .Append(@"\green").Append(System.Convert.ToInt32(color.Substring(2, 2), 16))
                    .Append(@"\blue").Append(System.Convert.ToInt32(color.Substring(4, 2), 16)).Append(';');
            }
            rtf.Append("}\r\n").Append(body).Append('}');
            return rtf.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        private static int IndexOf(List<string> table, string entry)
        {
            int index = table.IndexOf(entry);
            if (index < 0)
            {
                table.Add(entry);
                index = table.Count - 1;
            }
            return index;
        }

        private static string Alignment(string alignment)
        {
            switch (alignment)
            {
                case "center":
                    return @"\qc";
                case "right":
                    return @"\qr";
                case "both":
                case "distribute":
                    return @"\qj";
                default:
                    return @"\ql";
            }
        }

        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\':
                    case '{':
                    case '}':
                        escaped.Append('\\').Append(c);
                        break;
                    case '\t':
                        escaped.Append(@"\tab ");
                        break;
                    case '\n':
                        escaped.Append(@"\line ");
                        break;
                    default:
                        if (c >= 0x80)
                        {
                            // \uN takes a signed 16-bit number; '?' is the fallback for readers
                            // without Unicode.
                            escaped.Append(@"\u").Append((short)c).Append('?');
                        }
                        else if (c >= 0x20)
                        {
                            escaped.Append(c);
                        }
                        break;
                }
            }
            return escaped.ToString();
        }
    }
}
