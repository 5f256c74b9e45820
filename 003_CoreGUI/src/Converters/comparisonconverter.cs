/*
 * Multi-value converters that report whether all bound values match the first one, as a bool or as
 * Visible/Collapsed. The test for each value is delegated to RadioButtonCheckedConverter with the
 * first value as its parameter, and the visibility variant wraps the boolean one through its
 * Instance field. Both ConvertBack methods produce only Binding.DoNothing entries or null, so
 * sources are never updated.
 */
using SRL.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    /// <summary> Converter that takes values and checks them for equality. </summary>
    /// <remarks> <see href="https://stackoverflow.com/a/4024763/2751457"/></remarks>
    public class EqualsToBooleanMultiValueConverter : IMultiValueConverter
    {
        static public readonly EqualsToBooleanMultiValueConverter Instance = Singleton<EqualsToBooleanMultiValueConverter>.Instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var _returnValue = true;

            // Having nothing to compare counts as not equal.
            if (values == null || values.Length == 0)
            {
                _returnValue = false;
                return _returnValue;
            }

            var _firstParam = values.FirstOrDefault();
            // The first value is compared with itself as well; the loop stops at the first
            // comparison that does not return a bool true, so a null or non-bool result counts as
            // a mismatch.
            foreach (var v in values)
            {
                _returnValue = (Singleton<Core.GUIs.MVVM.Converters.RadioButtonCheckedConverter>.Instance.Convert(v, typeof(bool), _firstParam, culture) as bool?).GetValueOrDefault(false);
                if (!_returnValue) { break; }
            }

            return _returnValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object[] _returnParameters = null;

            // Only a string value yields an array; its length is the number of space-separated
            // pieces, so "a b" gives two DoNothing entries and "" gives one. Any other value
            // returns null.
            if (value.TryCastObjectToType<string>(out string _value))
            {
                var _valueItems = ((string)value).Split(' ');
                _returnParameters = new object[_valueItems.Length];
                int i = 0;
                foreach (var v in _valueItems)
                {
                    _returnParameters[i] = Binding.DoNothing;
                    i += 1;
                }
            }

            return _returnParameters;
        }
        #endregion
    }

    /// <summary> Converter that takes values and checks them for equality
    /// and returns a visibility value: Visible if the values are equal
    /// and collapsed if the values are different.</summary>
    /// <remarks> <see href="https://stackoverflow.com/a/4024763/2751457"/></remarks>
    public class EqualsToVisibilityMultiValueConverter : IMultiValueConverter
    {
        static public readonly EqualsToVisibilityMultiValueConverter Instance = Singleton<EqualsToVisibilityMultiValueConverter>.Instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter is forwarded but the equality check compares against the first value;
            // any result other than true becomes Collapsed.
            return (EqualsToBooleanMultiValueConverter.Instance.Convert(values, typeof(bool), parameter, culture) as bool?).GetValueOrDefault(false) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object[] _returnParameters = null;

            // Same shape as the boolean variant: one DoNothing per space-separated piece of a
            // string value, null for anything else.
            if (value.TryCastObjectToType<string>(out string _value))
            {
                var _valueItems = ((string)value).Split(' ');
                _returnParameters = new object[_valueItems.Length];
                int i = 0;
                foreach (var v in _valueItems)
                {
                    _returnParameters[i] = Binding.DoNothing;
                    i += 1;
                }
            }

            return _returnParameters;
        }
        #endregion
    }

}
