/*
 * Shows a nullable int as text and parses text back, with empty text standing for null in both
 * directions.
 */
using System;
using System.Windows.Data;

namespace Privara.Windows.MVVM.Converters
{
    public class NullableIntegerToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            if(value != null && value is int?)
            {
                // ToString uses the current thread culture rather than the culture argument; null
                // or non-int input gives an empty string.
                result = ((int?)value).Value.ToString();
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int? result = null;

            if(value != null && value is string)
            {
                string input = value as string;
                if(!string.IsNullOrWhiteSpace(input))
                {
                    int index = 0;
                    // int.TryParse rejects fractions and out-of-range numbers, so "4.2" or
                    // "99999999999" yield null instead of an error, while "42" yields 42.
                    if(int.TryParse(input, out index))
                    {
                        result = index;
                    }
                }
            }
            return result;
        }
    }
}
