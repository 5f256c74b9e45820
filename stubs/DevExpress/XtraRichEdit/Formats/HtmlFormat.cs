// Stand-in for the HTML import and export of the DevExpress document server, written from the
// callers in this tree (002_Core). Reading walks the HtmlAgilityPack tree: block elements and
// <br> end paragraphs, tags and inline styles give the run formatting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.API.Native;
using HtmlAgilityPack;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class HtmlFormat
    {
        private static readonly HashSet<string> BlockElements = new HashSet<string>
        {
            "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "ul", "ol", "tr", "table",
            "blockquote", "pre", "dl", "dt", "dd", "section", "article", "header", "footer", "address", "body"
        };

        private static readonly HashSet<string> SkippedElements = new HashSet<string> { "head", "style", "script", "title" };

        private static readonly float[] FontTagSizes = { 8f, 10f, 12f, 14f, 18f, 24f, 36f };

        public static List<List<TextRun>> Read(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html ?? string.Empty);
            var builder = new Builder();
            builder.Walk(document.DocumentNode, new RunFormat());
            return builder.Finish();
        }

        public static string Write(List<List<TextRun>> paragraphs)
        {
            var html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"></head><body>\r\n");
            foreach (List<TextRun> paragraph in paragraphs)
            {
                html.Append("<p style=\"margin:0\">");
                if (paragraph.Count == 0)
                {
                    html.Append("<br>");
                }

                int length = paragraph.Sum(r => r.Text.Length);
                int index = 0;
                char previous = '\0';
                foreach (TextRun run in paragraph)
                {
                    string style = WriteStyle(run.Format);
                    if (style.Length > 0)
                    {
                        html.Append("<span style=\"").Append(style).Append("\">");
                    }
                    foreach (char c in run.Text)
                    {
                        bool lastChar = index == length - 1;
                        switch (c)
                        {
                            case '&': html.Append("&amp;"); break;
                            case '<': html.Append("&lt;"); break;
                            case '>': html.Append("&gt;"); break;
                            case '\t': html.Append("&#9;"); break;
                            case '\u00A0': html.Append("&nbsp;"); break;
                            case ' ':
                                // Spaces that HTML would collapse or trim are written as &nbsp;.
                                html.Append(index == 0 || lastChar || previous == ' ' ? "&nbsp;" : " ");
                                break;
                            default: html.Append(c); break;
                        }
                        previous = c;
                        index++;
                    }
                    if (style.Length > 0)
                    {
                        html.Append("</span>");
                    }
                }
                html.Append("</p>\r\n");
            }
            html.Append("</body></html>");
            return html.ToString();
        }

        private static string WriteStyle(RunFormat format)
        {
            var style = new StringBuilder();
            if (!string.IsNullOrEmpty(format.FontName))
            {
                style.Append("font-family:'").Append(format.FontName).Append("';");
            }
            if (format.FontSize.HasValue)
            {
                style.Append("font-size:").Append(format.FontSize.Value.ToString("0.##", CultureInfo.InvariantCulture)).Append("pt;");
            }
            if (format.ForeColor.HasValue)
            {
                style.Append("color:#").Append((format.ForeColor.Value.ToArgb() & 0xFFFFFF).ToString("X6")).Append(';');
            }
            if (format.Bold == true)
            {
                style.Append("font-weight:bold;");
            }
            if (format.Italic == true)
            {
                style.Append("font-style:italic;");
            }

            bool underline = (format.Underline ?? UnderlineType.None) != UnderlineType.None;
            bool strikeout = (format.Strikeout ?? StrikeoutType.None) != StrikeoutType.None;
            if (underline || strikeout)
            {
                style.Append("text-decoration:").Append(underline ? "underline" : string.Empty)
                     .Append(underline && strikeout ? " " : string.Empty).Append(strikeout ? "line-through" : string.Empty).Append(';');
            }
            switch (format.Underline)
            {
                case UnderlineType.Double: style.Append("text-decoration-style:double;"); break;
                case UnderlineType.Dotted:
                case UnderlineType.ThickDotted: style.Append("text-decoration-style:dotted;"); break;
                case UnderlineType.Dashed:
                case UnderlineType.LongDashed:
                case UnderlineType.ThickDashed: style.Append("text-decoration-style:dashed;"); break;
                case UnderlineType.HeavyWave: style.Append("text-decoration-style:wavy;"); break;
            }
            return style.ToString();
        }

        /// <summary>The formatting of an element: its parent's, changed by its tag and its style attribute.</summary>
        private static RunFormat ReadFormat(HtmlNode element, RunFormat inherited)
        {
            RunFormat format = inherited.Clone();
            switch (element.Name.ToLowerInvariant())
            {
                case "b":
                case "strong":
                    format.Bold = true;
                    break;
                case "i":
                case "em":
                    format.Italic = true;
                    break;
                case "u":
                case "ins":
                    format.Underline = UnderlineType.Single;
                    break;
                case "s":
                case "strike":
                case "del":
                    format.Strikeout = StrikeoutType.Single;
                    break;
                case "font":
                    string face = element.GetAttributeValue("face", null);
                    if (!string.IsNullOrWhiteSpace(face))
                    {
                        format.FontName = FirstFontFamily(face);
                    }
                    if (int.TryParse(element.GetAttributeValue("size", null), out int size) && size >= 1 && size <= 7)
                    {
                        format.FontSize = FontTagSizes[size - 1];
                    }
                    format.ForeColor = ParseColor(element.GetAttributeValue("color", null)) ?? format.ForeColor;
                    break;
            }

            string decorationStyle = null;
            foreach (string declaration in HtmlEntity.DeEntitize(element.GetAttributeValue("style", string.Empty)).Split(';'))
            {
                int colon = declaration.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }
                string name = declaration.Substring(0, colon).Trim().ToLowerInvariant();
                string value = declaration.Substring(colon + 1).Trim();
                string lower = value.ToLowerInvariant();
                // Only character properties are read here; paragraph styles such as text-align or
                // margin are ignored in this stub, unlike DevExpress, whose HTML import also keeps
                // paragraph formatting.
                switch (name)
                {
                    case "font-family":
                        format.FontName = FirstFontFamily(value);
                        break;
                    case "font-size":
                        format.FontSize = ParseFontSize(lower) ?? format.FontSize;
                        break;
                    case "color":
                        format.ForeColor = ParseColor(value) ?? format.ForeColor;
                        break;
                    case "font-weight":
                        format.Bold = lower == "bold" || lower == "bolder" || (int.TryParse(lower, out int weight) && weight >= 600);
                        break;
                    case "font-style":
                        format.Italic = lower == "italic" || lower == "oblique";
                        break;
                    case "text-decoration":
                    case "text-decoration-line":
                        if (lower.Contains("underline"))
                        {
                            format.Underline = UnderlineType.Single;
                        }
                        if (lower.Contains("line-through"))
                        {
                            format.Strikeout = StrikeoutType.Single;
                        }
                        if (lower == "none")
                        {
                            format.Underline = UnderlineType.None;
                            format.Strikeout = StrikeoutType.None;
                        }
                        break;
                    case "text-decoration-style":
                        decorationStyle = lower;
                        break;
                }
            }

            if (decorationStyle != null && (format.Underline ?? UnderlineType.None) != UnderlineType.None)
            {
                switch (decorationStyle)
                {
                    case "double": format.Underline = UnderlineType.Double; break;
                    case "dotted": format.Underline = UnderlineType.Dotted; break;
                    case "dashed": format.Underline = UnderlineType.Dashed; break;
                    case "wavy": format.Underline = UnderlineType.HeavyWave; break;
                }
            }
            return format;
        }

        private static string FirstFontFamily(string value)
        {
            string name = value.Split(',')[0].Trim().Trim('\'', '"').Trim();
            return name.Length > 0 ? name : null;
        }

        private static float? ParseFontSize(string value)
        {
            float factor = value.EndsWith("pt") ? 1f : value.EndsWith("px") ? 0.75f : 0f;
            if (factor > 0f && float.TryParse(value.Substring(0, value.Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out float size))
            {
                return size * factor;
            }
            return null;
        }

        private static Color? ParseColor(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            value = value.Trim();
            try
            {
                Match rgb = Regex.Match(value, @"^rgba?\(\s*(\d+)\s*,\s*(\d+)\s*,\s*(\d+)", RegexOptions.IgnoreCase);
                Color color = rgb.Success
                    ? Color.FromArgb(int.Parse(rgb.Groups[1].Value), int.Parse(rgb.Groups[2].Value), int.Parse(rgb.Groups[3].Value))
                    : ColorTranslator.FromHtml(value);
                return color.IsEmpty ? (Color?)null : Color.FromArgb(255, color.R, color.G, color.B);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Collects the lines of text while the tree is walked.</summary>
        private sealed class Builder
        {
            private readonly List<List<TextRun>> paragraphs = new List<List<TextRun>>();
            private List<TextRun> line = new List<TextRun>();

            public void Walk(HtmlNode node, RunFormat format)
            {
                foreach (HtmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == HtmlNodeType.Text)
                    {
                        AddText(((HtmlTextNode)child).Text, format);
                    }
                    else if (child.NodeType == HtmlNodeType.Element)
                    {
                        AddElement(child, format);
                    }
                }
            }

            public List<List<TextRun>> Finish()
            {
                EndLine(false);
                if (paragraphs.Count == 0)
                {
                    paragraphs.Add(new List<TextRun>());
                }
                return paragraphs;
            }

            private void AddElement(HtmlNode element, RunFormat inherited)
            {
                string name = element.Name.ToLowerInvariant();
                if (SkippedElements.Contains(name))
                {
                    return;
                }
                if (name == "br")
                {
                    EndLine(true);
                    return;
                }

                // An <img> has no child nodes, so it adds no text and its picture is dropped in
                // this stub, unlike DevExpress, whose HTML import inserts the image.
                RunFormat format = ReadFormat(element, inherited);
                if (name == "span" && !element.HasChildNodes && element.GetAttributeValue("style", string.Empty).Contains("inline-block"))
                {
                    // RtfPipe writes a tab as an empty inline-block span.
                    line.Add(new TextRun("\t", format));
                    return;
                }

                // Block elements only end lines here, so a <table>, <ul> or <ol> becomes plain
                // paragraphs in this stub, unlike DevExpress, whose HTML import builds tables and
                // numbered or bulleted lists.
                bool block = BlockElements.Contains(name);
                if (block)
                {
                    EndLine(false);
                }
                Walk(element, format);
                if (block)
                {
                    EndLine(false);
                }
            }

            private void AddText(string raw, RunFormat format)
            {
                // White space collapses as in a browser; &nbsp; stays a space.
                string text = Regex.Replace(raw, "[ \t\r\n\f]+", " ");
                string lineText = string.Concat(line.Select(r => r.Text));
                if (text.StartsWith(" ") && (lineText.Length == 0 || lineText.EndsWith(" ")))
                {
                    text = text.Substring(1);
                }
                text = HtmlEntity.DeEntitize(text);
                if (text.Length > 0)
                {
                    line.Add(new TextRun(text, format));
                }
            }

            /// <summary>Ends the current line; an empty one is kept only when <paramref name="force"/> (a &lt;br&gt;).</summary>
            private void EndLine(bool force)
            {
                while (line.Count > 0 && line[line.Count - 1].Text.EndsWith(" "))
                {
                    TextRun last = line[line.Count - 1];
                    last.Text = last.Text.TrimEnd(' ');
                    if (last.Text.Length == 0)
                    {
                        line.RemoveAt(line.Count - 1);
                    }
                }
                if (force || line.Count > 0)
                {
                    foreach (TextRun run in line)
                    {
                        run.Text = run.Text.Replace('\u00A0', ' ');
                    }
                    paragraphs.Add(line);
                }
                line = new List<TextRun>();
            }
        }
    }
}
