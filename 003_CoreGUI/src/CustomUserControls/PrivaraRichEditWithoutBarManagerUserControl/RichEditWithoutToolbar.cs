/*
 * User control wrapping a DevExpress RichEditControl named RichTextBox, together with a ViewModel.
 * It exposes Text, IsReadOnly and HorizontalScrollVisiblity as dependency properties that bind
 * two-way by default. Each change callback pushes the new value into the ViewModel and raises
 * PropertyChanged. In the other direction, RichTextBox_PropertyChanged reads the editor's content
 * in the form chosen by MyDocumentFormat, a string or a byte array, and assigns it to Text, so it
 * flows on to ViewModel.Text. The owner releases the inner editor by calling Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using DevExpress.XtraRichEdit;

namespace Core.GUI.CustomUserControls.PrivaraRichEditWithoutBarManagerUserControl
{
    public partial class RichEditWithoutToolbar : UserControl, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised for Text, IsReadOnly and HorizontalScrollVisiblity by both the CLR setters and
        /// the change callbacks.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Typed as object so it can hold either a string or a byte array, depending on
        /// MyDocumentFormat. WPF calls TextChanged only when the new value differs from the old, so
        /// assigning an equal string again skips it.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(Object),
            typeof(RichEditWithoutToolbar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(TextChanged)));

        /// <summary>
        /// CLR wrapper for code; bindings and XAML go straight to TextProperty and bypass this
        /// setter.
        /// </summary>
        public object Text
        {
            get
            {
                return GetValue(TextProperty);
            }
            set
            {
                // When the value changes, SetValue runs TextChanged, which raises PropertyChanged
                // itself, so listeners see the event twice. An equal value skips the callback, and
                // only the raise below happens.
                SetValue(TextProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Text"));
            }
        }

        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(TextProperty, e.NewValue);
            var control = d as RichEditWithoutToolbar;
            // The result of the as-cast is used without a null check, so ViewModel must already be
            // set whenever Text changes.
            var vm = control.ViewModel;
            // Forwards the raw value, string or bytes, unchanged.
            vm.Text = e.NewValue;

            (d as RichEditWithoutToolbar)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("Text"));
        }

        /// <summary>
        /// Registered as string with an empty-string default; the callback forwards a bool or a
        /// "True"/"False" text to the view model's IsReadOnly.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(string),
                                                                                                    typeof(RichEditWithoutToolbar),
                                                                                                    new FrameworkPropertyMetadata(String.Empty,
                                                                                                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                                                    new PropertyChangedCallback(IsReadOnlyChanged)));
        /// <summary>
        /// CLR wrapper. Like Text, a change through it raises PropertyChanged once here and once
        /// more from IsReadOnlyChanged.
        /// </summary>
        public string IsReadOnly
        {
            get
            {
                return (string)GetValue(IsReadOnlyProperty);
            }
            set
            {
                SetValue(IsReadOnlyProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsReadOnly"));
            }
        }

        /// <summary>
        /// bool.TryParse ignores case and surrounding whitespace. For example, "true" and " FALSE "
        /// are applied, while "1" or "yes" are ignored.
        /// </summary>
        private static void IsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(IsReadOnlyProperty, e.NewValue);

            // Any other value, such as the default empty string, leaves ViewModel.IsReadOnly
            // unchanged.
            if (e.NewValue is bool b || bool.TryParse(e.NewValue as string, out b))
                (d as RichEditWithoutToolbar).ViewModel.IsReadOnly = b;

            (d as RichEditWithoutToolbar)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IsReadOnly"));
        }

        /// <summary>
        /// A plain CLR property, not a dependency property, so it cannot be a binding target. It
        /// reads and writes the ViewModel directly and raises no PropertyChanged from this control.
        /// It must be set before the editor starts raising changes, because it decides what
        /// RichTextBox_PropertyChanged copies into Text.
        /// </summary>
        public DocumentFormat MyDocumentFormat
        {
            get
            {
                return ViewModel.MyDocumentFormat;
            }
            set
            {
                ViewModel.MyDocumentFormat = value;
            }
        }

        /// <summary>
        /// Also registered as a string with an empty-string default, with two-way binding by
        /// default.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollVisiblityProperty = DependencyProperty.Register("HorizontalScrollVisiblity", typeof(string),
                                                                                                    typeof(RichEditWithoutToolbar),
                                                                                                    new FrameworkPropertyMetadata(String.Empty,
                                                                                                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                                                                                    new PropertyChangedCallback(HorizontalScrollVisiblityChanged)));
        /// <summary>
        /// CLR wrapper; a changed value raises PropertyChanged here and again in the callback.
        /// </summary>
        public string HorizontalScrollVisiblity
        {
            get
            {
                return (string)GetValue(HorizontalScrollVisiblityProperty);
            }
            set
            {
                SetValue(HorizontalScrollVisiblityProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("HorizontalScrollVisiblity"));
            }
        }

        /// <summary>
        /// A string such as "Collapsed" is not parsed and leaves the view model unchanged.
        /// </summary>
        private static void HorizontalScrollVisiblityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(HorizontalScrollVisiblityProperty, e.NewValue);
            // The pattern matches only a boxed System.Windows.Visibility.
            if (e.NewValue is Visibility visibility)
                (d as RichEditWithoutToolbar).ViewModel.HorizontalScrollVisiblity = visibility;

            (d as RichEditWithoutToolbar)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("HorizontalScrollVisiblity"));
        }

        public RichEditWithoutToolbar()
		{
            InitializeComponent();
        }

        /// <summary>
        /// Disposes only the inner RichTextBox editor. The owner has to call this, because nothing
        /// here ties it to unloading.
        /// </summary>
        public void Dispose()
        {
            this.RichTextBox.Dispose();
        }

        /// <summary>
        /// PropertyChanged Event handling
        /// </summary>
        /// <param name="sender">Source of Event</param>
        /// <param name="e"> Event Arguments</param>
        private void RichTextBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            // The event arguments are not examined, so any property change on the editor
            // republishes the whole document through Text. That triggers TextChanged and so
            // updates ViewModel.Text.
            var mySenderRichEditControl = sender as DevExpress.Xpf.RichEdit.RichEditControl;

            if (mySenderRichEditControl != null)
            {
                // MyDocumentFormat picks the representation. Undefined and PlainText give the
                // plain string; WordML, Mht, Html and Rtf give strings; the rest give byte arrays.
                // For example, with Rtf each editor change assigns RtfText to Text. A format not
                // listed here leaves Text unchanged.
                if (DocumentFormat.Undefined == this.MyDocumentFormat)
                {
                    // Undefined is handled the same as PlainText.
                    Text = mySenderRichEditControl.Text;
                }
                else if (DocumentFormat.FlatOpcMacroEnabledTemplate == this.MyDocumentFormat)
                {
                    // The byte-array branches give Text a new array each time, so TextChanged runs
                    // on each editor change.
                    Text = mySenderRichEditControl.FlatOpcMacroEnabledTemplateBytes;
                }
                else if (DocumentFormat.FlatOpcMacroEnabled == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcMacroEnabledBytes;
                }
                else if (DocumentFormat.FlatOpcTemplate == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcTemplateBytes;
                }
                else if (DocumentFormat.FlatOpc == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcBytes;
                }
                else if (DocumentFormat.Dot == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.DotBytes;
                }
                else if (DocumentFormat.Dotx == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.DotxBytes;
                }
                else if (DocumentFormat.Docm == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.DocmBytes;

                }
                else if (DocumentFormat.Doc == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.DocBytes;
                }
                else if (DocumentFormat.Dotm == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.DotmBytes;
                }
                else if (DocumentFormat.OpenDocument == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.OpenDocumentBytes;
                }
                else if (DocumentFormat.WordML == this.MyDocumentFormat)
                {
                    // WordML and Mht come back as text, not bytes.
                    Text = mySenderRichEditControl.WordMLText;
                }
                else if (DocumentFormat.Mht == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.MhtText;
                }
                else if (DocumentFormat.OpenXml == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.OpenXmlBytes;
                }
                else if (DocumentFormat.Html == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.HtmlText;
                }
                else if (DocumentFormat.Rtf == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.RtfText;
                }
                else if (DocumentFormat.PlainText == this.MyDocumentFormat)
                {
                    Text = mySenderRichEditControl.Text;
                }
                else if (DocumentFormat.ePub == this.MyDocumentFormat)
                {
                    // ePub is served from the OpenXml bytes, so the stored content is OpenXml, not
                    // ePub.
                    Text = mySenderRichEditControl.OpenXmlBytes;
                }
            }
        }

        /// <summary>
        /// Same mapping as RichTextBox_PropertyChanged, except that the format comes from the
        /// editor's own DocumentSaveOptions.CurrentFormat instead of MyDocumentFormat.
        /// </summary>
        private void RichTextBox_PropertyChanged_Original(object sender, PropertyChangedEventArgs e)
        {
            var mySenderRichEditControl = sender as DevExpress.Xpf.RichEdit.RichEditControl;

            if (mySenderRichEditControl != null)
            {
                // CurrentFormat is read again for each comparison, once per branch until one
                // matches.
                if (DocumentFormat.Undefined == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.Text;
                }
                else if (DocumentFormat.FlatOpcMacroEnabledTemplate == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcMacroEnabledTemplateBytes;
                }
                else if (DocumentFormat.FlatOpcMacroEnabled == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcMacroEnabledBytes;
                }
                else if (DocumentFormat.FlatOpcTemplate == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcTemplateBytes;
                }
                else if (DocumentFormat.FlatOpc == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.FlatOpcBytes;
                }
                else if (DocumentFormat.Dot == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.DotBytes;
                }
                else if (DocumentFormat.Dotx == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.DotxBytes;
                }
                else if (DocumentFormat.Docm == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.DocmBytes;

                }
                else if (DocumentFormat.Doc == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.DocBytes;
                }
                else if (DocumentFormat.Dotm == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.DotmBytes;
                }
                else if (DocumentFormat.OpenDocument == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.OpenDocumentBytes;
                }
                else if (DocumentFormat.WordML == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.WordMLText;
                }
                else if (DocumentFormat.Mht == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.MhtText;
                }
                else if (DocumentFormat.OpenXml == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.OpenXmlBytes;
                }
                else if (DocumentFormat.Html == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.HtmlText;
                }
                else if (DocumentFormat.Rtf == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.RtfText;
                }
                else if (DocumentFormat.PlainText == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    Text = mySenderRichEditControl.Text;
                }
                else if (DocumentFormat.ePub == mySenderRichEditControl.DocumentSaveOptions.CurrentFormat)
                {
                    // As in the other handler, ePub maps to the OpenXml bytes.
                    Text = mySenderRichEditControl.OpenXmlBytes;
                }
            }
        }

    }

}
