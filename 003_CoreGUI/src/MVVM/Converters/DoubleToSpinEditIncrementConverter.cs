using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Derives a spin editor step from the decimal places a double shows when formatted.
    /// </summary>
    public class DoubleToSpinEditIncrementConverter : IValueConverter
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
            string[] dots = null;
            double dividend = 1.0;
            if (value is double && (targetType == typeof(decimal) || targetType == typeof(double)))
            {
                // Splits on a dot, so with a culture that uses a comma as decimal separator no
                // fraction is found and null is returned.
                dots = ((double)value).ToString().Split('.');
                if (dots is not null && dots.Length > 1)
                {
                    // Runs once per digit: 1.25 has two digits and gives 0.01.
                    for (int i = 0; i < dots[1].Length; i++)
                    {
                        dividend /= 10.0;
                    }
                    // Whole numbers such as 3 show no dot and give null.
                    ret = dividend;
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
            return value;
        }
        #endregion
        public static readonly DoubleToSpinEditIncrementConverter Instance = Singleton<DoubleToSpinEditIncrementConverter>.Instance;
    }
}
