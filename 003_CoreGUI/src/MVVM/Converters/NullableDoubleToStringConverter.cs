/*
 * Converts between a nullable double and its text, mapping null to an empty string and blank or
 * unparsable text back to null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    public class NullableDoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = string.Empty;
            if (value != null && value is double?)
            {
                // Formats with the current thread culture, not the culture argument.
                result = ((double?)value).Value.ToString();
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double? result = null;
            if (value != null && value is string)
            {
                var data = value as string;
                if (!string.IsNullOrWhiteSpace(data))
                {
                    double res = 0;
                    // Parsing also uses the current culture; for input "abc" TryParse fails and
                    // the result stays null.
                    if (double.TryParse(data, out res))
                    {
                        result = res;
                    }
                }
            }
            return result;
        }
    }
}
