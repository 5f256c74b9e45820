/*
 * Turns a bound string into a FlowDocument by checking which format it is in. WordML, recognised
 * by its mso-application processing instruction, and HTML are first turned into RTF text. RTF and
 * any other text are passed on unchanged. Every branch ends in CreateFlowDocumentFromRtfText with
 * the same extra arguments. A null value, a value that is not a string, or a conversion that
 * throws gives null. ConvertBack never writes anything back to the source.
 */
using Core.GUI.Extensions;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    public class AnyFormatToFlowDocumentConverter : IValueConverter
    {
        public static readonly AnyFormatToFlowDocumentConverter Instance = Singleton<AnyFormatToFlowDocumentConverter>.Instance;
        const string xmlHeaderChecker = "<?mso-application progid=\"Word.Document\"?>";
        /// <summary>
        /// A regular expression, not a literal, so text containing "html" anywhere or "&lt;p&gt;"
        /// matches. Because this check runs before the RTF check, RTF text containing "html" goes
        /// down the HTML branch.
        /// </summary>
        const string htmlChecker = @"html|<p>";
        const string rtfChecker = @"{\rtf";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object returnedObject = null;

            if (value != null)
            {
                string text = value as string;

                if (text != null)
                {
                    // The order of the checks decides the branch: WordML is tested first, then
                    // HTML, then RTF.
                    if (text.Contains(xmlHeaderChecker))
                    {
                        try
                        {
                            returnedObject = FlowDocumentExtensions.CreateFlowDocumentFromRtfText(FlowDocumentExtensions.GetRtfTextFromWordML(text, true), 5, null);
                        }
                        catch { }
                    }
                    else if (Regex.IsMatch(text, htmlChecker))
                    {
                        try
                        {
                            returnedObject = FlowDocumentExtensions.CreateFlowDocumentFromRtfText(FlowDocumentExtensions.GetRtfTextFromHtml(text, true), 5, null);
                        }
                        catch { }
                    }
                    else if (text.Contains(rtfChecker))
                    {
                        try
                        {
                            returnedObject = FlowDocumentExtensions.CreateFlowDocumentFromRtfText(text, 5, null);
                        }
                        catch { }
                    }
                    else
                    {
                        // Text matching no marker is still handed to the RTF loader unchanged; if
                        // that throws, the result stays null.
                        try
                        {
                            returnedObject = FlowDocumentExtensions.CreateFlowDocumentFromRtfText(text, 5, null);
                        }
                        catch { }
                    }
                }
            }

            // Still null here when value was null, was not a string, or the chosen conversion
            // threw.
            return returnedObject;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source property untouched, so the binding behaves as
            // one-way.
            return Binding.DoNothing;
        }
    }
}
