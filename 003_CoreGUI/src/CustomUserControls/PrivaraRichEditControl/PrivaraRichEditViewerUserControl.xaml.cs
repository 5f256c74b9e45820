/*
 * Shows stored document content in a cell, either as trimmed plain text or through a read-only
 * rich edit control, with a hover popup and a modal expanded window. Changes to Text, InputFormat,
 * PreviewText or MaxPreviewCharacters run RefreshPreview, which fills DisplayText either directly
 * or through an asynchronous extraction. That extraction's result is accepted only if a shared
 * version counter has not moved on in the meantime. The cell's rich viewer and the tooltip's
 * viewers are created lazily, and rich viewers are disposed on a later dispatcher pass. Hover
 * timers, popup mouse events and a wheel handler hooked onto the owner window decide when the
 * popup opens, stays open, scrolls and closes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl {
    /// <summary>
    /// Read-only viewer for document content in a plain text cell or tooltip.
    ///
    /// Collapsed mode displays trimmed plain text through WPF's lightweight
    /// text rendering. Tooltip mode displays full plain text through a nested
    /// scrollable WPF text surface. Rich mode and the expanded window use
    /// DevExpress rich text support.
    ///
    /// Plain text for the preview is extracted asynchronously from a detached
    /// copy of the document content.
    /// </summary>
    public partial class PrivaraRichEditViewerUserControl : UserControl, IDisposable {
        #region Fields

        /// <summary>
        /// Bumped by every RefreshPreview, by Unloaded and by Dispose; an asynchronous preview
        /// keeps its result only if the value it captured still matches, so the last request wins.
        /// </summary>
        private int _previewGenerationVersion;
        /// <summary>
        /// Set while the control is out of the visual tree, so that late preview results are
        /// dropped instead of being written into the detached control.
        /// </summary>
        private bool _isUnloaded;
        private bool _isDisposed;
        /// <summary>
        /// Created only while DisplayMode is RichText and the control is loaded; it is released
        /// again when the mode switches back.
        /// </summary>
        private RichEditControl _richCellViewer;
        private RichEditControl _richToolTipViewer;
        /// <summary>
        /// Holds a ScrollViewer wrapping a TextBlock bound to DisplayText; it is built once and
        /// reused for every plain tooltip.
        /// </summary>
        private FrameworkElement _plainToolTipViewer;
        private ContentControl _toolTipContentHost;
        /// <summary>
        /// The open timer delays the popup by 250 ms after the mouse enters. The close timer gives
        /// a 300 ms grace period, so the pointer can move from the cell into the popup without
        /// closing it.
        /// </summary>
        private DispatcherTimer _toolTipOpenTimer;
        private DispatcherTimer _toolTipCloseTimer;
        /// <summary>
        /// The window that currently carries the wheel handler, or null; it is kept so that the
        /// handler is detached from the same window it was added to.
        /// </summary>
        private Window _wheelEventWindow;
        private MouseWheelEventHandler _wheelEventHandler;

        #endregion

        #region Dependency properties

        /// <summary>
        /// Accepts any object. HasSourceContent treats string, byte array and Stream specially and
        /// counts any other non-null object as content.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text),
                typeof(object),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty InputFormatProperty =
            DependencyProperty.Register(
                nameof(InputFormat),
                typeof(DocumentFormat),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(DocumentFormat.Undefined, OnSourceChanged));

        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.Register(
                nameof(DisplayMode),
                typeof(PrivaraRichEditViewerDisplayMode),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(PrivaraRichEditViewerDisplayMode.PlainText, OnDisplayModeChanged));

        /// <summary>
        /// When non-null, this text replaces extraction entirely, and it is still trimmed to
        /// MaxPreviewCharacters; an empty string gives an empty DisplayText even if Text has
        /// content.
        /// </summary>
        public static readonly DependencyProperty PreviewTextProperty =
            DependencyProperty.Register(
                nameof(PreviewText),
                typeof(string),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty ShowExpandButtonProperty =
            DependencyProperty.Register(
                nameof(ShowExpandButton),
                typeof(bool),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty ShowToolTipProperty =
            DependencyProperty.Register(
                nameof(ShowToolTip),
                typeof(bool),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty ToolTipDisplayModeProperty =
            DependencyProperty.Register(
                nameof(ToolTipDisplayMode),
                typeof(PrivaraRichEditViewerToolTipMode),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(
                    PrivaraRichEditViewerToolTipMode.PlainText,
                    OnToolTipDisplayModeChanged));

        public static readonly DependencyProperty ExpandedWindowTitleProperty =
            DependencyProperty.Register(
                nameof(ExpandedWindowTitle),
                typeof(string),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata("Document viewer"));

        public static readonly DependencyProperty ToolTipMaxWidthProperty =
            DependencyProperty.Register(
                nameof(ToolTipMaxWidth),
                typeof(double),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(700.0));

        public static readonly DependencyProperty ToolTipMaxHeightProperty =
            DependencyProperty.Register(
                nameof(ToolTipMaxHeight),
                typeof(double),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(450.0));

        /// <summary>
        /// Zero or a negative value turns trimming off in TrimPreview.
        /// </summary>
        public static readonly DependencyProperty MaxPreviewCharactersProperty =
            DependencyProperty.Register(
                nameof(MaxPreviewCharacters),
                typeof(int),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(20000, OnSourceChanged));

        /// <summary>
        /// Written only through SetDisplayText, which turns null into an empty string, so bindings
        /// never see null.
        /// </summary>
        private static readonly DependencyPropertyKey DisplayTextPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(DisplayText),
                typeof(string),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty DisplayTextProperty =
            DisplayTextPropertyKey.DependencyProperty;

        /// <summary>
        /// Recomputed on every RefreshPreview from Text alone; it gates both the tooltip and the
        /// expanded viewer.
        /// </summary>
        private static readonly DependencyPropertyKey HasDocumentContentPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(HasDocumentContent),
                typeof(bool),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty HasDocumentContentProperty =
            HasDocumentContentPropertyKey.DependencyProperty;

        /// <summary>
        /// Holds the exception message of the last failed preview; each RefreshPreview clears it
        /// before starting.
        /// </summary>
        private static readonly DependencyPropertyKey PreviewErrorPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(PreviewError),
                typeof(string),
                typeof(PrivaraRichEditViewerUserControl),
                new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PreviewErrorProperty =
            PreviewErrorPropertyKey.DependencyProperty;

        #endregion

        #region Constructor

        /// <summary>
        /// The tooltip host is looked up before the design-mode check. Timers and lifetime handlers
        /// exist only at run time, and the tooltip methods test the timers for null for that
        /// reason.
        /// </summary>
        public PrivaraRichEditViewerUserControl() {
            InitializeComponent();
            InitializeToolTipHost();

            if (DesignerProperties.GetIsInDesignMode(this)) {
                return;
            }

            InitializeToolTipTimers();
            _wheelEventHandler = OwnerWindow_PreviewMouseWheel;

            Loaded += PrivaraRichEditViewerUserControl_Loaded;
            Unloaded += PrivaraRichEditViewerUserControl_Unloaded;
        }

        private void InitializeToolTipTimers() {
            _toolTipOpenTimer = new DispatcherTimer {
                Interval = TimeSpan.FromMilliseconds(250),
            };
            _toolTipOpenTimer.Tick += ToolTipOpenTimer_Tick;

            _toolTipCloseTimer = new DispatcherTimer {
                Interval = TimeSpan.FromMilliseconds(300),
            };
            _toolTipCloseTimer.Tick += ToolTipCloseTimer_Tick;
        }

        /// <summary>
        /// Uses the content host declared in the XAML popup as the tooltip host.
        /// </summary>
        private void InitializeToolTipHost() {
            // Runs once successfully. Later calls from OpenToolTip retry only while the host is
            // still null or the popup parts are not available.
            if (_toolTipContentHost != null || PreviewPopup == null || PopupContentHost == null) {
                return;
            }

            _toolTipContentHost = PopupContentHost;
        }

        #endregion

        #region CLR properties

        public object Text {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public DocumentFormat InputFormat {
            get => (DocumentFormat)GetValue(InputFormatProperty);
            set => SetValue(InputFormatProperty, value);
        }

        public PrivaraRichEditViewerDisplayMode DisplayMode {
            get => (PrivaraRichEditViewerDisplayMode)GetValue(DisplayModeProperty);
            set => SetValue(DisplayModeProperty, value);
        }

        /// <summary>
        /// Skips work at design time; UpdateDisplayMode itself does nothing until the control is
        /// loaded, and Loaded applies the mode later.
        /// </summary>
        private static void OnDisplayModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var viewer = d as PrivaraRichEditViewerUserControl;
            if (viewer == null || DesignerProperties.GetIsInDesignMode(viewer)) {
                return;
            }

            viewer.UpdateDisplayMode();
        }

        public string PreviewText {
            get => (string)GetValue(PreviewTextProperty);
            set => SetValue(PreviewTextProperty, value);
        }

        public bool ShowExpandButton {
            get => (bool)GetValue(ShowExpandButtonProperty);
            set => SetValue(ShowExpandButtonProperty, value);
        }

        public bool ShowToolTip {
            get => (bool)GetValue(ShowToolTipProperty);
            set => SetValue(ShowToolTipProperty, value);
        }

        public PrivaraRichEditViewerToolTipMode ToolTipDisplayMode {
            get => (PrivaraRichEditViewerToolTipMode)GetValue(ToolTipDisplayModeProperty);
            set => SetValue(ToolTipDisplayModeProperty, value);
        }

        private static void OnToolTipDisplayModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var viewer = d as PrivaraRichEditViewerUserControl;
            if (viewer == null || DesignerProperties.GetIsInDesignMode(viewer)) {
                return;
            }

            // Clearing the host means the next OpenToolTip installs a viewer of the new mode. An
            // already open popup is not closed here.
            if (viewer._toolTipContentHost != null) {
                viewer._toolTipContentHost.Content = null;
            }
        }

        public string ExpandedWindowTitle {
            get => (string)GetValue(ExpandedWindowTitleProperty);
            set => SetValue(ExpandedWindowTitleProperty, value);
        }

        public double ToolTipMaxWidth {
            get => (double)GetValue(ToolTipMaxWidthProperty);
            set => SetValue(ToolTipMaxWidthProperty, value);
        }

        public double ToolTipMaxHeight {
            get => (double)GetValue(ToolTipMaxHeightProperty);
            set => SetValue(ToolTipMaxHeightProperty, value);
        }

        public int MaxPreviewCharacters {
            get => (int)GetValue(MaxPreviewCharactersProperty);
            set => SetValue(MaxPreviewCharactersProperty, value);
        }

        public string DisplayText {
            get => (string)GetValue(DisplayTextProperty);
        }

        public bool HasDocumentContent {
            get => (bool)GetValue(HasDocumentContentProperty);
        }

        public string PreviewError {
            get => (string)GetValue(PreviewErrorProperty);
        }

        /// <summary>
        /// Shared by Text, InputFormat, PreviewText and MaxPreviewCharacters. Both rich refreshes
        /// return early unless a rich viewer is in use, so in plain mode only the preview is
        /// rebuilt.
        /// </summary>
        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var viewer = d as PrivaraRichEditViewerUserControl;
            if (viewer == null || DesignerProperties.GetIsInDesignMode(viewer)) {
                return;
            }

            viewer.RefreshPreview();
            viewer.RefreshRichDisplay();
            viewer.RefreshRichToolTipDisplay();
        }

        #endregion

        #region Control lifetime

        /// <summary>
        /// Repeats the mode, preview and rich refreshes because property changes made before
        /// loading skipped the rich work and any earlier preview was invalidated by Unloaded.
        /// </summary>
        private void PrivaraRichEditViewerUserControl_Loaded(object sender, RoutedEventArgs e) {
            _isUnloaded = false;
            UpdateDisplayMode();
            RefreshPreview();
            RefreshRichDisplay();
        }

        /// <summary>
        /// Tears down the tooltip side, including the rich tooltip viewer. The cell's rich viewer
        /// stays, and Loaded reuses it.
        /// </summary>
        private void PrivaraRichEditViewerUserControl_Unloaded(object sender, RoutedEventArgs e) {
            _isUnloaded = true;
            // Invalidates any extraction still in flight, so its completion cannot touch the
            // unloaded control.
            Interlocked.Increment(ref _previewGenerationVersion);
            StopToolTipOpenTimer();
            StopToolTipCloseTimer();
            CloseToolTip();

            if (_toolTipContentHost != null) {
                _toolTipContentHost.Content = null;
            }

            DestroyRichToolTipViewer();
        }

        #endregion

        #region Display mode

        /// <summary>
        /// Swaps visibility between the plain presenter and the rich host, and creates or releases
        /// the rich cell viewer to match.
        /// </summary>
        private void UpdateDisplayMode() {
            if (!IsLoaded) {
                return;
            }

            bool isRichText = DisplayMode == PrivaraRichEditViewerDisplayMode.RichText;

            PlainTextPresenter.Visibility = isRichText
                ? Visibility.Collapsed
                : Visibility.Visible;

            RichContentHost.Visibility = isRichText
                ? Visibility.Visible
                : Visibility.Collapsed;

            if (isRichText) {
                EnsureRichCellViewer();
            } else {
                DestroyRichCellViewer();
            }
        }

        /// <summary>
        /// The field is assigned before RefreshRichDisplay runs; that refresh calls back into this
        /// method, which then returns at once instead of recursing.
        /// </summary>
        private void EnsureRichCellViewer() {
            if (_richCellViewer != null) {
                return;
            }

            // Hit testing is off so that mouse input falls through to the layout root, which
            // drives the hover tooltip.
            _richCellViewer = new RichEditControl {
                ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple,
                CommandBarStyle = CommandBarStyle.Empty,
                ReadOnly = true,
                Focusable = false,
                IsTabStop = false,
                IsHitTestVisible = false,
                HorizontalScrollBarVisibility = Visibility.Collapsed,
                VerticalScrollBarVisibility = Visibility.Collapsed,
            };
            RichContentHost.Content = _richCellViewer;
            RefreshRichDisplay();
        }

        /// <summary>
        /// The viewer is unhooked from the host and the field is cleared at once. Disposal waits
        /// for ContextIdle, after pending layout and input work, and an ObjectDisposedException
        /// from a viewer that is already gone is ignored.
        /// </summary>
        private void DestroyRichCellViewer() {
            if (_richCellViewer == null) {
                return;
            }

            RichEditControl viewerToDispose = _richCellViewer;
            RichContentHost.Content = null;
            _richCellViewer = null;

            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() => {
                try {
                    viewerToDispose.Dispose();
                } catch (ObjectDisposedException) {
                }
            }));
        }

        /// <summary>
        /// Only acts when loaded and in RichText mode. Any load failure replaces the content with a
        /// fresh document showing a fixed placeholder, so the cell never keeps stale content.
        /// </summary>
        private void RefreshRichDisplay() {
            if (!IsLoaded || DisplayMode != PrivaraRichEditViewerDisplayMode.RichText) {
                return;
            }

            EnsureRichCellViewer();

            try {
                object source = PrivaraRichEditViewerDocumentLoader.PrepareDetachedSource(Text);
                PrivaraRichEditViewerDocumentLoader.Load(_richCellViewer, source, InputFormat);
            } catch (Exception) {
                _richCellViewer.CreateNewDocument();
                _richCellViewer.Text = "[Unable to display document]";
            }
        }

        #endregion

        #region Preview generation

        /// <summary>
        /// Fills DisplayText in order of priority: explicit PreviewText, then empty for no content,
        /// then the raw string for plain-text input, and otherwise background extraction. Only the
        /// last case is asynchronous and version-checked.
        /// </summary>
        public void RefreshPreview() {
            int version = Interlocked.Increment(ref _previewGenerationVersion);

            object source = Text;
            string explicitPreview = PreviewText;

            // HasDocumentContent is set from Text even when PreviewText wins, so the tooltip and
            // the expanded viewer still depend on the real content.
            SetValue(HasDocumentContentPropertyKey, HasSourceContent(source));
            SetValue(PreviewErrorPropertyKey, null);

            if (explicitPreview != null) {
                SetDisplayText(TrimPreview(explicitPreview));
                return;
            }

            if (!HasSourceContent(source)) {
                SetDisplayText(string.Empty);
                return;
            }

            // A string with any other InputFormat, for example RTF or HTML markup, still goes
            // through extraction, so markup is not shown raw.
            if (source is string && InputFormat == DocumentFormat.PlainText) {
                SetDisplayText(TrimPreview((string)source));
                return;
            }

            object detachedSource;

            try {
                detachedSource = PrivaraRichEditViewerDocumentLoader.PrepareDetachedSource(source);
            } catch (Exception ex) {
                SetPreviewFailure(source, ex);
                return;
            }

            // Fire and forget: GeneratePreviewAsync catches its own exceptions and reports them
            // through SetPreviewFailure, so the discarded task does not carry unobserved failures
            // from extraction.
            _ = GeneratePreviewAsync(detachedSource, InputFormat, version);
        }

        /// <summary>
        /// The await carries no ConfigureAwait, so when started on the dispatcher thread it resumes
        /// there, which the SetValue calls need. Both the success and the failure paths drop their
        /// result if the control was unloaded or a newer refresh started.
        /// </summary>
        private async System.Threading.Tasks.Task GeneratePreviewAsync(
            object source,
            DocumentFormat inputFormat,
            int version) {
            try {
                string plainText = await PrivaraRichEditViewerStaPreviewScheduler.ExtractPlainTextAsync(
                    source,
                    inputFormat);

                if (_isUnloaded || version != _previewGenerationVersion) {
                    return;
                }

                SetDisplayText(TrimPreview(plainText));
                SetValue(PreviewErrorPropertyKey, null);
            } catch (Exception ex) {
                if (_isUnloaded || version != _previewGenerationVersion) {
                    return;
                }

                SetPreviewFailure(source, ex);
            }
        }

        /// <summary>
        /// Null or empty gives an empty string. With MaxPreviewCharacters 5, "abcdefgh" becomes
        /// "abcde…"; a text of 5 or fewer characters is returned unchanged.
        /// </summary>
        private string TrimPreview(string value) {
            if (string.IsNullOrEmpty(value)) {
                return string.Empty;
            }

            int max = MaxPreviewCharacters;

            if (max <= 0 || value.Length <= max) {
                return value;
            }

            return value.Substring(0, max) + "…";
        }

        private void SetDisplayText(string value) {
            SetValue(DisplayTextPropertyKey, value ?? string.Empty);
        }

        /// <summary>
        /// In the asynchronous path the source is the value returned by PrepareDetachedSource. Only
        /// when that value is a string is the raw text shown; any other value gets the "[Document]"
        /// placeholder.
        /// </summary>
        private void SetPreviewFailure(object source, Exception ex) {
            SetValue(PreviewErrorPropertyKey, ex.Message);

            string rawText = source as string;
            if (rawText != null) {
                SetDisplayText(TrimPreview(rawText));
                return;
            }

            SetDisplayText("[Document]");
        }

        /// <summary>
        /// Null, an empty string, an empty byte array and a seekable empty stream count as no
        /// content. A non-seekable stream counts as content because its length cannot be read, and
        /// so does any other object type.
        /// </summary>
        private static bool HasSourceContent(object value) {
            if (value == null) {
                return false;
            }

            string text = value as string;
            if (text != null) {
                return text.Length > 0;
            }

            byte[] bytes = value as byte[];
            if (bytes != null) {
                return bytes.Length > 0;
            }

            Stream stream = value as Stream;
            return stream == null || !stream.CanSeek || stream.Length > 0;
        }

        #endregion

        #region ToolTip event handlers

        /// <summary>
        /// Entering the cell cancels a pending close, for example when returning from the popup,
        /// and restarts the open delay.
        /// </summary>
        private void Root_MouseEnter(object sender, MouseEventArgs e) {
            StopToolTipCloseTimer();
            ScheduleToolTipOpen();
        }

        /// <summary>
        /// Leaving the cell cancels a pending open and starts the grace period rather than closing
        /// at once.
        /// </summary>
        private void Root_MouseLeave(object sender, MouseEventArgs e) {
            StopToolTipOpenTimer();
            ScheduleToolTipClose();
        }

        /// <summary>
        /// Reaching the popup within the grace period keeps it open.
        /// </summary>
        private void PreviewPopup_MouseEnter(object sender, MouseEventArgs e) {
            StopToolTipCloseTimer();
        }

        private void PreviewPopup_MouseLeave(object sender, MouseEventArgs e) {
            ScheduleToolTipClose();
        }

        private void ToolTipOpenTimer_Tick(object sender, EventArgs e) {
            StopToolTipOpenTimer();
            OpenToolTip();
        }

        /// <summary>
        /// On expiry, the popup stays if the pointer is over the cell or the popup content, which
        /// covers moves that raised no enter event.
        /// </summary>
        private void ToolTipCloseTimer_Tick(object sender, EventArgs e) {
            if ((LayoutRoot != null && LayoutRoot.IsMouseOver) ||
                (PopupContentHost != null && PopupContentHost.IsMouseOver)) {
                StopToolTipCloseTimer();
                return;
            }

            CloseToolTip();
        }

        #endregion

        #region ToolTip open/close behavior

        /// <summary>
        /// Does nothing if the popup is already open, tooltips are off or there is no content. Stop
        /// followed by Start restarts the full 250 ms delay on every entry.
        /// </summary>
        private void ScheduleToolTipOpen() {
            if (_toolTipOpenTimer == null ||
                PreviewPopup == null ||
                PreviewPopup.IsOpen ||
                !ShowToolTip ||
                !HasDocumentContent) {
                return;
            }

            _toolTipOpenTimer.Stop();
            _toolTipOpenTimer.Start();
        }

        private void StopToolTipOpenTimer() {
            if (_toolTipOpenTimer != null) {
                _toolTipOpenTimer.Stop();
            }
        }

        /// <summary>
        /// Only an open popup needs a close timer; restarting it gives each leave a fresh 300 ms.
        /// </summary>
        private void ScheduleToolTipClose() {
            if (_toolTipCloseTimer == null ||
                PreviewPopup == null ||
                !PreviewPopup.IsOpen) {
                return;
            }

            _toolTipCloseTimer.Stop();
            _toolTipCloseTimer.Start();
        }

        private void StopToolTipCloseTimer() {
            if (_toolTipCloseTimer != null) {
                _toolTipCloseTimer.Stop();
            }
        }

        /// <summary>
        /// Content is assigned before IsOpen is set, so the popup measures the right viewer. In
        /// plain mode the TextBlock binding shows whatever DisplayText holds at that moment.
        /// </summary>
        private void OpenToolTip() {
            InitializeToolTipHost();
            StopToolTipCloseTimer();

            if (!ShowToolTip || !HasDocumentContent || _toolTipContentHost == null || PreviewPopup == null) {
                return;
            }

            if (ToolTipDisplayMode == PrivaraRichEditViewerToolTipMode.RichText) {
                EnsureRichToolTipViewer();
                _toolTipContentHost.Content = _richToolTipViewer;
                // Loads Text into the tooltip viewer each time the popup opens, so it shows
                // current content even if the viewer was reused.
                RefreshRichToolTipDisplay();
            } else {
                EnsurePlainToolTipViewer();
                _toolTipContentHost.Content = _plainToolTipViewer;
            }

            PreviewPopup.IsOpen = true;
            // While the popup is open, wheel input anywhere in the owner window scrolls the popup,
            // because ScrollPreviewPopup marks it handled.
            AttachOwnerWindowWheelHandler();

            // Runs after the popup has been shown, asking the rich viewer to re-measure and
            // re-arrange inside it.
            Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() => {
                if (_richToolTipViewer != null) {
                    _richToolTipViewer.InvalidateMeasure();
                    _richToolTipViewer.InvalidateArrange();
                }
            }));
        }

        /// <summary>
        /// Stops both timers and unhooks the wheel handler even when the popup is already closed,
        /// so no state is left behind.
        /// </summary>
        private void CloseToolTip() {
            StopToolTipOpenTimer();
            StopToolTipCloseTimer();
            DetachOwnerWindowWheelHandler();

            if (PreviewPopup == null || !PreviewPopup.IsOpen) {
                return;
            }

            PreviewPopup.IsOpen = false;

            if (_toolTipContentHost != null) {
                _toolTipContentHost.Content = null;
            }
        }

        private void AttachOwnerWindowWheelHandler() {
            Window ownerWindow = Window.GetWindow(this);

            if (ownerWindow == null || _wheelEventHandler == null) {
                return;
            }

            // Repeated opens on the same window add no duplicate handler; switching windows first
            // detaches from the old one, so at most one window carries the handler.
            if (ReferenceEquals(_wheelEventWindow, ownerWindow)) {
                return;
            }

            DetachOwnerWindowWheelHandler();

            _wheelEventWindow = ownerWindow;
            // The third argument asks for events already marked handled, so the wheel still
            // reaches the popup when controls underneath consume it.
            _wheelEventWindow.AddHandler(
                Mouse.PreviewMouseWheelEvent,
                _wheelEventHandler,
                true);
        }

        private void DetachOwnerWindowWheelHandler() {
            if (_wheelEventWindow == null || _wheelEventHandler == null) {
                return;
            }

            _wheelEventWindow.RemoveHandler(
                Mouse.PreviewMouseWheelEvent,
                _wheelEventHandler);

            _wheelEventWindow = null;
        }

        private void OwnerWindow_PreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            ScrollPreviewPopup(e);
        }

        private void PreviewPopup_PreviewMouseWheel(object sender, MouseWheelEventArgs e) {
            ScrollPreviewPopup(e);
        }

        /// <summary>
        /// Does nothing while the popup is closed. The plain scroll viewer is used only when no
        /// rich tooltip viewer exists; otherwise the rich viewer's vertical scroll bar is moved.
        /// </summary>
        private void ScrollPreviewPopup(MouseWheelEventArgs e) {
            if (PreviewPopup == null || !PreviewPopup.IsOpen) {
                return;
            }

            e.Handled = true;

            if (_richToolTipViewer == null) {
                ScrollViewer plainScrollViewer = _plainToolTipViewer as ScrollViewer;
                if (plainScrollViewer != null) {
                    // The offset moves by a third of the wheel delta: one notch of 120 scrolls 40
                    // units up, and a delta of -120 scrolls 40 units down.
                    plainScrollViewer.ScrollToVerticalOffset(
                        plainScrollViewer.VerticalOffset - (e.Delta / 3.0));
                }

                return;
            }

            ScrollBar scrollBar = _richToolTipViewer.VerticalScrollBar;

            if (scrollBar == null || e.Delta == 0) {
                return;
            }

            // One notch is 120 delta. With SmallChange 20 the step is max(48, 60) = 60, so a delta
            // of 120 moves the bar 60 up; the result is clamped to the bar's minimum and maximum.
            double wheelClicks = e.Delta / 120.0;
            double scrollStep = Math.Max(48.0, scrollBar.SmallChange * 3.0);
            double newValue = scrollBar.Value - (wheelClicks * scrollStep);

            newValue = Math.Max(
                scrollBar.Minimum,
                Math.Min(scrollBar.Maximum, newValue));

            scrollBar.Value = newValue;
        }

        #endregion

        #region Plain text ToolTip

        /// <summary>
        /// MaxWidth and MaxHeight are read once, here, so later changes to ToolTipMaxWidth or
        /// ToolTipMaxHeight do not resize an existing plain viewer.
        /// </summary>
        private void EnsurePlainToolTipViewer() {
            if (_plainToolTipViewer != null) {
                return;
            }

            var textBlock = new TextBlock {
                TextWrapping = TextWrapping.Wrap,
            };
            BindingOperations.SetBinding(
                textBlock,
                TextBlock.TextProperty,
                new Binding(nameof(DisplayText)) {
                    Source = this,
                    Mode = BindingMode.OneWay,
                });

            var scrollViewer = new ScrollViewer {
                MaxWidth = ToolTipMaxWidth,
                MaxHeight = ToolTipMaxHeight,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Content = textBlock,
            };

            _plainToolTipViewer = scrollViewer;
        }

        #endregion

        #region Rich text ToolTip

        /// <summary>
        /// Width is clamped to 300..650 and height to 100..300 from the tooltip limits. The
        /// defaults of 700 and 450 give 650 by 300, and a ToolTipMaxWidth of 200 still gives 300.
        /// The values are fixed at creation.
        /// </summary>
        private void EnsureRichToolTipViewer() {
            if (_richToolTipViewer != null) {
                return;
            }

            _richToolTipViewer = new RichEditControl {
                ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple,

                // Disable ribbon chrome in the preview control.
                CommandBarStyle = CommandBarStyle.Empty,

                ReadOnly = true,
                Focusable = false,
                IsTabStop = false,

                // IMPORTANT:
                // Keep this control interactive so its nested RichEditViewControl
                // receives mouse wheel events.
                IsHitTestVisible = true,

                // Give the nested viewer bounded, finite dimensions.
                // This is critical in a WPF Popup.
                Width = Math.Max(
                    300,
                    Math.Min(ToolTipMaxWidth, 650)),

                Height = Math.Max(
                    100,
                    Math.Min(ToolTipMaxHeight, 300)),

                HorizontalScrollBarVisibility =
                    Visibility.Collapsed,

                VerticalScrollBarVisibility =
                    Visibility.Visible,
            };

        }
        /// <summary>
        /// Called on open and on every source change; it does nothing until a tooltip viewer
        /// exists.
        /// </summary>
        private void RefreshRichToolTipDisplay() {
            if (_richToolTipViewer == null) {
                return;
            }

            try {
                object source =
                    PrivaraRichEditViewerDocumentLoader.
                        PrepareDetachedSource(Text);

                PrivaraRichEditViewerDocumentLoader.Load(
                    _richToolTipViewer,
                    source,
                    InputFormat);

                // Try plain-text fallback immediately after loading so we can
                // inspect the actual document state.
                string plainText = Text as string;

                // If loading left the viewer empty while Text is a non-empty string, the raw
                // string is shown instead of a blank popup.
                if (!string.IsNullOrEmpty(plainText) &&
                    string.IsNullOrEmpty(_richToolTipViewer.Text)) {

                    _richToolTipViewer.Text = plainText;
                }
            }
            catch (Exception ex) {
                // The failure is logged, and the viewer is reset to a new document holding the raw
                // string, or a placeholder when Text is not a non-empty string.
                Core.Logging.LogManager.WriteExceptionToLog(ex);
                string plainText = Text as string;
                _richToolTipViewer.CreateNewDocument();

                if (!string.IsNullOrEmpty(plainText)) {
                    _richToolTipViewer.Text = plainText;
                }
                else {
                    _richToolTipViewer.Text =
                        "[Unable to display document]";
                }
            }
        }

        /// <summary>
        /// The field is cleared before the deferred disposal, so a second call returns early and
        /// the same viewer is never queued twice. The host is cleared only if it still shows this
        /// viewer.
        /// </summary>
        private void DestroyRichToolTipViewer() {
            if (_richToolTipViewer == null) {
                return;
            }

            RichEditControl viewerToDispose = _richToolTipViewer;
            _richToolTipViewer = null;

            if (_toolTipContentHost != null &&
                ReferenceEquals(_toolTipContentHost.Content, viewerToDispose)) {
                _toolTipContentHost.Content = null;
            }

            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() => {
                try {
                    viewerToDispose.Dispose();
                } catch (ObjectDisposedException) {
                }
            }));
        }

        #endregion

        #region Expanded viewer

        private void ExpandButton_Click(object sender, RoutedEventArgs e) {
            OpenExpandedViewer();
        }

        /// <summary>
        /// Opens a modal window and blocks until it closes; it does nothing without content. If
        /// PrepareDetachedSource throws, the failure is logged and no window appears.
        /// </summary>
        public void OpenExpandedViewer() {
            if (!HasDocumentContent) {
                return;
            }

            object detachedSource;

            try {
                detachedSource = PrivaraRichEditViewerDocumentLoader.PrepareDetachedSource(Text);
            }
            catch (Exception ex) {
                Core.Logging.LogManager.WriteExceptionToLog(ex);
                return;
            }

            var window = new PrivaraRichEditViewerWindow();
            Window owner = Window.GetWindow(this);

            if (owner != null) {
                window.Owner = owner;
            }

            if (!string.IsNullOrWhiteSpace(ExpandedWindowTitle)) {
                window.Title = ExpandedWindowTitle;
            }

            window.InitializeViewer(detachedSource, InputFormat);
            // A null or whitespace ExpandedWindowTitle leaves the window's own title in place.
            window.ShowDialog();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Repeated calls do nothing. Unhooking Loaded and Unloaded stops the control from
        /// rebuilding itself, and clearing _wheelEventHandler makes later attach attempts return
        /// early.
        /// </summary>
        public void Dispose() {
            if (_isDisposed) {
                return;
            }

            _isDisposed = true;

            Loaded -= PrivaraRichEditViewerUserControl_Loaded;
            Unloaded -= PrivaraRichEditViewerUserControl_Unloaded;

            CloseToolTip();

            if (_toolTipOpenTimer != null) {
                _toolTipOpenTimer.Stop();
                _toolTipOpenTimer.Tick -= ToolTipOpenTimer_Tick;
                _toolTipOpenTimer = null;
            }

            if (_toolTipCloseTimer != null) {
                _toolTipCloseTimer.Stop();
                _toolTipCloseTimer.Tick -= ToolTipCloseTimer_Tick;
                _toolTipCloseTimer = null;
            }

            // Invalidates any extraction still running, so its completion is ignored.
            Interlocked.Increment(ref _previewGenerationVersion);

            if (_toolTipContentHost != null) {
                _toolTipContentHost.Content = null;
            }

            // Both rich viewers are disposed on a later dispatcher pass, not within this call.
            DestroyRichToolTipViewer();
            DestroyRichCellViewer();

            _toolTipContentHost = null;
            _plainToolTipViewer = null;
            _wheelEventHandler = null;
        }

        #endregion
    }
}
