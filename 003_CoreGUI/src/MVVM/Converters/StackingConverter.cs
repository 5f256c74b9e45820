using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Chains converters in order, each getting the result of the one before. Converters and
    /// TargetTypes pair by index.
    /// </summary>
    public class StackingConverter : DependencyObject, IValueConverter
    {
        #region Properties
        public ConverterCollection Converters
        {
            get { return _converters; }
        }
        public TypeCollection TargetTypes
        {
            get { return _targetTypes; }
        }
        #endregion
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
            object ret = value;
            if(Converters != null && TargetTypes != null)
            {
                // Stops at the shorter list, so a converter with no matching target type is
                // skipped.
                for (int i = 0; i < Converters.Count && i < TargetTypes.Count; i++)
                {
                    var converter = Converters.ElementAt(i);
                    // A TypeName that Type.GetType cannot resolve gives a null target type, which
                    // these converters treat as a mismatch.
                    var type = TargetTypes.ElementAt(i).getType();
                    ret = converter.Convert(ret, type, parameter, culture);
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
            object ret = value;
            if(Converters != null && TargetTypes != null)
            {
                // Runs the chain in reverse, calling ConvertBack on each step.
                for (int i = this.Converters.Count - 1; i >= 0; i--)
                {
                    var converter = this.Converters.ElementAt(i);
                    var type = this.TargetTypes.ElementAt(i).getType();
                    ret = converter.ConvertBack(ret, type, parameter, culture);
                }
            }
            return ret;
        }
        #endregion

        private ConverterCollection _converters = new ConverterCollection();
        private TypeCollection _targetTypes = new TypeCollection();
    }
}
