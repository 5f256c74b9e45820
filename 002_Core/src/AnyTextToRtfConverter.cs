/*
 * Turns text of unknown format into a DevExpress spreadsheet RichTextString. Convert first detects
 * the format in a fixed order (RTF, WordML, HTML, then plain text) and normalises the input to
 * RTF. ConvertToRichTextString then loads that RTF and emits one formatted run for each
 * whitespace-separated word. Both steps use RichEditDocumentServer instances taken from Singleton
 * and keep them between calls, clearing their text before each reuse.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using DevExpress.Spreadsheet;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace Core;

public class AnyTextToRtfConverter : IDisposable
{
    /// <summary>
    /// Static, so every converter instance shares it for format conversion.
    /// </summary>
    private static RichEditDocumentServer xmlDocumentServer;

    public static readonly AnyTextToRtfConverter Instance = Singleton<AnyTextToRtfConverter>.Instance;

    private RichEditDocumentServer _DocumentServer;

    private string Convert(string anyText)
    {
        string rtf = null;
        if (anyText != null)
        {
            if (xmlDocumentServer == null)
            {
                xmlDocumentServer = Singleton<RichEditDocumentServer>.Instance;
            }
            // Clears text left over from the previous conversion before the new content is loaded.
            xmlDocumentServer.Text = null;
            if (TextTypeValidation.IsValidRtf(anyText, new RichEditDocumentServer(), out var _))
            {
                // Valid RTF is returned unchanged without going through the server.
                rtf = anyText;
            }
            else if (TextTypeValidation.IsWordXML(anyText, out var _))
            {
                xmlDocumentServer.WordMLText = anyText;
                rtf = xmlDocumentServer.RtfText;
            }
            else if (TextTypeValidation.IsHTML(anyText, out var _))
            {
                xmlDocumentServer.HtmlText = anyText;
                rtf = xmlDocumentServer.RtfText;
            }
            else
            {
                xmlDocumentServer.Text = anyText;
                rtf = xmlDocumentServer.RtfText;
            }
        }
        // Null input returns null, which ConvertToRichTextString turns into an empty
        // RichTextString.
        return rtf;
    }

    public RichTextString ConvertToRichTextString(string anyText)
    {
        RichTextString richTextString = new RichTextString();
        string rtf = Convert(anyText);
        if (rtf != null)
        {
            if (_DocumentServer == null)
            {
                _DocumentServer = Singleton<RichEditDocumentServer>.Instance;
            }
            else
            {
                _DocumentServer.Text = null;
            }
            _DocumentServer.RtfText = rtf;
            // CRLF becomes LF so that each line break counts as one character when match indices
            // are used as offsets into the document range.
            string plainText = _DocumentServer.Text.Replace("\r\n", "\n");
            RichTextRunFont lastRtFont = null;
            // Splitting on non-whitespace means line breaks, tabs and repeated spaces are not
            // kept. For "Hello  world\nbye" the runs are "Hello ", "world " and "bye".
            MatchCollection matched = Regex.Matches(plainText, "\\S+");
            int totalMatches = matched.Count;
            int i = 0;
            foreach (Match match in matched)
            {
                i++;
                int index = match.Index;
                int length = match.Length;
                DocumentRange range = _DocumentServer.Document.CreateRange(_DocumentServer.Document.Range.Start.ToInt() + index, length);
                // Formatting is read from the word's range. A property that varies within the
                // range comes back null and falls back to a default below.
                CharacterProperties characterProperties = _DocumentServer.Document.BeginUpdateCharacters(range);
                string fontName = characterProperties.FontName;
                float? fontSize = characterProperties.FontSize;
                Color? foreColor = characterProperties.ForeColor;
                bool? bold = characterProperties.Bold;
                bool? italic = characterProperties.Italic;
                DevExpress.XtraRichEdit.API.Native.UnderlineType? underlineType = characterProperties.Underline;
                StrikeoutType? strikethrough = characterProperties.Strikeout;
                _DocumentServer.Document.EndUpdateCharacters(characterProperties);
                // An unknown size defaults to 10. The cast to int truncates the size, so 10.5
                // becomes 10.
                Font font = new Font(fontName, fontSize ?? 10f, FontStyle.Regular);
                lastRtFont = new RichTextRunFont(font.Name, (int)font.Size, foreColor ?? Color.Black)
                {
                    Bold = (bold ?? false),
                    Italic = (italic ?? false),
                    Strikethrough = ((strikethrough ?? StrikeoutType.None) != StrikeoutType.None),
                    UnderlineType = SpreadSheetUnderLineTypeConverter.Convert(underlineType ?? DevExpress.XtraRichEdit.API.Native.UnderlineType.None)
                };
                // Only the last word has no trailing space added.
                if (i == totalMatches)
                {
                    richTextString.AddTextRun(match.Value, lastRtFont);
                }
                else
                {
                    richTextString.AddTextRun(match.Value + " ", lastRtFont);
                }
            }
        }
        return richTextString;
    }

    /// <summary>
    /// Only the static reference is cleared; the shared server is not disposed, as the other
    /// converters go on using it.
    /// </summary>
    public void Dispose()
    {
        xmlDocumentServer = null;
    }
}
