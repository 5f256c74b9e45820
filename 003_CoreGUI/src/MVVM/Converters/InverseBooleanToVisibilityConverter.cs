using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Inverse of the visibility converter: false maps to Visible and true to Collapsed.
    /// </summary>
    public class InverseBooleanToVisibilityConverter : IValueConverter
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
            if (value is bool && targetType == typeof(Visibility))
            {
                if (!(bool)value)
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
            // Anything other than Visible converts back to true, including a wrong value or target
            // type.
            object ret = true;
            if (value is Visibility && targetType == typeof(bool))
            {
                if ((Visibility)value == Visibility.Visible)
                {
                    ret = false;
                }
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// One shared instance from Singleton, usable from XAML through x:Static.
        /// </summary>
        public static readonly InverseBooleanToVisibilityConverter Instance = Singleton<InverseBooleanToVisibilityConverter>.Instance;
    }
}
