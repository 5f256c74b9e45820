namespace Privara.Windows.MVVM.ViewModels
{
    using System.Windows;
    using System.Windows.Data;

    public class DataContextSpy : Freezable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataContextSpy" /> class.
        /// </summary>
        public DataContextSpy()
        {
            // A Binding with no path binds to the inherited DataContext itself. Because this is a
            // Freezable, it can sit in a Resources section and still receive the host element's
            // context.
            Binding bind = new Binding();
            BindingOperations.SetBinding(this, DataContextProperty, bind);
        }

        /// <value>The data context.</value>
        public object DataContext
        {
            get
            {
                return this.GetValue(DataContextProperty);
            }

            set
            {
                this.SetValue(DataContextProperty, value);
            }
        }

        /// <returns>return a new instance of the freezable implementation</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this. Returning a new spy lets the binding set up in the
            // constructor be recreated on the copy.
            return new DataContextSpy();
        }

        /// <summary>
        /// The data context property
        /// </summary>
        public static readonly DependencyProperty DataContextProperty =
                                    FrameworkElement.DataContextProperty.AddOwner(typeof(DataContextSpy));
    }
}
