/*
 * Wraps a text field that shows a read-only TextBlock until it gets focus and an editable TextBox
 * while it has focus, with a regular icon and an error icon that can each sit left, right or
 * nowhere. Every dependency property with a change callback copies its new value into ViewModel,
 * and bindings and styles reach those callbacks without going through the CLR setters. Init seeds
 * the view model, because registered defaults raise no callback. The two commands swap between
 * TextBlock and TextBox on focus changes, and a Text change while unfocused also swaps back.
 * Regular icon images go to a left or right slot according to the icon location in force when the
 * image arrives.
 */
using Core.GUI.Icons;
using Core.GUI.MVVM.Commands;
using ReuseDesign.Icons;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Core.GUI.CustomUserControls
{
    /// <summary>
    /// Interaction logic for PrivaraTextBoxUserControl.xaml
    /// </summary>
    public partial class PrivaraTextBoxUserControl : UserControl, INotifyPropertyChanged
    {
        #region Properties
        public ImageSource defaultImageSource;
        /// <summary>
        /// Raised by the CLR setters and again by the change callbacks. Setting a new value through
        /// a setter therefore raises it twice for that name, and IconImageSourceChanged raises it
        /// twice by itself.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Control Properties
        /// <summary>
        /// Defines if the user control is readonly
        /// </summary>
        public bool IsReadOnlyControl
        {
            get { return (bool)GetValue(IsReadOnlyControlProperty); }
            set
            {
                SetValue(IsReadOnlyControlProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsReadOnlyControl"));
            }
        }

        /// <summary>
        /// Defaults to false and binds two-way by default, so a binding on it writes back to its
        /// source without Mode=TwoWay. The callback fires only when the effective value changes, so
        /// the view model's copy stays null until the value first becomes true.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyControlProperty =
            DependencyProperty.Register("IsReadOnlyControl", typeof(bool), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(false,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               IsReadOnlyControlChanged)
            );

        /// <summary>
        /// This callback, not the CLR setter, keeps the view model in step, because bindings and
        /// styles change the value without calling the setter. The view model receives the value as
        /// a boxed bool in an object property.
        /// </summary>
        private static void IsReadOnlyControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(IsReadOnlyControlProperty, e.NewValue);
            (d as PrivaraTextBoxUserControl).ViewModel.IsReadOnlyControl = e.NewValue;
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IsReadOnlyControl"));
        }

        /// <summary>
        /// Text of the control
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Text"));
            }
        }

        /// <summary>
        /// Empty-string default. It is two-way by default, so edits made in the inner TextBox flow
        /// out to whatever source the consumer bound.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
           DependencyProperty.Register("Text", typeof(string), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata("",
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               TextChanged)
            );

        /// <summary>
        /// A text change made while the inner TextBox does not hold keyboard focus drops back to the
        /// read-only label. The TextBox binds straight to this property through RelativeSource, so
        /// typing runs this callback too.
        /// </summary>
        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // While the TextBox holds focus, the visibility flags are left alone, so typing keeps
            // the editor open. A view model that sets Text while focus is elsewhere forces the
            // TextBlock view.
            d.SetValue(TextProperty, e.NewValue);
            (d as PrivaraTextBoxUserControl).ViewModel.Text = e.NewValue;

            // Active do TextBlock
            if (!(d as PrivaraTextBoxUserControl).IsKeyboardFocusWithin)
            {
                (d as PrivaraTextBoxUserControl).ViewModel.TextBoxVisibility = false;
                (d as PrivaraTextBoxUserControl).ViewModel.TextBlockVisibility = true;
            }

            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("Text"));
        }

        /// <summary>
        /// Image for the regular icon. Init copies its value at construction into both view model
        /// icon slots.
        /// </summary>
        public ImageSource IconImageSource
        {
            get { return (ImageSource)GetValue(IconImageSourceProperty); }
            set
            {
                SetValue(IconImageSourceProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IconImageSource"));
            }
        }


        /// <summary>
        /// The default image is fetched once, when the type registers the property, and that single
        /// ImageSource is the default for every instance.
        /// </summary>
        public static readonly DependencyProperty IconImageSourceProperty =
            DependencyProperty.Register("IconImageSource", typeof(ImageSource), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(RdImageSource.GetImageSource("KM/Tag"),
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               IconImageSourceChanged)
            );

        /// <summary>
        /// The order of property assignments decides where the image lands. If IconLocation becomes
        /// Right first, a later image goes to the visible right slot. If the image comes first, it
        /// lands in the left slot while the right slot keeps the default that Init copied.
        /// </summary>
        private static void IconImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(IconImageSourceProperty, e.NewValue);

            // Init sets the view model location to Left, so an image assigned before IconLocation
            // is set is stored in the left slot.
            switch ((d as PrivaraTextBoxUserControl).ViewModel.IconLocation)
            {
                // Left stores the image in the left slot only, so the right slot keeps whatever it
                // held before.
                case IconLocationEnum.Left:
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftIconImageSource = (ImageSource)e.NewValue;
                    (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IconImageSource"));
                    break;
                case IconLocationEnum.Right:
                    (d as PrivaraTextBoxUserControl).ViewModel.RightIconImageSource = (ImageSource)e.NewValue;
                    (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IconImageSource"));
                    break;
                // None still stores the image, in the right slot, although IconLocationChanged
                // hides both slots for None.
                case IconLocationEnum.None:
                    (d as PrivaraTextBoxUserControl).ViewModel.RightIconImageSource = (ImageSource)e.NewValue;
                    (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IconImageSource"));
                    break;
            }
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IconImageSource"));
        }

        /// <summary>
        /// Shared by the regular icon and the error icon. The view model file imports it with a
        /// using static directive.
        /// </summary>
        public enum IconLocationEnum
        {
            Left,
            Right,
            None
        }

        /// <summary>
        /// A string rather than an ImageSource. The change callback converts it into an image.
        /// </summary>
        public string ErrorIconImageSource
        {
            get { return (string)GetValue(ErrorIconImageSourceProperty); }
            set
            {
                SetValue(ErrorIconImageSourceProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ErrorIconImageSource"));
            }
        }

        /// <summary>
        /// Empty default. Both error image slots stay null until a different string is assigned and
        /// the callback runs.
        /// </summary>
        public static readonly DependencyProperty ErrorIconImageSourceProperty =
           DependencyProperty.Register("ErrorIconImageSource", typeof(string), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata("",
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               ErrorIconImageSourceChanged)
            );

        /// <summary>
        /// The text (an icon key, pack URI or base64 image) is loaded into both error-image slots;
        /// ErrorIconLocation decides which one shows.
        /// </summary>
        private static void ErrorIconImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(ErrorIconImageSourceProperty, e.NewValue);
            // The value is converted once, and the same ImageSource object goes to both error
            // slots.
            ImageSource errorIcon = StringOrBytesToImageSource.GetImageFromStringOrByteArray(e.NewValue);
            (d as PrivaraTextBoxUserControl).ViewModel.LeftErrorIconImageSource = errorIcon;
            (d as PrivaraTextBoxUserControl).ViewModel.RightErrorIconImageSource = errorIcon;
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("ErrorIconImageSource"));
        }

        public IconLocationEnum IconLocation
        {
            get { return (IconLocationEnum)GetValue(IconLocationProperty); }
            set
            {
                SetValue(IconLocationProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IconLocation"));
            }
        }

        /// <summary>
        /// The default Left matches the location that Init seeds into the view model.
        /// </summary>
        public static readonly DependencyProperty IconLocationProperty =
            DependencyProperty.Register("IconLocation", typeof(IconLocationEnum), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(IconLocationEnum.Left,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               IconLocationChanged)
            );

        /// <summary>
        /// Only the visibility flags and the stored location change here. Images already placed in
        /// the slots are not moved between them.
        /// </summary>
        private static void IconLocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(IconLocationProperty, e.NewValue);

            (d as PrivaraTextBoxUserControl).ViewModel.IconLocation = (IconLocationEnum)e.NewValue;

            // For example, Right gives RightIconVisibility true and LeftIconVisibility false, and
            // None sets both to false.
            switch ((IconLocationEnum)e.NewValue)
            {
                case IconLocationEnum.Left:
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftIconVisibility = true;
                    (d as PrivaraTextBoxUserControl).ViewModel.RightIconVisibility = false;
                    break;
                case IconLocationEnum.Right:
                    (d as PrivaraTextBoxUserControl).ViewModel.RightIconVisibility = true;
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftIconVisibility = false;
                    break;
                case IconLocationEnum.None:
                    (d as PrivaraTextBoxUserControl).ViewModel.RightIconVisibility = false;
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftIconVisibility = false;
                    break;
            }
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IconLocation"));
        }

        public IconLocationEnum ErrorIconLocation
        {
            get { return (IconLocationEnum)GetValue(ErrorIconLocationProperty); }
            set
            {
                SetValue(ErrorIconLocationProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ErrorIconLocation"));
            }
        }


        /// <summary>
        /// The default Right matches Init, which makes only the right error slot visible.
        /// </summary>
        public static readonly DependencyProperty ErrorIconLocationProperty =
            DependencyProperty.Register("ErrorIconLocation", typeof(IconLocationEnum), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(IconLocationEnum.Right,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               ErrorIconLocationChanged)
            );

        /// <summary>
        /// Only visibility changes here. Both slots already hold the same error image, so
        /// ErrorIconLocation and ErrorIconImageSource can be set in either order.
        /// </summary>
        private static void ErrorIconLocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(ErrorIconLocationProperty, e.NewValue);

            (d as PrivaraTextBoxUserControl).ViewModel.ErrorIconLocation = (IconLocationEnum)e.NewValue;

            switch ((IconLocationEnum)e.NewValue)
            {
                case IconLocationEnum.Left:
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftErrorIconVisibility = true;
                    (d as PrivaraTextBoxUserControl).ViewModel.RightErrorIconVisibility = false;
                    break;
                case IconLocationEnum.Right:
                    (d as PrivaraTextBoxUserControl).ViewModel.RightErrorIconVisibility = true;
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftErrorIconVisibility = false;
                    break;
                case IconLocationEnum.None:
                    (d as PrivaraTextBoxUserControl).ViewModel.RightErrorIconVisibility = false;
                    (d as PrivaraTextBoxUserControl).ViewModel.LeftErrorIconVisibility = false;
                    break;
            }
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("ErrorIconLocation"));
        }

        /// <summary>
        /// LengthConverter lets markup give this value as a plain number, as "Auto" (which becomes
        /// NaN), or with a unit. For example, "1in" converts to 96.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        /// <summary>
        /// width of the custom control, for the user's use
        /// </summary>
        public double ControlWidth
        {
            set
            {
                SetValue(ControlWidthProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ControlWidth"));
            }
        }

        public static readonly DependencyProperty ControlWidthProperty =
            DependencyProperty.Register("ControlWidth", typeof(double), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(0.0,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               ControlWidthChanged)
            );

        /// <summary>
        /// Forwards the boxed double to the view model, the same way the height callback does.
        /// </summary>
        private static void ControlWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(ControlWidthProperty, e.NewValue);
            (d as PrivaraTextBoxUserControl).ViewModel.ControlWidth = e.NewValue;
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("ControlWidth"));
        }

        /// <summary>
        /// Height of the custom control
        /// </summary>
        public double ControlHeight
        {
            get { return (double)GetValue(ControlHeightProperty); }
            set
            {
                SetValue(ControlHeightProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ControlHeight"));
            }
        }

        /// <summary>
        /// A zero default raises no callback, so the view model's ControlHeight stays null until a
        /// different height is set.
        /// </summary>
        public static readonly DependencyProperty ControlHeightProperty =
            DependencyProperty.Register("ControlHeight", typeof(double), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(0.0,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               ControlHeightChanged)
            );

        private static void ControlHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(ControlHeightProperty, e.NewValue);
            (d as PrivaraTextBoxUserControl).ViewModel.ControlHeight = e.NewValue;
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("ControlHeight"));
        }

        /// <summary>
        /// Width of the area in the custom control’s grid that contains the icon
        /// </summary>
        public double IconAreaWidth
        {
            get { return (double)GetValue(IconAreaWidthProperty); }
            set { SetValue(IconAreaWidthProperty, value); }
        }

        /// <summary>
        /// Registered without a change callback, so a new value reaches nothing in the view model.
        /// Code has to read it from this property.
        /// </summary>
        public static readonly DependencyProperty IconAreaWidthProperty =
            DependencyProperty.Register("IconAreaWidth", typeof(double), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(0.0,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Width of the area in the custom control’s grid that contains the icon when it’s an error icon
        /// </summary>
        public double ErrorIconAreaWidth
        {
            get { return (double)GetValue(ErrorIconAreaWidthProperty); }
            set { SetValue(ErrorIconAreaWidthProperty, value); }
        }
        /// <summary>
        /// Like IconAreaWidth, it has no callback and is not copied to the view model.
        /// </summary>
        public static readonly DependencyProperty ErrorIconAreaWidthProperty =
            DependencyProperty.Register("ErrorIconAreaWidth", typeof(double), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(0.0,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Width of the custom control’s grid that contains the text of the textbox
        /// </summary>
        public double TextAreaWidth
        {
            get { return (double)GetValue(TextAreaWidthProperty); }
            set
            {
                SetValue(TextAreaWidthProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TextAreaWidth"));
            }
        }

        public static readonly DependencyProperty TextAreaWidthProperty =
            DependencyProperty.Register("TextAreaWidth", typeof(double), typeof(PrivaraTextBoxUserControl), new FrameworkPropertyMetadata(0.0,
               FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
               TextAreaWidthChanged)
            );

        /// <summary>
        /// Copies the value into the view model under a different name, TextBoxAreaWidth.
        /// </summary>
        private static void TextAreaWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(TextAreaWidthProperty, e.NewValue);
            (d as PrivaraTextBoxUserControl).ViewModel.TextBoxAreaWidth = e.NewValue;
            (d as PrivaraTextBoxUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("TextAreaWidth"));
        }
        #endregion
        #endregion

        /// <summary>
        /// Init runs after InitializeComponent. Property values that a parent sets in markup are
        /// applied after the constructor returns, so their callbacks overwrite the seeded state.
        /// </summary>
        public PrivaraTextBoxUserControl()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // The command parameter is ignored. Each command only flips the TextBlock and TextBox
            // visibility flags through the two helper methods below.
            ViewModel.LostFocusCommand = new DelegateCommand<object>((object param) =>
            {
                LostFocusFunction();
            });

            ViewModel.FocusCommand = new DelegateCommand<object>((object param) =>
            {
                FocusFunction();
            });

            #region Icon and ErrorIcon
            // Registered defaults (Left and Right) do not raise change callbacks, so the view model
            // starts from those defaults and from the default icon image.
            ViewModel.LeftIconVisibility = true;
            ViewModel.LeftErrorIconVisibility = false;

            ViewModel.RightIconVisibility = false;
            ViewModel.RightErrorIconVisibility = true;

            // These stored locations matter because IconImageSourceChanged reads
            // ViewModel.IconLocation to pick a slot, and it may run before IconLocationChanged
            // ever does.
            ViewModel.IconLocation = IconLocationEnum.Left;
            ViewModel.ErrorIconLocation = IconLocationEnum.Right;

            // The default image goes into both slots, so switching IconLocation to Right later
            // still shows an icon even when no image is assigned after the switch.
            ViewModel.LeftIconImageSource = IconImageSource;
            ViewModel.RightIconImageSource = IconImageSource;
            #endregion
        }

        /// <summary>
        /// Run by LostFocusCommand. It shows the read-only TextBlock and hides the TextBox.
        /// </summary>
        private void LostFocusFunction()
        {
            ViewModel.TextBlockVisibility = true;
            ViewModel.TextBoxVisibility = false;
        }

        /// <summary>
        /// Run by FocusCommand. It does the opposite of LostFocusFunction and leaves Text
        /// untouched.
        /// </summary>
        private void FocusFunction()
        {
            ViewModel.TextBlockVisibility = false;
            ViewModel.TextBoxVisibility = true;
        }
    }
}
