using Core.GUI.Resources.Common;
using SRL.ResourceShape;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.MVVM.Converters
{
    /// <summary>
    /// Turns an element state into its localized label from CommonResources. Null, other types and
    /// unlisted states give an empty string.
    /// </summary>
    public class SrlElementStateToLabelConverter : IValueConverter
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
            string ret = string.Empty;
            if (value != null && value is SrlElementState)
            {
                var state = (SrlElementState)value;
                if (state == SrlElementState.New)
                {
                    ret = CommonResources.SRL_State_NewElement;
                }
                else if (state == SrlElementState.Updated)
                {
                    ret = CommonResources.SRL_State_Updated;
                }
                else if (state == SrlElementState.Deleted)
                {
                    ret = CommonResources.SRL_State_Deleted;
                }
                else if (state == SrlElementState.Loaded)
                {
                    ret = CommonResources.SRL_State_Loaded;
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
            // One-way only; returning Binding.DoNothing leaves the source value unchanged.
            return Binding.DoNothing;
        }
        #endregion
        public static readonly SrlElementStateToLabelConverter Instance = Singleton<SrlElementStateToLabelConverter>.Instance;
    }
}
