// Stand-in for the WordML (WordprocessingML 2003 XML) import and export of the DevExpress document
// server, written from the callers in this tree (002_Core). Reading takes the paragraphs of
// w:body, their runs' w:t text and the w:rPr formatting it knows; it also reads the same elements
// from a .docx main part.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class WordMLFormat
    {
        public static readonly XNamespace W = "http://schemas.microsoft.com/office/word/2003/wordml";

        /// <summary>Reads WordML; text that is not XML gives an empty document.</summary>
        public static List<List<TextRun>> Read(string wordML)
        {
            if (!TryRead(wordML, out List<List<TextRun>> paragraphs))
            {
                paragraphs = PlainTextFormat.Read(null);
            }
            return paragraphs;
        }

        /// <summary>Reads the w:body of a WordML document or of a .docx main part; false when there is none.</summary>
        public static bool TryRead(string xml, out List<List<TextRun>> paragraphs)
        {
            paragraphs = new List<List<TextRun>>();
            XDocument document;
            try
            {
                document = XDocument.Parse(xml ?? string.Empty);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }

            XNamespace w = document.Root.Name.Namespace;
            XElement body = document.Root.Element(w + "body");
            if (body == null)
            {
                return false;
            }

            foreach (XElement p in body.Descendants(w + "p"))
            {
                var paragraph = new List<TextRun>();
                paragraphs.Add(paragraph);
                foreach (XElement r in p.Descendants(w + "r").Where(r => r.Ancestors(w + "p").First() == p))
                {
                    // This stub reads only the run's direct w:rPr properties and applies no
                    // character or paragraph styles, whereas DevExpress resolves styles when it
                    // imports WordML.
                    RunFormat format = ReadFormat(r.Element(w + "rPr"), w);
                    foreach (XElement item in r.Elements())
                    {
                        string name = item.Name.LocalName;
                        if (name == "t")
                        {
                            paragraph.Add(new TextRun(item.Value, format));
                        }
                        else if (name == "tab")
                        {
                            paragraph.Add(new TextRun("\t", format));
                        }
                        else if (name == "br" || name == "cr")
                        {
                            // In this stub a w:br or w:cr of any type ends the paragraph, and the
                            // runs after it go into a new one. DevExpress keeps a line break
                            // inside the paragraph it appears in.
                            paragraph = new List<TextRun>();
                            paragraphs.Add(paragraph);
                        }
                    }
                }
            }
            if (paragraphs.Count == 0)
            {
                paragraphs.Add(new List<TextRun>());
            }
            return true;
        }

        public static string Write(List<List<TextRun>> paragraphs)
        {
            var body = new XElement(W + "body");
            foreach (List<TextRun> paragraph in paragraphs)
            {
                var p = new XElement(W + "p");
                foreach (TextRun run in paragraph)
                {
                    var r = new XElement(W + "r");
                    XElement rPr = WriteFormat(run.Format);
                    if (rPr.HasElements)
                    {
                        r.Add(rPr);
                    }
                    string[] parts = run.Text.Split('\t');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (i > 0)
                        {
                            r.Add(new XElement(W + "tab"));
                        }
                        if (parts[i].Length > 0)
                        {
                            r.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), parts[i]));
                        }
                    }
                    p.Add(r);
                }
                body.Add(p);
            }

            // The document written here holds only w:body, with no styles or document settings.
            // The DevExpress WordML exporter writes those as well.
            var root = new XElement(W + "wordDocument", new XAttribute(XNamespace.Xmlns + "w", W.NamespaceName), body);
            return "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n"
                + "<?mso-application progid=\"Word.Document\"?>\r\n"
                + root.ToString(SaveOptions.DisableFormatting);
        }

        private static XElement WriteFormat(RunFormat format)
        {
            var rPr = new XElement(W + "rPr");
            if (!string.IsNullOrEmpty(format.FontName))
            {
                rPr.Add(new XElement(W + "rFonts", new XAttribute(W + "ascii", format.FontName), new XAttribute(W + "h-ansi", format.FontName), new XAttribute(W + "cs", format.FontName)));
            }
            if (format.Bold.HasValue)
            {
                rPr.Add(new XElement(W + "b", new XAttribute(W + "val", format.Bold.Value ? "on" : "off")));
            }
            if (format.Italic.HasValue)
            {
                rPr.Add(new XElement(W + "i", new XAttribute(W + "val", format.Italic.Value ? "on" : "off")));
            }
            if (format.Strikeout.HasValue && format.Strikeout.Value != StrikeoutType.None)
            {
                rPr.Add(new XElement(W + (format.Strikeout.Value == StrikeoutType.Double ? "dstrike" : "strike"), new XAttribute(W + "val", "on")));
            }
            if (format.ForeColor.HasValue)
            {
                rPr.Add(new XElement(W + "color", new XAttribute(W + "val", (format.ForeColor.Value.ToArgb() & 0xFFFFFF).ToString("X6"))));
            }
            if (format.FontSize.HasValue)
            {
                rPr.Add(new XElement(W + "sz", new XAttribute(W + "val", (int)Math.Round(format.FontSize.Value * 2))));
            }
            if (format.Underline.HasValue)
            {
                rPr.Add(new XElement(W + "u", new XAttribute(W + "val", UnderlineNames[format.Underline.Value])));
            }
            return rPr;
        }

        private static readonly Dictionary<UnderlineType, string> UnderlineNames = new Dictionary<UnderlineType, string>
        {
            { UnderlineType.None, "none" },
            { UnderlineType.Single, "single" },
            { UnderlineType.Dotted, "dotted" },
            { UnderlineType.Dashed, "dash" },
            { UnderlineType.DashDotted, "dot-dash" },
            { UnderlineType.DashDotDotted, "dot-dot-dash" },
            { UnderlineType.Double, "double" },
            { UnderlineType.HeavyWave, "wavy-heavy" },
            { UnderlineType.LongDashed, "dash-long" },
            { UnderlineType.ThickSingle, "thick" },
            { UnderlineType.ThickDotted, "dotted-heavy" },
            { UnderlineType.ThickDashed, "dashed-heavy" },
            { UnderlineType.ThickDashDotted, "dash-dot-heavy" }
        };

        private static RunFormat ReadFormat(XElement rPr, XNamespace w)
        {
            var format = new RunFormat();
            if (rPr == null)
            {
                return format;
            }

            XElement fonts = rPr.Element(w + "rFonts");
            if (fonts != null)
            {
                format.FontName = (string)fonts.Attribute(w + "ascii") ?? (string)fonts.Attribute(w + "h-ansi") ?? (string)fonts.Attribute(w + "hAnsi") ?? (string)fonts.Attribute(w + "cs");
            }
            format.Bold = ReadOnOff(rPr.Element(w + "b"), w);
            format.Italic = ReadOnOff(rPr.Element(w + "i"), w);
            if (ReadOnOff(rPr.Element(w + "dstrike"), w) == true)
            {
                format.Strikeout = StrikeoutType.Double;
            }
            else if (rPr.Element(w + "strike") != null)
            {
                format.Strikeout = ReadOnOff(rPr.Element(w + "strike"), w) == true ? StrikeoutType.Single : StrikeoutType.None;
            }

            string color = (string)rPr.Element(w + "color")?.Attribute(w + "val");
            if (color != null && color.Length == 6 && int.TryParse(color, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int rgb))
            {
                format.ForeColor = Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
            }

            string size = (string)rPr.Element(w + "sz")?.Attribute(w + "val");
            if (float.TryParse(size, NumberStyles.Float, CultureInfo.InvariantCulture, out float halfPoints))
            {
                format.FontSize = halfPoints / 2f;
            }

            XElement underline = rPr.Element(w + "u");
            if (underline != null)
            {
                // WordML 2003 spells the values with hyphens ("dot-dash"), .docx in camel case ("dotDash").
                string value = ((string)underline.Attribute(w + "val") ?? "single").Replace("-", string.Empty);
                format.Underline = UnderlineNames.FirstOrDefault(n => string.Equals(n.Value.Replace("-", string.Empty), value, StringComparison.OrdinalIgnoreCase)).Key;
                if (format.Underline == UnderlineType.None && !string.Equals(value, "none", StringComparison.OrdinalIgnoreCase))
                {
                    format.Underline = UnderlineType.Single;
                }
            }
            return format;
        }

        /// <summary>An on/off element: present without w:val means on.</summary>
        private static bool? ReadOnOff(XElement element, XNamespace w)
        {
            if (element == null)
            {
                return null;
            }
            string value = (string)element.Attribute(w + "val");
            return value == null || value == "on" || value == "true" || value == "1";
        }
    }
}
