/*
 * Turns an HTML string into a WPF FlowDocument by converting it to RTF first and then building the
 * document with the Core.GUI extension methods. Three shared instances cover a one-paragraph
 * preview, the full text, and the full text with a font size of 12. Non-string input and any
 * exception during conversion both give null, and ConvertBack does nothing.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Core.GUI.Extensions;

namespace Core.GUI.Converters
{
    public class HtmlToFlowDocumentConverter : IValueConverter
    {
        /// <summary>
        /// Static field initializers may use the constants declared below because constants are
        /// fixed at compile time, not during initialization.
        /// </summary>
        public static HtmlToFlowDocumentConverter Instance = new HtmlToFlowDocumentConverter(MaxNumberOfParagraphsToShow, null);
        public static HtmlToFlowDocumentConverter InstanceNoTruncate = new HtmlToFlowDocumentConverter(null, null);

        public static HtmlToFlowDocumentConverter InstanceNoTruncateForcedFontSize = new HtmlToFlowDocumentConverter(null, ForcedFontSize);



        private const int MaxNumberOfParagraphsToShow = 1;
        private const double ForcedFontSize = 12;

        private readonly int? maxParagraphsToShow;
        private readonly double? forcedFontSize;
        public HtmlToFlowDocumentConverter(int? maxParagraphsToShow, double? forcedFontSize)
        {
            this.maxParagraphsToShow = maxParagraphsToShow;
            this.forcedFontSize = forcedFontSize;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object converted = null;
            if (value != null)
            {
                var stringToConvert = value as String;
                if (stringToConvert != null)
                {
                    try
                    {
                        // Any exception from either step is swallowed, so malformed HTML shows as
                        // an empty binding instead of breaking the view.
                        converted = stringToConvert.GetRtfTextFromHtml(true).CreateFlowDocumentFromRtfText(maxParagraphsToShow, forcedFontSize);
                    }
                    catch
                    {
                    }
                }
            }

            return converted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
