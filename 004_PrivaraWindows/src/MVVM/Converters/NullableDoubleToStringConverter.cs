/*
 * Shows a nullable double as text and parses text back, with empty text standing for null in both
 * directions.
 */
using System;
using System.Windows.Data;

namespace Privara.Windows.MVVM.Converters
{
    public class NullableDoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            if(value != null && value is double?)
            {
                // ToString uses the current thread culture, not the culture argument, so 2.5 shows
                // as "2.5" under en-US. Null or non-double input gives an empty string.
                result = ((double?)value).Value.ToString();
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double? result = null;

            if(value != null && value is string)
            {
                string input = value as string;
                if(!string.IsNullOrWhiteSpace(input))
                {
                    double index = 0;
                    // Blank or unparseable text yields null rather than an error, so "abc" clears
                    // the bound value.
                    if(double.TryParse(input, out index))
                    {
                        result = index;
                    }
                }
            }
            return result;
        }
    }
}
