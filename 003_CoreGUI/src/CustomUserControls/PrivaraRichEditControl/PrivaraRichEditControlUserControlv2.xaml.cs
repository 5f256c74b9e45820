/*
 * A WPF user control that keeps the RichTextBox editor in sync with a two-way Text dependency
 * property, which may hold a string, a byte array or a Stream. Incoming values go through
 * LoadExternalValue, which picks a loader by runtime type and InputFormat. User edits raise
 * ContentChanged and mark the control dirty, and Commit writes them back in the format chosen by
 * ResolveOutputFormat. UpdateMode decides when Commit runs: on every change, once keyboard focus
 * leaves the control, or only on request. Unloaded also commits unless the mode is Explicit. An
 * expanded editor window can edit a copy of the value modally through OpenExpandedEditorCommand.
 */
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Xpf.Office.UI;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    /// <summary>
    /// Interaction logic for PrivaraRichEditControlUserControlv2.xaml
    /// </summary>
    public partial class PrivaraRichEditControlUserControlv2 : UserControl, IDisposable
    {

        #region Private fields

        /// <summary>
        /// True while LoadExternalValue writes into the editor. ContentChanged and Commit ignore
        /// anything raised during that time, and a nested load returns at once.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// True while Commit pushes its exported value into Text. This stops OnTextChanged and
        /// OnInputFormatChanged from reloading the editor with the value it just produced.
        /// </summary>
        private bool _isUpdatingText = false;
        /// <summary>
        /// Set when the user changes content after the last load or commit, and Commit does nothing
        /// while it is false. Every change is followed by RaiseCanExecuteChanged so CommitCommand
        /// is re-queried.
        /// </summary>
        private bool _isDirty = false;
        private bool _isDisposed = false;
        /// <summary>
        /// Format of the editor's content as of the last load or commit. ResolveOutputFormat falls
        /// back to it when neither OutputFormat nor InputFormat is set.
        /// </summary>
        private DocumentFormat _loadedFormat = DocumentFormat.Undefined;

        private readonly SimpleCommand _commitCommand;
        private readonly SimpleCommand _openExpandedEditorCommand;

        #endregion Private fields

        #region Constructors

        public PrivaraRichEditControlUserControlv2()
        {
            // Both CanExecute predicates read live control state. Bound buttons only learn of a
            // change when RaiseCanExecuteChanged is called on these instances.
            _commitCommand = new SimpleCommand(Commit, CanCommit);
            _openExpandedEditorCommand = new SimpleCommand(OpenExpandedEditor, CanOpenExpandedEditor);

            InitializeComponent();

            // Loading happens here rather than in the constructor, because LoadExternalValue
            // returns early until IsLoaded is true. A Text value bound before the control is
            // loaded is therefore applied on Loaded.
            Loaded += PrivaraRichEditControlUserControl_Loaded;
            Unloaded += PrivaraRichEditControlUserControl_Unloaded;
            LostKeyboardFocus += PrivaraRichEditControlUserControl_LostKeyboardFocus;
            // ContentChanged is the only signal of user edits. Dispose removes this handler.
            RichTextBox.ContentChanged += RichTextBox_ContentChanged;
        }

        #endregion Constructors

        #region Dependency properties

        /// <summary>
        /// Two-way by default, so a plain binding carries committed edits back to the source.
        /// Allowed runtime values are null, string, byte[] and Stream; any other type makes
        /// LoadExternalValue throw NotSupportedException.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text),
                typeof(object),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata(
                    default(object),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnTextChanged));

        public object Text
        {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Skips the reload when the change comes from Commit. Otherwise the editor would be reset
        /// by its own output.
        /// </summary>
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PrivaraRichEditControlUserControlv2 control = d as PrivaraRichEditControlUserControlv2;

            if (control == null || control._isUpdatingText)
                return;

            control.LoadExternalValue(e.NewValue);
        }

        public static readonly DependencyProperty InputFormatProperty =
            DependencyProperty.Register(
                nameof(InputFormat),
                typeof(DocumentFormat),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata(
                    DocumentFormat.Undefined,
                    OnInputFormatChanged));

        public DocumentFormat InputFormat
        {
            get => (DocumentFormat)GetValue(InputFormatProperty);
            set => SetValue(InputFormatProperty, value);
        }

        /// <summary>
        /// Reloads the current Text under the new format, since the same string is read as HTML,
        /// RTF, MHT, WordML or plain text depending on InputFormat.
        /// </summary>
        private static void OnInputFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PrivaraRichEditControlUserControlv2 control = d as PrivaraRichEditControlUserControlv2;

            if (control == null || control._isUpdatingText)
                return;

            control.LoadExternalValue(control.Text);
        }

        /// <summary>
        /// Used by Commit when set. When left Undefined, ResolveOutputFormat tries InputFormat,
        /// then the loaded format, then the editor's current format, and finally plain text.
        /// </summary>
        public static readonly DependencyProperty OutputFormatProperty =
            DependencyProperty.Register(
                nameof(OutputFormat),
                typeof(DocumentFormat),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata(DocumentFormat.Undefined));

        public DocumentFormat OutputFormat
        {
            get => (DocumentFormat)GetValue(OutputFormatProperty);
            set => SetValue(OutputFormatProperty, value);
        }

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(
                nameof(IsReadOnly),
                typeof(bool),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata(false, OnIsReadOnlyChanged));

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// IsReadOnly feeds CanCommit and the expanded editor. This callback only re-queries the
        /// commit command.
        /// </summary>
        private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PrivaraRichEditControlUserControlv2 control = d as PrivaraRichEditControlUserControlv2;

            if (control == null)
                return;

            control._commitCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Defaults to LostFocus. Immediate commits inside every ContentChanged, and LostFocus
        /// commits once focus has left the whole control. Explicit leaves committing to
        /// CommitCommand or direct Commit calls and also skips the commit on Unloaded.
        /// </summary>
        public static readonly DependencyProperty UpdateModeProperty =
            DependencyProperty.Register(
                nameof(UpdateMode),
                typeof(PrivaraRichEditUpdateMode),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata(PrivaraRichEditUpdateMode.LostFocus));

        public PrivaraRichEditUpdateMode UpdateMode
        {
            get => (PrivaraRichEditUpdateMode)GetValue(UpdateModeProperty);
            set => SetValue(UpdateModeProperty, value);
        }

        /// <summary>
        /// Defaults to true. Changing it re-queries OpenExpandedEditorCommand so bound buttons
        /// enable or disable.
        /// </summary>
        public static readonly DependencyProperty AllowExpandedEditorProperty =
            DependencyProperty.Register(
                nameof(AllowExpandedEditor),
                typeof(bool),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata(true, OnAllowExpandedEditorChanged));

        public bool AllowExpandedEditor
        {
            get => (bool)GetValue(AllowExpandedEditorProperty);
            set => SetValue(AllowExpandedEditorProperty, value);
        }

        private static void OnAllowExpandedEditorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PrivaraRichEditControlUserControlv2 control = d as PrivaraRichEditControlUserControlv2;

            if (control == null)
                return;

            control._openExpandedEditorCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Applied to the editor window only when it is not null or whitespace; otherwise the
        /// window keeps its own title.
        /// </summary>
        public static readonly DependencyProperty ExpandedEditorTitleProperty =
            DependencyProperty.Register(
                nameof(ExpandedEditorTitle),
                typeof(string),
                typeof(PrivaraRichEditControlUserControlv2),
                new FrameworkPropertyMetadata("Edit text"));

        public string ExpandedEditorTitle
        {
            get => (string)GetValue(ExpandedEditorTitleProperty);
            set => SetValue(ExpandedEditorTitleProperty, value);
        }

        #endregion Dependency properties

        #region Public properties

        /// <summary>
        /// Executable only while the control is not disposed, not read-only and dirty.
        /// </summary>
        public ICommand CommitCommand => _commitCommand;

        public ICommand OpenExpandedEditorCommand => _openExpandedEditorCommand;

        /// <summary>
        /// Plain property with no change notification. It reports whether user edits are still
        /// uncommitted.
        /// </summary>
        public bool IsDirty => _isDirty;

        #endregion Public properties

        #region Event handlers

        private void PrivaraRichEditControlUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadExternalValue(Text);
        }

        private void PrivaraRichEditControlUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Commits pending edits when the control leaves the visual tree, except in Explicit
            // mode. Commit itself returns at once when nothing is dirty.
            if (UpdateMode != PrivaraRichEditUpdateMode.Explicit)
                Commit();
        }

        private void PrivaraRichEditControlUserControl_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (UpdateMode != PrivaraRichEditUpdateMode.LostFocus)
                return;

            // LostKeyboardFocus also fires when focus moves between elements inside this control.
            // The check is therefore deferred at Background priority until the focus change has
            // settled, and Commit runs only if focus is really outside the control.
            Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    if (!this.IsKeyboardFocusWithin)
                        Commit();
                }),
                System.Windows.Threading.DispatcherPriority.Background);
        }

        private void RichTextBox_ContentChanged(object sender, EventArgs e)
        {
            // Changes caused by loading or committing are ignored, so freshly loaded content is
            // not marked dirty.
            if (_isLoading || _isUpdatingText)
                return;

            _isDirty = true;
            _commitCommand.RaiseCanExecuteChanged();

            if (UpdateMode == PrivaraRichEditUpdateMode.Immediate)
                Commit();
        }

        #endregion Event handlers

        #region Expanded editor

        private bool CanOpenExpandedEditor()
        {
            return !_isDisposed && AllowExpandedEditor;
        }

        /// <summary>
        /// Runs only while not disposed and AllowExpandedEditor is true.
        /// </summary>
        private void OpenExpandedEditor()
        {
            if (!CanOpenExpandedEditor())
                return;

            // Commits first so that Text holds the latest inline edits before they are copied into
            // the window.
            Commit();

            PrivaraRichEditControlEditorWindow editorWindow = new PrivaraRichEditControlEditorWindow();
            Window owner = Window.GetWindow(this);

            if (owner != null)
                editorWindow.Owner = owner;

            if (!string.IsNullOrWhiteSpace(ExpandedEditorTitle))
                editorWindow.Title = ExpandedEditorTitle;

            // The window gets a copy from CloneExternalValue. Edits made there cannot touch a byte
            // array or stream still held by the binding source unless the dialog is accepted.
            editorWindow.InitializeEditor(
                CloneExternalValue(Text),
                InputFormat,
                OutputFormat,
                IsReadOnly);

            // ShowDialog blocks until the window closes. Only a result of exactly true applies the
            // edit, and nothing is applied in read-only mode.
            bool? result = editorWindow.ShowDialog();

            if (result != true)
                return;

            if (IsReadOnly)
                return;

            object editedValue = editorWindow.EditedValue;

            // _isUpdatingText is not raised here, so OnTextChanged reloads the editor with the
            // edited value when it differs. SetCurrentValue keeps any binding on Text in place,
            // and UpdateSource pushes the value to the source without waiting for the binding's
            // trigger.
            this.SetCurrentValue(TextProperty, editedValue);

            BindingExpression bindingExpression = this.GetBindingExpression(TextProperty);
            if (bindingExpression != null)
                bindingExpression.UpdateSource();
        }

        /// <summary>
        /// Strings are immutable and returned as they are, and byte arrays are copied. A stream is
        /// read into a new byte[], from its start if seekable and from its current position
        /// otherwise, and its position is restored afterwards. So a Stream input clones to a
        /// byte[], and any other type passes through unchanged.
        /// </summary>
        private static object CloneExternalValue(object value)
        {
            if (value == null || value is string)
                return value;

            if (value is byte[] bytes)
            {
                byte[] cloned = new byte[bytes.Length];
                Buffer.BlockCopy(bytes, 0, cloned, 0, bytes.Length);
                return cloned;
            }

            if (value is Stream stream)
            {
                long originalPosition = 0;
                bool canSeek = stream.CanSeek;

                if (canSeek)
                {
                    originalPosition = stream.Position;
                    stream.Position = 0;
                }

                try
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        stream.CopyTo(memoryStream);
                        return memoryStream.ToArray();
                    }
                }
                finally
                {
                    if (canSeek)
                        stream.Position = originalPosition;
                }
            }

            return value;
        }

        #endregion Expanded editor

        #region Load / commit

        /// <summary>
        /// Discards uncommitted editor changes by reloading from the current Text.
        /// </summary>
        public void Reload()
        {
            LoadExternalValue(Text);
        }

        private void LoadExternalValue(object value)
        {
            // Returns without loading while disposed, while already loading, or before the control
            // is loaded; the Loaded handler catches up on the last case.
            if (_isDisposed || _isLoading || !IsLoaded || RichTextBox == null)
                return;

            _isLoading = true;

            try
            {
                // Null gives an empty document and an Undefined loaded format. The return still
                // passes through finally, which clears _isLoading.
                if (value == null)
                {
                    RichTextBox.CreateNewDocument();
                    _loadedFormat = DocumentFormat.Undefined;
                    SetDirty(false);
                    return;
                }

                if (value is string stringValue)
                {
                    LoadString(stringValue);
                }
                else if (value is byte[] bytesValue)
                {
                    LoadBytes(bytesValue);
                }
                else if (value is Stream streamValue)
                {
                    LoadStream(streamValue);
                }
                else
                {
                    throw new NotSupportedException(
                        "PrivaraRichEditControlUserControl.Text does not support input type '" +
                        value.GetType().FullName +
                        "'. Use string, byte[] or Stream.");
                }

                // Computed after loading so that the editor's reported format is available as a
                // fallback.
                _loadedFormat = ResolveLoadedFormat();

                // The editor's own modified flag is cleared together with _isDirty, so both report
                // a clean state after a load.
                RichTextBox.Modified = false;
                SetDirty(false);
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Text formats are assigned through the matching editor property. With InputFormat
        /// Undefined, the string is encoded as UTF-8 and passed to LoadDocument(byte[]) so the
        /// editor identifies the format. Any other defined format counts as binary and is rejected.
        /// </summary>
        private void LoadString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Empty input only clears the document. With an Undefined or binary InputFormat no
                // exception is thrown here, unlike non-empty input under a binary format.
                RichTextBox.CreateNewDocument();

                if (InputFormat == DocumentFormat.Html)
                    RichTextBox.HtmlText = string.Empty;
                else if (InputFormat == DocumentFormat.Rtf)
                    RichTextBox.RtfText = string.Empty;
                else if (InputFormat == DocumentFormat.Mht)
                    RichTextBox.MhtText = string.Empty;
                else if (InputFormat == DocumentFormat.WordML)
                    RichTextBox.WordMLText = string.Empty;
                else if (InputFormat == DocumentFormat.PlainText)
                    RichTextBox.Text = string.Empty;

                return;
            }

            if (InputFormat == DocumentFormat.Html)
            {
                RichTextBox.HtmlText = value;
                return;
            }

            if (InputFormat == DocumentFormat.Rtf)
            {
                RichTextBox.RtfText = value;
                return;
            }

            if (InputFormat == DocumentFormat.Mht)
            {
                RichTextBox.MhtText = value;
                return;
            }

            if (InputFormat == DocumentFormat.WordML)
            {
                RichTextBox.WordMLText = value;
                return;
            }

            if (InputFormat == DocumentFormat.PlainText)
            {
                RichTextBox.Text = value;
                return;
            }

            // For binary source formats, pass byte[] or Stream.
            if (InputFormat != DocumentFormat.Undefined)
            {
                throw new InvalidOperationException(
                    "InputFormat '" + InputFormat.ToString() + "' is a binary document format. " +
                    "Provide Text as byte[] or Stream instead of string.");
            }

            byte[] bytes = Encoding.UTF8.GetBytes(value);
            RichTextBox.LoadDocument(bytes);
        }

        /// <summary>
        /// A null or empty array gives a blank document. With InputFormat Undefined the editor
        /// detects the format from the bytes; otherwise the given format is forced.
        /// </summary>
        private void LoadBytes(byte[] value)
        {
            if (value == null || value.Length == 0)
            {
                RichTextBox.CreateNewDocument();
                return;
            }

            if (InputFormat == DocumentFormat.Undefined)
            {
                RichTextBox.LoadDocument(value);
                return;
            }

            RichTextBox.LoadDocument(value, InputFormat);
        }

        /// <summary>
        /// Copies from the start when the stream can seek and restores the caller's position
        /// afterwards, so the same stream can be loaded again. A non-seekable stream is read from
        /// wherever it stands and is left at its end.
        /// </summary>
        private void LoadStream(Stream stream)
        {
            if (stream == null)
            {
                RichTextBox.CreateNewDocument();
                return;
            }

            long originalPosition = 0;
            bool canSeek = stream.CanSeek;

            if (canSeek)
            {
                originalPosition = stream.Position;
                stream.Position = 0;
            }

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    LoadBytes(memoryStream.ToArray());
                }
            }
            finally
            {
                if (canSeek)
                    stream.Position = originalPosition;
            }
        }

        /// <summary>
        /// InputFormat wins when set. Otherwise the result is whatever format the editor reports
        /// for its current document, and it stays Undefined if the editor reports none.
        /// </summary>
        private DocumentFormat ResolveLoadedFormat()
        {
            if (InputFormat != DocumentFormat.Undefined)
                return InputFormat;

            if (RichTextBox.DocumentSaveOptions.CurrentFormat != DocumentFormat.Undefined)
                return RichTextBox.DocumentSaveOptions.CurrentFormat;

            return DocumentFormat.Undefined;
        }

        /// <summary>
        /// Example: OutputFormat and InputFormat both Undefined, and the editor reported Rtf after
        /// loading bytes. _loadedFormat is then Rtf, and Commit exports RtfText as a string. With
        /// nothing known at all, the result is plain text.
        /// </summary>
        private DocumentFormat ResolveOutputFormat()
        {
            if (OutputFormat != DocumentFormat.Undefined)
                return OutputFormat;

            if (InputFormat != DocumentFormat.Undefined)
                return InputFormat;

            if (_loadedFormat != DocumentFormat.Undefined)
                return _loadedFormat;

            if (RichTextBox.DocumentSaveOptions.CurrentFormat != DocumentFormat.Undefined)
                return RichTextBox.DocumentSaveOptions.CurrentFormat;

            return DocumentFormat.PlainText;
        }

        private bool CanCommit()
        {
            return !_isDisposed && !IsReadOnly && _isDirty;
        }

        /// <summary>
        /// Does nothing unless there are uncommitted user edits. The format is resolved and the
        /// value exported before _isUpdatingText is raised, so an exception during export leaves
        /// the flags unchanged.
        /// </summary>
        public void Commit()
        {
            if (_isDisposed || _isLoading || _isUpdatingText || !_isDirty || RichTextBox == null)
                return;

            DocumentFormat outputFormat = ResolveOutputFormat();
            object exportedValue = ExportValue(outputFormat);

            _isUpdatingText = true;

            try
            {
                // SetCurrentValue leaves a binding on Text intact. The explicit UpdateSource then
                // sends the value at once, whatever the binding's UpdateSourceTrigger is.
                this.SetCurrentValue(TextProperty, exportedValue);

                BindingExpression bindingExpression = this.GetBindingExpression(TextProperty);
                if (bindingExpression != null)
                    bindingExpression.UpdateSource();

                // The exported format becomes the loaded format, so later fallbacks match what
                // Text now holds.
                _loadedFormat = outputFormat;

                RichTextBox.Modified = false;
                SetDirty(false);
            }
            finally
            {
                _isUpdatingText = false;
            }
        }

        /// <summary>
        /// Text formats come back as strings through their editor properties. Any other format is
        /// exported by SaveDocument, and its result becomes the new Text.
        /// </summary>
        private object ExportValue(DocumentFormat format)
        {
            if (format == DocumentFormat.PlainText)
                return RichTextBox.Text;

            if (format == DocumentFormat.Rtf)
                return RichTextBox.RtfText;

            if (format == DocumentFormat.Html)
                return RichTextBox.HtmlText;

            if (format == DocumentFormat.Mht)
                return RichTextBox.MhtText;

            if (format == DocumentFormat.WordML)
                return RichTextBox.WordMLText;

            return RichTextBox.SaveDocument(format);
        }

        private void SetDirty(bool value)
        {
            // Raises CanExecuteChanged only when the value actually changes.
            if (_isDirty == value)
                return;

            _isDirty = value;
            _commitCommand.RaiseCanExecuteChanged();
        }

        #endregion Load / commit

        #region Dispose

        /// <summary>
        /// Calling it more than once does nothing extra. After it, loads, commits and both
        /// commands' CanExecute see _isDisposed and stop. The inner editor is disposed too, so the
        /// control is not meant to be used again.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;

            Loaded -= PrivaraRichEditControlUserControl_Loaded;
            Unloaded -= PrivaraRichEditControlUserControl_Unloaded;
            LostKeyboardFocus -= PrivaraRichEditControlUserControl_LostKeyboardFocus;

            if (RichTextBox != null)
            {
                RichTextBox.ContentChanged -= RichTextBox_ContentChanged;
                RichTextBox.Dispose();
            }
        }

        #endregion Dispose

        #region SimpleCommand

        /// <summary>
        /// Minimal ICommand that ignores its parameter. CanExecuteChanged is raised only through
        /// RaiseCanExecuteChanged, which is why the control calls it after each relevant state
        /// change.
        /// </summary>
        private sealed class SimpleCommand : ICommand
        {
            private readonly Action _execute;
            private readonly Func<bool> _canExecute;

            public SimpleCommand(Action execute, Func<bool> canExecute)
            {
                if (execute == null)
                    throw new ArgumentNullException(nameof(execute));

                _execute = execute;
                _canExecute = canExecute;
            }

            public bool CanExecute(object parameter)
            {
                // A null predicate means the command can always execute.
                return _canExecute == null || _canExecute();
            }

            public void Execute(object parameter)
            {
                _execute();
            }

            public event EventHandler CanExecuteChanged;

            public void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion SimpleCommand

    }
}
