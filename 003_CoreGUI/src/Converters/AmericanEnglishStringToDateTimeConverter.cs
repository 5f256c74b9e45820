/*
 * Converts strings to nullable DateTime values and back for WPF bindings through the SRL.Utils
 * extensions ToDateTimeAmericanEnglishCulture and ToStringAmericanEnglishCulture. The culture
 * argument WPF passes in is ignored. A non-string or unparsable input gives null instead of an
 * exception, and ConvertBack gives null for anything that is not a DateTime.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SRL.Utils;

namespace Core.GUI.Converters
{
    public class AmericanEnglishStringToDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime? dateTime = null;
            var stringValue = value as string;
            if (stringValue != null && stringValue.ToDateTimeAmericanEnglishCulture(out DateTime dt))
            {
                dateTime = dt;
            }

            return dateTime;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String stringValue = null;
            if (value is DateTime)
            {
                var dateTimeValue = (DateTime)value;
                stringValue = dateTimeValue.ToStringAmericanEnglishCulture();
            }

            return stringValue;
        }
    }
}
