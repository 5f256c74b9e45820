/*
 * Observable list of value converters that StackingConverter applies in order.
 */
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Privara.Windows.MVVM.Converters
{
    public class ConverterCollection : ObservableCollection<IValueConverter>
    {
    }
}
