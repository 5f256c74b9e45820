/*
 * Observable list of TypeDefinition entries, giving StackingConverter one target type per
 * converter.
 */
using System.Collections.ObjectModel;

namespace Privara.Windows.MVVM.Converters
{
    public class TypeCollection : ObservableCollection<TypeDefinition>
    {
    }
}
