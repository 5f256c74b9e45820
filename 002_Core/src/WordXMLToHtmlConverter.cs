/*
 * Exposes a RichTextManager Word XML to HTML converter as a WPF IValueConverter by forwarding both
 * directions unchanged to its singleton instance.
 */
using System;

namespace Core
{
    public class WordXMLToHtmlConverter : System.Windows.Data.IValueConverter
    {
        private RichTextManager.WordConverters.WordXMLToHtmlConverter _TheConverter;
        public static readonly WordXMLToHtmlConverter Instance = Core.Singleton<WordXMLToHtmlConverter>.Instance;

        public WordXMLToHtmlConverter()
        {
            _TheConverter = Core.Singleton<RichTextManager.WordConverters.WordXMLToHtmlConverter>.Instance;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If the singleton property gave null, the null-conditional hands the binding null
            // instead of throwing.
            return _TheConverter?.Convert(value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return _TheConverter?.ConvertBack(value, targetType, parameter, culture);
        }
    }
}
