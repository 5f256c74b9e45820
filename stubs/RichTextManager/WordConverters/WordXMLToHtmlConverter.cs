// Stands in for RichTextManager.WordConverters.WordXMLToHtmlConverter of the RichTextManager
// library. Written from this tree's caller (Core.WordXMLToHtmlConverter): Convert turns WordML
// 2003 into an HTML document (paragraphs, alignment, bold, italic, underline, strike-through,
// colour, size, font), done here with System.Xml. Nothing in the tree converts back, and HTML
// cannot be read back into WordML without an HTML parser, so ConvertBack gives null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace RichTextManager.WordConverters
{
    public class WordXMLToHtmlConverter
    {
        /// <summary>
        /// HTML for a WordML string; null when value is not WordML.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            XDocument document = WordMLDocument.TryLoad(value as string);
            if (document == null)
            {
                return null;
            }
            var html = new StringBuilder("<html><body>\r\n");
            foreach (WordMLParagraph paragraph in WordMLDocument.ReadParagraphs(document))
            {
                html.Append("<p style=\"margin:0;white-space:pre-wrap");
                if (paragraph.Alignment != null)
                {
                    html.Append(";text-align:").Append(paragraph.Alignment == "both" ? "justify" : paragraph.Alignment);
                }
                html.Append("\">");
                foreach (WordMLRun run in paragraph.Runs)
                {
                    string style = Style(run);
                    string text = WebUtility.HtmlEncode(run.Text).Replace("\n", "<br>");
                    html.Append(style.Length == 0 ? text : "<span style=\"" + style + "\">" + text + "</span>");
                }
                html.Append(paragraph.Runs.Count == 0 ? "&nbsp;</p>\r\n" : "</p>\r\n");
            }
            return html.Append("</body></html>").ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        private static string Style(WordMLRun run)
        {
            var parts = new List<string>();
            if (run.Font != null)
            {
                parts.Add("font-family:'" + WebUtility.HtmlEncode(run.Font) + "'");
            }
            if (run.HalfPoints.HasValue)
            {
                parts.Add("font-size:" + (run.HalfPoints.Value / 2.0).ToString(CultureInfo.InvariantCulture) + "pt");
            }
            if (run.Color != null)
            {
                parts.Add("color:#" + run.Color);
            }
            if (run.Bold)
            {
                parts.Add("font-weight:bold");
            }
            if (run.Italic)
            {
                parts.Add("font-style:italic");
            }
            if (run.Underline || run.Strike)
            {
                parts.Add("text-decoration:" + (run.Underline ? "underline" : "") + (run.Underline && run.Strike ? " " : "") + (run.Strike ? "line-through" : ""));
            }
            return string.Join(";", parts);
        }
    }
}
