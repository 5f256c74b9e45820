/*
 * Wraps a DevExpress WPF rich-text editor in a user control and exposes its content, read-only
 * state and horizontal scroll setting as dependency properties that bind two-way by default. Each
 * property's change callback copies the new value to the ViewModel member and raises
 * INotifyPropertyChanged, so a binding, the CLR setter and the view model stay in step. Content
 * flows outward when the editor raises PropertyChanged: the handler reads the editor's export for
 * the format chosen in DocumentFormat and assigns it to Text, which then passes through the Text
 * callback. DocumentFormat should be set before edits that must reach Text in that format, because
 * changing it does not re-read the editor.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Office.Utils;

using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    /// <summary>
    /// Interaction logic for PrivaraRichEditControlUserControl.xaml
    /// </summary>
    public partial class PrivaraRichEditControlUserControl : UserControl, IDisposable, INotifyPropertyChanged
    {
        public PrivaraRichEditControlUserControl()
        {
            InitializeComponent();


        }

#pragma warning disable
        /// <summary>
        /// Raised both by the CLR setters and by the static change callbacks, so one assignment
        /// through a setter notifies listeners twice for the same property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore   



        /// <summary>
        /// Typed object because the editor handler stores either a string (plain text, RTF, HTML,
        /// MHT, WordML) or a byte array (OpenXml, Doc, OpenDocument and the other binary exports),
        /// depending on DocumentFormat.
        /// </summary>
        public object Text
        {
            get { return GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Text"));
            }
        }
        /// <summary>
        /// Two-way by default, so a plain binding in markup receives the editor's exported content
        /// without needing Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(object), typeof(PrivaraRichEditControlUserControl),
                                        new FrameworkPropertyMetadata(null,
                                            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                            TextChanged)
                                       );

        /// <summary>
        /// Runs for every change, whether it comes from a binding, the CLR setter or the editor
        /// handler, and forwards the new value to ViewModel.Text before notifying listeners.
        /// </summary>
        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Writes back the value that is already stored; since it equals the current value, WPF
            // raises no further change and the callback does not re-enter itself.
            d.SetValue(TextProperty, e.NewValue);
            (d as PrivaraRichEditControlUserControl).ViewModel.Text = e.NewValue;
            (d as PrivaraRichEditControlUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("Text"));
        }

        /// <summary>
        /// Declared as string with an empty default. The change callback forwards a bool or a
        /// "True"/"False" text, which the editor's ReadOnly follows.
        /// </summary>
        public string IsReadOnly
        {
            get { return (string)GetValue(IsReadOnlyProperty); }
            set
            {
                SetValue(IsReadOnlyProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsReadOnly"));
            }
        }
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(string), typeof(PrivaraRichEditControlUserControl),
                new FrameworkPropertyMetadata(string.Empty,
                                            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                            IsReadOnlyChanged)
                                       );

        private static void IsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(IsReadOnlyProperty, e.NewValue);
            // Any other value, including the default empty string, leaves the view model's
            // IsReadOnly unchanged.
            if (e.NewValue is bool b || bool.TryParse(e.NewValue as string, out b))
                (d as PrivaraRichEditControlUserControl).ViewModel.IsReadOnly = b;
            (d as PrivaraRichEditControlUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("IsReadOnly"));
        }

        public string HorizontalScrollVisiblity
        {
            get { return (string)GetValue(HorizontalScrollVisiblityProperty); }
            set
            {
                SetValue(HorizontalScrollVisiblityProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("HorizontalScrollVisiblity"));
            }
        }
        public static readonly DependencyProperty HorizontalScrollVisiblityProperty =
            DependencyProperty.Register("HorizontalScrollVisiblity", typeof(string), typeof(PrivaraRichEditControlUserControl),
                new FrameworkPropertyMetadata(string.Empty,
                                            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                            HorizontalScrollVisiblityChanged)
                                       );

        /// <summary>
        /// Forwards to ViewModel only when the new value is a Visibility; any other value is kept
        /// in the dependency property but not passed on.
        /// </summary>
        private static void HorizontalScrollVisiblityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(HorizontalScrollVisiblityProperty, e.NewValue);
            if (e.NewValue is Visibility)
                (d as PrivaraRichEditControlUserControl).ViewModel.HorizontalScrollVisiblity = (Visibility)e.NewValue;
            (d as PrivaraRichEditControlUserControl)?.PropertyChanged?.Invoke(d, new PropertyChangedEventArgs("HorizontalScrollVisiblity"));
        }

        /// <summary>
        /// Backing field for DocumentFormat; it is read on each editor notification to choose the
        /// export.
        /// </summary>
        private DocumentFormat _DocumentFormat;
        /// <summary>
        /// Plain CLR property, not a dependency property, so it cannot be a binding target. It only
        /// decides which export RichTextBox_PropertyChanged reads, and a change here does not
        /// update Text until the editor raises its next PropertyChanged.
        /// </summary>
        public DocumentFormat DocumentFormat
        {
            get
            {
                return _DocumentFormat;
            }
            set
            {
                _DocumentFormat = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DocumentFormat"));
            }
        }

        /// <summary>
        /// Disposes the RichTextBox editor only; the dependency property values and subscribers to
        /// PropertyChanged are left as they are.
        /// </summary>
        public void Dispose()
        {
            this.RichTextBox.Dispose();

        }

        /// <summary>
        /// Handler for the editor's PropertyChanged event. Each call reads one full export of the
        /// document, so a binary format is rebuilt on every notification the editor raises.
        /// </summary>
        private void RichTextBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DevExpress.Xpf.RichEdit.RichEditControl rtb = sender as DevExpress.Xpf.RichEdit.RichEditControl;
            // A sender that is not a RichEditControl is ignored, and Text keeps its current value.
            if (rtb != null)
            {
                // An exception thrown while reading an export is caught and discarded, so Text
                // keeps its previous value.
                try
                {
                    // Undefined falls back to the plain-text content, the same as PlainText
                    // further down. Example: with DocumentFormat set to Rtf, the checks run down
                    // to the Rtf branch, Text receives rtb.RtfText as a string, and TextChanged
                    // then forwards that string to ViewModel.Text.
                    if (DevExpress.XtraRichEdit.DocumentFormat.Undefined == this.DocumentFormat)
                    {
                        this.Text = rtb.Text;
                        // Each branch returns right after assigning, so exactly one export is read
                        // per call; a format with no matching branch leaves Text unchanged.
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.FlatOpcMacroEnabledTemplate == this.DocumentFormat)
                    {
                        this.Text = rtb.FlatOpcMacroEnabledTemplateBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.FlatOpcMacroEnabled == this.DocumentFormat)
                    {
                        this.Text = rtb.FlatOpcMacroEnabledBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.FlatOpcTemplate == this.DocumentFormat)
                    {
                        this.Text = rtb.FlatOpcTemplateBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.FlatOpc == this.DocumentFormat)
                    {
                        this.Text = rtb.FlatOpcBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Dot == this.DocumentFormat)
                    {
                        this.Text = rtb.DotBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Dotx == this.DocumentFormat)
                    {
                        this.Text = rtb.DotxBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Docm == this.DocumentFormat)
                    {
                        this.Text = rtb.DocmBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Doc == this.DocumentFormat)
                    {
                        this.Text = rtb.DocBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Dotm == this.DocumentFormat)
                    {
                        this.Text = rtb.DotmBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.OpenDocument == this.DocumentFormat)
                    {
                        this.Text = rtb.OpenDocumentBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.WordML == this.DocumentFormat)
                    {
                        // WordML, MHT, HTML, RTF and plain text are read as strings; the other
                        // branches store byte arrays in Text.
                        this.Text = rtb.WordMLText;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Mht == this.DocumentFormat)
                    {
                        this.Text = rtb.MhtText;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.OpenXml == this.DocumentFormat)
                    {
                        this.Text = rtb.OpenXmlBytes;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Html == this.DocumentFormat)
                    {
                        this.Text = rtb.HtmlText;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.Rtf == this.DocumentFormat)
                    {
                        this.Text = rtb.RtfText;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.PlainText == this.DocumentFormat)
                    {
                        this.Text = rtb.Text;
                        return;
                    }
                    if (DevExpress.XtraRichEdit.DocumentFormat.ePub == this.DocumentFormat)
                    {
                        this.Text = rtb.OpenXmlBytes;
                        return;
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
    }
}
