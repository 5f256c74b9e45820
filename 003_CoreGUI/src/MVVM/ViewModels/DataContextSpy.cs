/*
 * Binds its own DataContext, a property shared with FrameworkElement through AddOwner, to an empty
 * Binding so it reflects whatever data context it inherits; CreateInstanceCore lets Freezable
 * create copies.
 */
using System.Windows;
using System.Windows.Data;

namespace Core.GUI.MVVM.ViewModels
{
  public class DataContextSpy : Freezable
  {
    public DataContextSpy()
    {
      BindingOperations.SetBinding(this, DataContextProperty, new Binding());
    }

    public object DataContext
    {
      get { return GetValue(DataContextProperty); }
      set { SetValue(DataContextProperty, value); }
    }

    public static readonly DependencyProperty DataContextProperty = FrameworkElement.DataContextProperty.AddOwner(typeof(DataContextSpy));

    protected override Freezable CreateInstanceCore()
    {
      return new DataContextSpy();
    }
  }
}
