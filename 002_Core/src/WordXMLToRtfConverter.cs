using System;
using Core.Logging;

namespace Core
{
    public class WordXMLToRtfConverter : System.Windows.Data.IValueConverter
    {
        private RichTextManager.WordConverters.WordXMLToRtfConverter _TheConverter;
        public static readonly WordXMLToRtfConverter Instance = Core.Singleton<WordXMLToRtfConverter>.Instance;

        public WordXMLToRtfConverter()
        {
            _TheConverter = Core.Singleton<RichTextManager.WordConverters.WordXMLToRtfConverter>.Instance;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string errorMessage = null;
            var returnValue = _TheConverter?.Convert(value, targetType, parameter, culture, out errorMessage) as string;

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
#if DEBUG
                LogManager.WriteEntryToLog(errorMessage);
#endif
            }

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return _TheConverter?.ConvertBack(value, targetType, parameter, culture) as string;
        }
    }
}
