// Stand-in for the DevExpress rich-edit editor settings, written from the XAML of this tree
// (003_CoreGUI): font-size and style editor settings tied to a RichEditControl.
using System.Windows;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.RichEdit
{
    public abstract class RichEditEditSettingsBase : BaseEditSettings
    {
        public static readonly DependencyProperty RichEditControlProperty =
            DependencyProperty.Register(nameof(RichEditControl), typeof(RichEditControl), typeof(RichEditEditSettingsBase), new PropertyMetadata(null));

        public RichEditControl RichEditControl
        {
            get { return (RichEditControl)GetValue(RichEditControlProperty); }
            set { SetValue(RichEditControlProperty, value); }
        }
    }

    public class RichEditFontSizeEditSettings : RichEditEditSettingsBase
    {
    }

    public class RichEditStyleEditSettings : RichEditEditSettingsBase
    {
    }
}
