using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Core.GUIs.MVVM.Converters
{
    public class RadioButtonCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            // Checked only when the bound value equals this button's parameter; a null value
            // matches only a null parameter. Equals compares type as well, so a string parameter
            // from XAML never matches an enum or number value unless it is converted first.
            return Equals(value, parameter);
        }
        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // Unchecking a radio button returns DoNothing, so the source keeps the value written
            // by the button that became checked.
            return value.Equals(true) ? parameter : Binding.DoNothing;
        }
    }
}
