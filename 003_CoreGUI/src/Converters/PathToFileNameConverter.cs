/*
 * Value converter that reduces a bound file path to its file name, dropping the extension when the
 * converter parameter is the boolean true. Binding is one-way: ConvertBack leaves the source
 * untouched.
 */
using SRL.Utils;
using System;
using System.IO;

namespace Core.GUI.Converters
{
    /// <summary>
    /// Converter that takes the full name of a file and returns the name of the file with or without extension.
    /// </summary>
    public class PathToFileNameConverter : System.Windows.Data.IValueConverter
    {
        /// <summary> The single instance of this converter. </summary>
        static public readonly PathToFileNameConverter Instance = Singleton<PathToFileNameConverter>.Instance;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string _value = value as string;

            if (!string.IsNullOrWhiteSpace(_value))
            {
                try
                {
                    // A parameter that cannot be cast to bool keeps the extension. For
                    // "C:\data\report.txt", true gives "report" and false gives "report.txt".
                    if (!parameter.TryCastObjectToType<bool>(out bool _useWithoutExtension))
                    {
                        _useWithoutExtension = false;
                    }

                    if (_useWithoutExtension)
                    {
                        _value = Path.GetFileNameWithoutExtension(_value);
                    }
                    else
                    {
                        _value = Path.GetFileName(_value);
                    }
                }
                catch (System.Exception)
                {
                    // If Path rejects the string, the original value is returned unchanged.
                    _value = value as string;
                }
            }
            else
            {
                // Null, empty or whitespace strings come back as they are; non-string values
                // become null.
                _value = value as string;
            }

            return _value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
