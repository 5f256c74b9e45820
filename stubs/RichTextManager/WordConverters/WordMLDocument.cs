// Shared part of the RichTextManager.WordConverters stand-ins (see the converter files): reads
// WordprocessingML 2003 (w:wordDocument/w:body/.../w:p/w:r/w:rPr/w:t) into paragraphs of
// formatted runs, and writes plain text back as WordML. Styles, tables' layout, images and fields'
// results beyond their w:t text are not read. The converters have the Convert/ConvertBack shapes
// of IValueConverter without implementing it, so they touch no WPF type and also run under Mono.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace RichTextManager.WordConverters
{
    internal sealed class WordMLRun
    {
        /// <summary>
        /// The run's text; '\t' is a tab and '\n' a line break inside the paragraph.
        /// </summary>
        public string Text;
        public bool Bold;
        public bool Italic;
        public bool Underline;
        public bool Strike;
        /// <summary>Six hex digits (RRGGBB), or null for automatic colour.</summary>
        public string Color;
        /// <summary>Font size in half-points, or null.</summary>
        public int? HalfPoints;
        public string Font;
    }

    internal sealed class WordMLParagraph
    {
        /// <summary>left, center, right, both (justified), or null.</summary>
        public string Alignment;
        public List<WordMLRun> Runs = new List<WordMLRun>();
    }

    internal static class WordMLDocument
    {
        public static readonly XNamespace W = "http://schemas.microsoft.com/office/word/2003/wordml";

        private static readonly Regex HexColor = new Regex("^[0-9A-Fa-f]{6}$");

        /// <summary>
        /// The parsed document when text is WordML 2003 (root w:wordDocument), else null.
        /// </summary>
        public static XDocument TryLoad(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            try
            {
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(new StringReader(text.Trim()), settings))
                {
                    XDocument document = XDocument.Load(reader, LoadOptions.PreserveWhitespace);
                    return document.Root != null && document.Root.Name == W + "wordDocument" ? document : null;
                }
            }
            catch (XmlException)
            {
                return null;
            }
        }

        public static List<WordMLParagraph> ReadParagraphs(XDocument document)
        {
            var paragraphs = new List<WordMLParagraph>();
            XElement body = document.Root.Element(W + "body");
            if (body == null)
            {
                return paragraphs;
            }
            foreach (XElement p in body.Descendants(W + "p"))
            {
                var paragraph = new WordMLParagraph
                {
                    Alignment = Value(p.Element(W + "pPr")?.Element(W + "jc"))
                };
                foreach (XElement r in p.Descendants(W + "r"))
                {
                    WordMLRun run = ReadRunProperties(r.Element(W + "rPr"));
                    run.Text = string.Concat(r.Elements().Select(RunContent));
                    if (run.Text.Length > 0)
                    {
                        paragraph.Runs.Add(run);
                    }
                }
                paragraphs.Add(paragraph);
            }
            return paragraphs;
        }

        /// <summary>
        /// WordML 2003 with one paragraph per line of text and w:tab for tabs.
        /// </summary>
        public static string FromPlainText(string text)
        {
            var body = new XElement(W + "body");
            foreach (string line in Regex.Split(text, "\r\n|\r|\n"))
            {
                var run = new XElement(W + "r");
                string[] pieces = line.Split('\t');
                for (int i = 0; i < pieces.Length; i++)
                {
                    if (i > 0)
                    {
                        run.Add(new XElement(W + "tab"));
                    }
                    if (pieces[i].Length > 0)
                    {
                        run.Add(new XElement(W + "t", pieces[i]));
                    }
                }
                body.Add(run.HasElements ? new XElement(W + "p", run) : new XElement(W + "p"));
            }
            var document = new XDocument(
                new XProcessingInstruction("mso-application", "progid=\"Word.Document\""),
                new XElement(W + "wordDocument", new XAttribute(XNamespace.Xmlns + "w", W.NamespaceName), body));
            return "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>"
                + document.ToString(SaveOptions.DisableFormatting);
        }

        private static string RunContent(XElement element)
        {
            if (element.Name == W + "t")
            {
                return element.Value;
            }
            if (element.Name == W + "tab")
            {
                return "\t";
            }
            if (element.Name == W + "br" || element.Name == W + "cr")
            {
                return "\n";
            }
            return string.Empty;
        }

        private static WordMLRun ReadRunProperties(XElement rPr)
        {
            var run = new WordMLRun();
            if (rPr == null)
            {
                return run;
            }
            run.Bold = IsOn(rPr.Element(W + "b"));
            run.Italic = IsOn(rPr.Element(W + "i"));
            run.Strike = IsOn(rPr.Element(W + "strike")) || IsOn(rPr.Element(W + "dstrike"));
            string underline = Value(rPr.Element(W + "u"));
            run.Underline = rPr.Element(W + "u") != null && underline != "none";
            string color = Value(rPr.Element(W + "color"));
            run.Color = color != null && HexColor.IsMatch(color) ? color.ToUpperInvariant() : null;
            if (int.TryParse(Value(rPr.Element(W + "sz")), out int halfPoints) && halfPoints > 0)
            {
                run.HalfPoints = halfPoints;
            }
            run.Font = (string)rPr.Element(W + "rFonts")?.Attribute(W + "ascii");
            return run;
        }

        /// <summary>
        /// A toggle property is on when present, unless its w:val says off.
        /// </summary>
        private static bool IsOn(XElement property)
        {
            if (property == null)
            {
                return false;
            }
            string value = Value(property);
            return value == null || !(value.Equals("off", StringComparison.OrdinalIgnoreCase)
                || value.Equals("false", StringComparison.OrdinalIgnoreCase) || value == "0");
        }

        private static string Value(XElement property)
        {
            return (string)property?.Attribute(W + "val");
        }
    }
}
