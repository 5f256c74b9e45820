using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Maps true to Visible and false to Hidden, so a hidden element still keeps its layout space.
    /// Any other input gives null.
    /// </summary>
    public class BooleanToVisibilityHiddenConverter : IValueConverter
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
                    ret = Visibility.Hidden;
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
            // Only Visible converts back to true; Hidden, Collapsed or a wrong target type gives
            // false.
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
        public static readonly BooleanToVisibilityHiddenConverter Instance = Singleton<BooleanToVisibilityHiddenConverter>.Instance;
    }
}
