using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Logging;

namespace Core
{
    public class TextTypeValidation
    {
        #region Constants
        const string rtfHeaderConst = @"{\rtf";

        #endregion
        #region Public API

        /// <summary>
        /// Checks if attempted RTF value is indeed RTF.
        /// </summary>
        /// <param name="rtfCandidateText">Text candidate.</param>
        /// <param name="plainText">if it's RTF parameter contains plain text.</param>
        /// <returns>TRUE if it's RTF string.</returns>
        public static bool IsValidRtf(string rtfCandidateText, DevExpress.XtraRichEdit.RichEditDocumentServer documentServer, out string plainText)
        {
            bool areValid = false;
            plainText = string.Empty;

            // The header check runs first so that text which does not start with "{\rtf" is never
            // handed to the document server.
            if ((documentServer != null) &&
                (!string.IsNullOrEmpty(rtfCandidateText)) && rtfCandidateText.TrimStart().StartsWith(rtfHeaderConst, StringComparison.Ordinal))
            {
                try
                {
                    // Loading replaces whatever the caller's document server held; a load failure
                    // is reported as not valid instead of throwing.
                    documentServer.RtfText = rtfCandidateText;
                    plainText = documentServer.Text;
                }
                catch
                {
                    plainText = null;
                }

                // RTF that loads but has no text, such as an empty document, also counts as not
                // valid.
                areValid = !string.IsNullOrEmpty(plainText);
            }

            return areValid;
        }

        /// <summary>
        /// Checks if attempted Word XLM value is indeed Word XML.
        /// </summary>
        /// <param name="wordXMLCandidateText">Text candidate.</param>
        /// <param name="plainText">if it's RTF parameter contains plain text.</param>
        /// <returns>TRUE if it's Word XML string.</returns>
        public static bool IsWordXML(string wordXMLCandidateText, out string plainText)
        {
            plainText = string.Empty;
            bool areValid = false;

            if (!string.IsNullOrWhiteSpace(wordXMLCandidateText))
            {
                // The plain text can still be null when the conversion returns null, even though
                // the method then returns true.
                areValid = RichTextManager.WordConverters.WordXMLToStringConverter.IsValidWordXML(wordXMLCandidateText);

                if (areValid)
                {
                    plainText = Singleton<RichTextManager.WordConverters.WordXMLToStringConverter>.Instance
                                                        .Convert(wordXMLCandidateText, null, null, null)?
                                                        .ToString();
                }
            }

            return areValid;
        }

        /// <summary>
        /// Checks if attempted HTML value is indeed HTML.
        /// </summary>
        /// <param name="htmlCandidateText">Text candidate.</param>
        /// <param name="plainText">if it's RTF parameter contains plain text.</param>
        /// <returns>TRUE if it's HTML string.</returns>
        public static bool IsHTML(string htmlCandidateText, out string plainText)
        {
            plainText = string.Empty;
            bool areValid = false;

            if (!string.IsNullOrWhiteSpace(htmlCandidateText))
            {
                var returnValueHtmlEntity = true;
                // Any pair of angle brackets with content counts as a tag, for example "a <b> c",
                // so this is only a cheap first filter before parsing.
                var regexHtmlEntity = new Regex("<[^>]+>", RegexOptions.None, Regex.InfiniteMatchTimeout);
                if (!regexHtmlEntity.IsMatch(htmlCandidateText))
                    returnValueHtmlEntity = false;

                // RTF can contain angle brackets too, so text starting with the RTF header is
                // never treated as HTML.
                var toBeOmitted = htmlCandidateText.TrimStart().StartsWith(rtfHeaderConst);

                if (returnValueHtmlEntity && !toBeOmitted)
                {
                    HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                    document.LoadHtml(htmlCandidateText);

                    // The parser always produces a root node, so validity requires at least one
                    // named element below it.
                    areValid = document.DocumentNode
                                       .Descendants()
                                       .Any(n => n.NodeType == HtmlAgilityPack.HtmlNodeType.Element &&
                                                 !string.IsNullOrEmpty(n.Name));

                    if (areValid)
                    {
                        plainText = RichTextProcessor.HtmlConversionHelper.HtmlToPlainText(htmlCandidateText);
                    }
                }
            }

            return areValid;
        }

        /// <summary>
        /// Retrieve only the plain text from the value received in the most common RichText formats, plain, Word XML, HTML and RTF
        /// </summary>
        /// <param name="visualText">Value desired to be converted to plain text from Word XML, RTF or HTML.</param>
        public static string GetPlainTextFromAnyRichText(string visualText)
        {
            string returnValue = string.Empty;

            if (string.IsNullOrEmpty(visualText))
                return string.Empty;

            using (var documentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {

                // The order matters: RTF is tried first because the HTML check would otherwise run
                // on RTF, and Word XML before HTML because Word XML also contains tags.
                if (TextTypeValidation.IsValidRtf(visualText, documentServer, out returnValue))
                    return returnValue;
                else if (TextTypeValidation.IsWordXML(visualText, out returnValue))
                    return returnValue;
                else if (TextTypeValidation.IsHTML(visualText, out returnValue))
                    return returnValue;

                // Text matching none of the formats is returned unchanged as plain text.
                return visualText;
            }
        }

        public static bool IsValidImage(byte[] bytes, out Image image)
        {
            image = null;

            if (bytes == null || bytes.Length == 0)
                return false;

            try
            {
                using (var ms = new System.IO.MemoryStream(bytes))
                using (var img = Image.FromStream(ms, false, true))
                {
                    // The image is copied into a new bitmap because an image read from a stream
                    // needs that stream open, and the stream is disposed here.
                    image = new Bitmap(img);
                }
                return true;
            }
            catch (ArgumentException)
            {
                // Fallback: use ImageConverter.ConvertFrom
                try
                {
                    var converter = new ImageConverter();
                    image = converter.ConvertFrom(bytes) as Image;
                    return image != null;
                }
                catch
                {
                    image = null;
                    return false;
                }
            }
        }
        /// <summary>
        /// Checks if parameter is a valid base64 string and then convert it to bytes if possible
        /// </summary>
        public static bool IsBase64String(string base64, out byte[] filebytes)
        {
            try
            {
                // A null, empty or badly padded string ends up in the catch and returns false; an
                // empty string yields true with an empty array.
                filebytes = Convert.FromBase64String(base64);
                return true;
            }
            catch
            {
                filebytes = null;
                return false;
            }
        }

        /// <summary>
        /// Checks if parameter is a valid ses file and if so, returns it
        /// </summary>
        public static bool IsValidFile(object elementToPutIndocument, out SesFile sesFile)
        {
            bool returnValue = false;
            sesFile = null;

            // Only byte arrays are tried; any other object, including a file path string, returns
            // false.
            if (elementToPutIndocument != null && (elementToPutIndocument is byte[]))
            {
                try
                {
                    sesFile = SesFile.ByteToSesFile(elementToPutIndocument as byte[]);
                    returnValue = (sesFile != null);
                }
                catch
                {
                    returnValue = false;
                }

            }

            return returnValue;
        }

        /// <summary>
        /// Returns if the hard drive element received is valid, regardless if it could represent the path to a folder or a file.
        /// </summary>
        public static bool IsValidPath(string candidatePath)
        {
            // Null, empty or malformed paths return false instead of throwing.
            return System.IO.File.Exists(candidatePath) || System.IO.Directory.Exists(candidatePath);
        }

        /// <summary>
        /// Releases the class
        /// </summary>
        public static void Dispose()
        {
        }

        #endregion

    }

}
