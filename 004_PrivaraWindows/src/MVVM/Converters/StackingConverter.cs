/*
 * Chains several value converters into one: Convert feeds each converter's output into the next,
 * and ConvertBack runs them in reverse. Each converter's target type comes from the TargetTypes
 * entry at the same position, so the binding's own targetType is not used. Both collections are
 * created up front and exposed read-only, so XAML fills them by adding items.
 */
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Privara.Windows.MVVM.Converters
{
    public class StackingConverter : DependencyObject, IValueConverter
    {
        private ConverterCollection _converters = new ConverterCollection();
        public ConverterCollection Converters => _converters;

        private TypeCollection _targetTypes = new TypeCollection();
        public TypeCollection TargetTypes => _targetTypes;

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;
            if(this.Converters != null && TargetTypes != null)
            {
                // Stops at the shorter list. With converters [A, B] and types [T1, T2] the result
                // is B(A(value, T1), T2); an unresolvable TypeName passes a null target type.
                for (int i = 0; i < Converters.Count && i < TargetTypes.Count; i++)
                {
                    var converter  = Converters.ElementAt(i);
                    var targetType2 = TargetTypes.ElementAt(i).getType();
                    result = converter.Convert(result, targetType2, parameter, culture);
                }
            }
            return result;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;
            if(this.Converters != null && TargetTypes != null)
            {
                // Starts from the last converter without checking TargetTypes.Count, so
                // TargetTypes needs at least as many entries as Converters or ElementAt throws.
                // [A, B] gives A.ConvertBack(B.ConvertBack(value, T2), T1).
                for (int i = Converters.Count - 1; i >= 0; i--)
                {
                    var converter  = Converters.ElementAt(i);
                    var targetType2 = TargetTypes.ElementAt(i).getType();
                    result = converter.ConvertBack(result, targetType2, parameter, culture);
                }
            }
            return result;
        }
    }
}
