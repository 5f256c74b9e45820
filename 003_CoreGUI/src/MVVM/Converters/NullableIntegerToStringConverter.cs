/*
 * Converts between a nullable int and its text, mapping null to an empty string and blank or
 * unparsable text back to null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    public class NullableIntegerToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = string.Empty;
            if (value != null && value is int?)
            {
                // Formats with the current thread culture, not the culture argument.
                result = ((int?)value).Value.ToString();
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int? result = null;
            if (value != null && value is string)
            {
                var data = value as string;
                if (!string.IsNullOrWhiteSpace(data))
                {
                    int res = 0;
                    // Input such as "12.5" or a number beyond int range fails TryParse, so the
                    // bound property receives null rather than an error.
                    if (int.TryParse(data, out res))
                    {
                        result = res;
                    }
                }
            }
            return result;
        }
    }
}
