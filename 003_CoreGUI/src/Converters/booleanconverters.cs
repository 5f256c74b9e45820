/*
 * Multi-value converters that combine several bound booleans with OR or AND, returning either a
 * bool or Visible/Collapsed. The visibility variants delegate to the boolean ones through their
 * Instance fields, mapping true to Visible and, on the way back, Visible to true and any other
 * visibility to false. Convert yields false for null or empty input and whenever any input is not
 * a bool. ConvertBack writes a value to every source only when the combined result fixes all
 * inputs; otherwise it returns Binding.DoNothing for each.
 */
using SRL.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    /// <summary> Multiple conditions check whether any condition is true. </summary>
    /// <remarks> Used to implement the logic "||". </remarks>
    public class OrElseToVisibilityConverter : IMultiValueConverter
    {
        static public readonly OrElseToVisibilityConverter Instance = Singleton<OrElseToVisibilityConverter>.Instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values {false, true} give true and so Visible; {true, "x"} gives false and so
            // Collapsed, because one input is not a bool.
            return ((bool)OrElseToBooleanConverter.Instance.Convert(values, targetType, parameter, culture) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value.CanCastObjectToType<System.Windows.Visibility>())
            {
                // A value that is not a Visibility leaves every source unchanged: one
                // Binding.DoNothing per target type, so the array length matches the number of
                // bindings.
                return ((Func<object[]>)(() => { List<object> list = new List<object> { }; foreach (var t in targetTypes) { list.Add(Binding.DoNothing); } return list.ToArray(); }))();
            }

            // Hidden counts as false just like Collapsed, so it pushes false back to all sources.
            return OrElseToBooleanConverter.Instance.ConvertBack((System.Windows.Visibility)value == System.Windows.Visibility.Visible, targetTypes, parameter, culture);
        }
        #endregion
    }

    /// <summary> Multiple conditions check whether all conditions are true. </summary>
    /// <remarks> Used to implement the logic "&amp;&amp;". </remarks>
    public class AndAlsoToVisibilityConverter : IMultiValueConverter
    {
        static public readonly AndAlsoToVisibilityConverter Instance = Singleton<AndAlsoToVisibilityConverter>.Instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((bool)AndAlsoToBooleanConverter.Instance.Convert(values, targetType, parameter, culture) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!value.CanCastObjectToType<System.Windows.Visibility>())
            {
                return ((Func<object[]>)(() => { List<object> list = new List<object> { }; foreach (var t in targetTypes) { list.Add(Binding.DoNothing); } return list.ToArray(); }))();
            }

            // Only Visible reaches the sources as true; Collapsed or Hidden become false, which
            // AndAlsoToBooleanConverter turns into DoNothing for each source.
            return AndAlsoToBooleanConverter.Instance.ConvertBack((System.Windows.Visibility)value == System.Windows.Visibility.Visible, targetTypes, parameter, culture);
        }
        #endregion
    }

    /// <summary> Multiple conditions check whether any condition is true. </summary>
    /// <remarks> Used to implement the logic "||". </remarks>
    public class OrElseToBooleanConverter : IMultiValueConverter
    {
        static public readonly OrElseToBooleanConverter Instance = Singleton<OrElseToBooleanConverter>.Instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool _value = false;

            if ((values != null) && (values.Length > 0))
            {
                // One input that cannot be cast to bool forces false regardless of the others, so
                // {true, 5} gives false.
                if (values.All((o) => o.CanCastObjectToType<bool>()))
                {
                    if (values.Length > 1)
                    {
                        _value = values.Cast<bool>().Any((b) => b);
                    }
                    else if (values.Length == 1)
                    {
                        // With a single input the result is that input itself.
                        _value = (bool)values[0];
                    }
                }
                else
                {
                    _value = false;
                }
            }
            else
            {
                _value = false;
            }

            return _value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object[] _returnParameters;

            // An input that cannot be read as bool is treated as true, which leads to DoNothing
            // for all sources.
            if (!value.TryCastObjectToType<bool>(out bool _value))
            {
                _value = true;
            }

            var _returnParametersTemp = new List<object> { };

            foreach (var t in targetTypes)
            {
                // Only false is pushed back: an OR is false only when every input is false, while
                // a true result does not tell which input is true, so the sources stay as they
                // are.
                if (!_value)
                {
                    _returnParametersTemp.Add(_value);
                }
                else
                {
                    _returnParametersTemp.Add(Binding.DoNothing);
                }
            }

            _returnParameters = _returnParametersTemp.ToArray();

            _returnParametersTemp.Clear();

            return _returnParameters;
        }
        #endregion
    }

    /// <summary> Multiple conditions check whether all conditions are true. </summary>
    /// <remarks> Used to implement the logic "&amp;&amp;". </remarks>
    public class AndAlsoToBooleanConverter : IMultiValueConverter
    {
        static public readonly AndAlsoToBooleanConverter Instance = Singleton<AndAlsoToBooleanConverter>.Instance;

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool _value = false;

            if ((values != null) && (values.Length > 0))
            {
                if (values.All((o) => o.CanCastObjectToType<bool>()))
                {
                    if (values.Length > 1)
                    {
                        // Every input must be true; {true, true, false} gives false.
                        _value = values.Cast<bool>().All((b) => b);
                    }
                    else if (values.Length == 1)
                    {
                        _value = (bool)values[0];
                    }
                }
                else
                {
                    _value = false;
                }
            }
            else
            {
                _value = false;
            }

            return _value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object[] _returnParameters;

            // A non-bool input is treated as false and so changes no source.
            if (!value.TryCastObjectToType<bool>(out bool _value))
            {
                _value = false;
            }

            var _returnParametersTemp = new List<object> { };

            foreach (var t in targetTypes)
            {
                // Only true is pushed back: an AND is true only when every input is true, whereas
                // a false result cannot be traced to any one input.
                if (_value)
                {
                    _returnParametersTemp.Add(_value);
                }
                else
                {
                    _returnParametersTemp.Add(Binding.DoNothing);
                }
            }

            _returnParameters = _returnParametersTemp.ToArray();

            _returnParametersTemp.Clear();

            return _returnParameters;
        }
        #endregion
    }
}
