/*
 * Turns an RTF string into a WPF FlowDocument through the CreateFlowDocumentFromRtfText extension,
 * with no font size forced. Instance keeps only one paragraph for previews, and InstanceNoTruncate
 * keeps the whole text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Core.GUI.Extensions;

namespace Core.GUI.Converters
{
    public class RTF2FlowDocumentConverter : IValueConverter
    {
        /// <summary>
        /// Static field initializers may use the constant below because constants are fixed at
        /// compile time.
        /// </summary>
        public static RTF2FlowDocumentConverter Instance = new RTF2FlowDocumentConverter(MaxNumberOfParagraphsToShow);
        public static RTF2FlowDocumentConverter InstanceNoTruncate = new RTF2FlowDocumentConverter(null);

        private const int MaxNumberOfParagraphsToShow = 1;
        private readonly int? maxParagraphsToShow;
        public RTF2FlowDocumentConverter(int? maxParagraphsToShow)
        {
            this.maxParagraphsToShow = maxParagraphsToShow;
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
                        // Passing null as the font size keeps the sizes that come from the RTF.
                        converted = stringToConvert.CreateFlowDocumentFromRtfText(maxParagraphsToShow, null);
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
            // Binding.DoNothing leaves the source property unchanged, because a FlowDocument is
            // not converted back to RTF.
            return Binding.DoNothing;
        }
    }
}
