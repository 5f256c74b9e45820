/*
 * Holds a type name as a dependency property so it can be set or bound in XAML, and resolves it to
 * a Type on request.
 */
using System;
using System.Windows;

namespace Privara.Windows.MVVM.Converters
{
    public class TypeDefinition : DependencyObject
    {
        public static DependencyProperty TypeNameProperty = DependencyProperty.Register("TypeName", typeof(string), typeof(string));

        public Type getType()
        {
            // Type.GetType returns null for an unknown name and throws on a null one. Types
            // outside mscorlib and the calling assembly need an assembly-qualified name.
            return Type.GetType(this.TypeName);
        }

        public string TypeName
        {
            get
            {
                return (string)this.GetValue(TypeNameProperty);
            }
            set
            {
                this.SetValue(TypeNameProperty, value);
            }
        }
    }
}
