/*
 * Maps true to Visible and false to Hidden, so a hidden element still takes up layout space, and
 * maps back only Visible to true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Privara.Windows.MVVM.Converters
{
    public class BooleanToVisibilityHiddenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null when the value isn't a bool or the binding target isn't Visibility.
            object result = null;
            if (value is bool && typeof(Visibility) == targetType)
            {
                if ((bool)value)
                {
                    result = Visibility.Visible;
                }
                else
                {
                    result = Visibility.Hidden;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden, Collapsed, a non-Visibility value or a target type other than bool all give
            // false.
            object result = false;
            if (value is Visibility && typeof(bool) == targetType
                && ((Visibility)value) == Visibility.Visible)
            {
                result = true;
            }

            return result;
        }
    }
}
