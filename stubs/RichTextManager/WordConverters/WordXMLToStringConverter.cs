// Stands in for RichTextManager.WordConverters.WordXMLToStringConverter of the RichTextManager
// library. Written from this tree's callers (Core.WordXMLToStringConverter, StringExtensions,
// TextTypeValidation): static IsValidWordXML(string), Convert (WordML 2003 to plain text) and
// ConvertBack (plain text to WordML 2003). The conversion is done here with System.Xml.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace RichTextManager.WordConverters
{
    public class WordXMLToStringConverter
    {
        /// <summary>
        /// True when value is well-formed XML whose root is the WordprocessingML 2003
        /// w:wordDocument.
        /// </summary>
        public static bool IsValidWordXML(string value)
        {
            return WordMLDocument.TryLoad(value) != null;
        }

        /// <summary>
        /// The text of a WordML string: paragraphs and line breaks as "\r\n", tabs as '\t'. Null
        /// when value is not WordML.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            XDocument document = WordMLDocument.TryLoad(value as string);
            if (document == null)
            {
                return null;
            }
            return string.Join("\r\n", WordMLDocument.ReadParagraphs(document)
                .Select(p => string.Concat(p.Runs.Select(r => r.Text)).Replace("\n", "\r\n")));
        }

        /// <summary>
        /// WordML holding the text, one paragraph per line. Null when value is not a string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string text ? WordMLDocument.FromPlainText(text) : null;
        }
    }
}
