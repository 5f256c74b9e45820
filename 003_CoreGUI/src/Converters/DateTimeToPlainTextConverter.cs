using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    /// <summary>
    /// Shows a DateTime as plain text: date and time in the general pattern of the culture, e.g.
    /// "12/31/2024 5:30:00 PM". The culture of the binding is used, else the current one. Any
    /// other value is passed on unchanged.
    /// </summary>
    public class DateTimeToPlainTextConverter : IValueConverter
    {
        /// <summary> The single instance of this converter. </summary>
        public static readonly DateTimeToPlainTextConverter Instance = Singleton<DateTimeToPlainTextConverter>.Instance;

        /// <summary> The standard DateTime format string used. </summary>
        protected virtual string Format => "G";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
            {
                return dateTime.ToString(Format, culture ?? CultureInfo.CurrentCulture);
            }

            return value;
        }

        /// <summary>
        /// One-way only; the source value is left unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
