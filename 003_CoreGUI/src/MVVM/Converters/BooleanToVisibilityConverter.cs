using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Maps true to Visible and false to Collapsed, so a hidden element takes no layout space. Any
    /// other input or target type gives null.
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object ret = null;
            // Both the value and the target type must match; otherwise the binding receives null.
            if (value is bool && targetType == typeof(Visibility))
            {
                if ((bool)value)
                {
                    ret = Visibility.Visible;
                }
                else
                {
                    ret = Visibility.Collapsed;
                }
            }
            return ret;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than Visible, including a wrong value or target type, converts back
            // to false.
            object ret = false;
            if (value is Visibility && targetType == typeof(bool))
            {
                if ((Visibility)value == Visibility.Visible)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// One shared instance from Singleton, usable from XAML through x:Static.
        /// </summary>
        public static readonly BooleanToVisibilityConverter Instance = Singleton<BooleanToVisibilityConverter>.Instance;
    }
}
