/*
 * Wraps the RichTextManager converter of the same name as a WPF value converter, forwarding
 * Convert and ConvertBack to its singleton and exposing its static Word XML check.
 */
using System;

namespace Core
{
    /// <summary>
    /// Responsible for transforming a word XML to simple text.
    /// </summary>
    public class WordXMLToStringConverter : System.Windows.Data.IValueConverter
    {
        private RichTextManager.WordConverters.WordXMLToStringConverter _TheConverter;
        public static readonly WordXMLToStringConverter Instance = Core.Singleton<WordXMLToStringConverter>.Instance;

        public WordXMLToStringConverter()
        {
            _TheConverter = Core.Singleton<RichTextManager.WordConverters.WordXMLToStringConverter>.Instance;
        }

        /// <summary>
        /// Static so callers can test a value before converting without creating or fetching an
        /// instance.
        /// </summary>
        public static bool IsValidWordXML(string value)
        {
            return RichTextManager.WordConverters.WordXMLToStringConverter.IsValidWordXML(value);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null instead of throwing when the wrapped singleton is null.
            return _TheConverter?.Convert(value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return _TheConverter?.ConvertBack(value, targetType, parameter, culture);
        }
    }

}
