/*
 * A WPF button that adds an Icon image as a dependency property and also raises
 * INotifyPropertyChanged for it. Writes through the CLR setter and changes made directly on the
 * dependency property, for example by a binding, both end in a PropertyChanged notification named
 * Icon.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Threading;

namespace Core.GUI.CustomUserControls
{
    public partial class PrivaraMaterialButtonUserControl : Button, INotifyPropertyChanged
    {
        private const string IconName = nameof(Icon);
        public event PropertyChangedEventHandler PropertyChanged;

        public ImageSource Icon
        {
            get { return this.GetValue(IconProperty) as ImageSource; }
            set
            {
                SetValue(IconProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(IconName));
            }
        }

        /// <summary>
        /// The default is null, and BindsTwoWayByDefault makes a binding on Icon push values back
        /// to its source unless the binding sets its own mode.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(PrivaraMaterialButtonUserControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnButtonImageChanged));

        private static void OnButtonImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(IconProperty, e.NewValue);
            (d as PrivaraMaterialButtonUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs(IconName));
        }

        public PrivaraMaterialButtonUserControl()
        {
            InitializeComponent();
        }
    }
}
