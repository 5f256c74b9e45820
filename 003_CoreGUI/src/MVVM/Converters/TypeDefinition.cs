/*
 * Holds a type name in a bindable dependency property and resolves it to a Type on request.
 */
using System;
using System.Windows;

namespace Core.GUI.MVVM.Converters
{
    public class TypeDefinition : DependencyObject
    {
        #region Methods
        public Type getType()
        {
            // Type.GetType returns null for a name it cannot resolve, such as a type from another
            // assembly given without its assembly-qualified name.
            return System.Type.GetType(this.TypeName);
        } 
        #endregion
        #region Properties
        public string TypeName
        {
            get { return (string)GetValue(TypeNameProperty); }
            set { SetValue(TypeNameProperty, value); }
        }
        #endregion

        public static DependencyProperty TypeNameProperty =
            DependencyProperty.Register("TypeName", typeof(string), typeof(TypeDefinition), new PropertyMetadata(null));
    }
}
