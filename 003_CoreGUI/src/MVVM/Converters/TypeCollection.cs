/*
 * Type definitions that StackingConverter pairs by index with its converters.
 */
using System.Collections.ObjectModel;

namespace Core.GUI.MVVM.Converters
{
    public class TypeCollection : ObservableCollection<TypeDefinition>
    {
    }
}
