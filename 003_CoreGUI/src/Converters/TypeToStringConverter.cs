using SRL.Utils;
using System;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    /// <summary>
    /// Converter that takes a <see cref="System.Type"/> and returns the name of the type.
    /// </summary>
    public class TypeToStringConverter : System.Windows.Data.IValueConverter
    {
        /// <summary> The single instance of this converter. </summary>
        static public readonly TypeToStringConverter Instance = Singleton<TypeToStringConverter>.Instance;

        /// <summary>
        /// Returns only the short Name, e.g. "String" rather than "System.String"; a non-Type value
        /// gives an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string _value = string.Empty;

            var _type = value as Type;
            if (_type != null)
            {
                _value = _type.Name;
            }

            return _value;
        }

        /// <summary>
        /// Type.GetType needs a namespace-qualified name and returns null when it finds nothing, so
        /// the short name from Convert often does not round-trip.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Type _value = null;

            var _valueAsStr = value as string;
            if (_valueAsStr != null && !string.IsNullOrWhiteSpace(_valueAsStr))
            {
                _value = Type.GetType(_valueAsStr);
            }

            return _value;
        }
    }
}
