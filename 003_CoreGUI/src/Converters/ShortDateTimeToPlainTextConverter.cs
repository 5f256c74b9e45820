using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    /// <summary>
    /// Shows a DateTime as plain text: the date alone in the short date pattern of the culture,
    /// e.g. "12/31/2024". The culture of the binding is used, else the current one. Any other
    /// value is passed on unchanged.
    /// </summary>
    public class ShortDateTimeToPlainTextConverter : IValueConverter
    {
        /// <summary> The single instance of this converter. </summary>
        public static readonly ShortDateTimeToPlainTextConverter Instance = Singleton<ShortDateTimeToPlainTextConverter>.Instance;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
            {
                return dateTime.ToString("d", culture ?? CultureInfo.CurrentCulture);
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
