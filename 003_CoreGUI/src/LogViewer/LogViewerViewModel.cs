/*
 * Loads a log string into a line-indexed collection on a background worker and exposes it, with
 * title, warning and status, to a log viewer window. The view's LoadedCommand and the caller's
 * Initialize may arrive in either order, and loading starts once both have happened.
 * CreateLogLines scans for newlines in parallel chunks and builds an ordered array of line start
 * offsets, splitting very long lines into fixed-size segments, for VirtualLogLineCollection. Close
 * and scroll actions reach the view as incremented counters watched by LogViewerViewBehavior, and
 * ClosedCommand disposes the model.
 */
namespace Core.GUI.LogViewer
{
    using Core.GUI.MVVM.Commands;
    using Core.GUI.MVVM.ViewModels;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Holds log metadata and provides virtualized line access for large log outputs.
    /// </summary>
    internal class LogViewerViewModel : ViewModelBase
    {
        /// <summary>
        /// Each parallel scan task covers 1,048,576 characters, and 16,384 is the longest run of
        /// characters given a single start. The mask makes the loops test for cancellation once
        /// every 65,536 iterations, when the low 16 bits are zero.
        /// </summary>
        private const int ScanChunkCharacters = 1024 * 1024;
        private const int MaxRenderableLineCharacters = 16 * 1024;
        private const int CancellationCheckMask = 0xFFFF;

        /// <summary>
        /// Holds only the current worker, so completions from workers it has replaced can be
        /// recognised by reference and dropped.
        /// </summary>
        private BackgroundWorker _logLoader;
        /// <summary>
        /// Non-null only between Initialize and the start of loading. It is taken and cleared so
        /// that a later Loaded event does not load the same text again.
        /// </summary>
        private string _pendingLog;
        private bool _isLoaded;
        private bool _isDisposed;
        private string _logWindowTitle;
        private string _AttributeLabel;
        private string _connLevelInteroperabilityName;
        private IList _logLines = VirtualLogLineCollection.Empty;
        private string _logStatus;
        private bool _isLoading;
        private int _scrollToEndRequest;
        private int _closeRequest;
        private bool _ShowWarning;
        private string _WarningMessage;
        private bool _ItemIsVisible = true;

        public LogViewerViewModel()
        {
            this.LoadedCommand = new DelegateCommand<object>(this.LoadedAction);
            this.CloseCommand = new DelegateCommand<object>(this.CloseAction);
            this.ClosedCommand = new DelegateCommand<object>(this.ClosedAction);
        }

        public string LogWindowTitle
        {
            get { return _logWindowTitle; }
            private set
            {
                if (_logWindowTitle == value)
                    return;

                _logWindowTitle = value;
                OnPropertyChanged(nameof(LogWindowTitle));
            }
        }

        public string AttributeLabel
        {
            get { return _AttributeLabel; }
            set
            {
                this._AttributeLabel = value;
                OnPropertyChanged(nameof(AttributeLabel));
            }
        }

        public string ConnLevelInteroperabilityName
        {
            get { return _connLevelInteroperabilityName; }
            private set
            {
                if (_connLevelInteroperabilityName == value)
                    return;

                _connLevelInteroperabilityName = value;
                OnPropertyChanged(nameof(ConnLevelInteroperabilityName));
            }
        }

        public IList LogLines
        {
            get { return _logLines; }
            private set
            {
                if (ReferenceEquals(_logLines, value))
                    return;

                _logLines = value;
                OnPropertyChanged(nameof(LogLines));
            }
        }

        public string LogStatus
        {
            get { return _logStatus; }
            private set
            {
                if (_logStatus == value)
                    return;

                _logStatus = value;
                OnPropertyChanged(nameof(LogStatus));
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>Monotonic view-command value read by the attached behavior to scroll the log to its end.</summary>
        public int ScrollToEndRequest
        {
            get { return _scrollToEndRequest; }
            private set
            {
                if (_scrollToEndRequest == value)
                    return;

                _scrollToEndRequest = value;
                OnPropertyChanged(nameof(ScrollToEndRequest));
            }
        }

        /// <summary>Monotonic view-command value; the hosting window owns and closes itself.</summary>
        public int CloseRequest
        {
            get { return _closeRequest; }
            private set
            {
                if (_closeRequest == value)
                    return;

                _closeRequest = value;
                OnPropertyChanged(nameof(CloseRequest));
            }
        }

        public DelegateCommand<object> LoadedCommand { get; private set; }

        public DelegateCommand<object> CloseCommand { get; private set; }

        public DelegateCommand<object> ClosedCommand { get; private set; }

        public bool ShowWarning
        {
            get { return _ShowWarning; }
            private set
            {
                _ShowWarning = value;
                OnPropertyChanged(nameof(ShowWarning));
            }
        }

        public string WarningMessage
        {
            get { return _WarningMessage; }
            set
            {
                _WarningMessage = value;
                OnPropertyChanged(nameof(WarningMessage));
            }
        }

        public bool ItemIsVisible
        {
            get { return this._ItemIsVisible; }
            set
            {
                this._ItemIsVisible = value;
                this.OnPropertyChanged(nameof(ItemIsVisible));
            }
        }

        public void Initialize(string windowTitle, string interoperabilityName, string log, string warningMessage)
        {
            if (_isDisposed)
                return;

            ItemIsVisible = true;
            LogWindowTitle = windowTitle;
            ConnLevelInteroperabilityName = interoperabilityName;
            // A null log becomes empty so that _pendingLog is non-null and the load still runs,
            // yielding the empty collection.
            _pendingLog = log ?? string.Empty;
            ShowWarning = !string.IsNullOrWhiteSpace(warningMessage);
            WarningMessage = warningMessage;

            // If the view has not raised Loaded yet, LoadedAction starts the pending load instead.
            if (_isLoaded)
                StartPendingLogLoading();
        }

        private void LoadedAction(object obj)
        {
            if (_isDisposed)
                return;

            _isLoaded = true;
            StartPendingLogLoading();
        }

        private void CloseAction(object obj)
        {
            if (_isDisposed)
                return;

            CancelLogLoading();
            // Cancellation is only requested here. Incrementing gives the behavior a new positive
            // value, which closes the hosting window.
            CloseRequest++;
        }

        private void ClosedAction(object obj)
        {
            Dispose();
        }

        private void StartPendingLogLoading()
        {
            if (_isDisposed || _pendingLog == null)
                return;

            // A running worker is asked to stop but not awaited. Because _logLoader is replaced
            // below, that worker's eventual completion is ignored.
            CancelLogLoading();
            string sourceLog = _pendingLog;
            _pendingLog = null;

            // Old lines are cleared and the loading status is shown before the worker starts, so
            // old lines never appear under a new load.
            LogLines = VirtualLogLineCollection.Empty;
            LogStatus = LogViewerResources.LogLoading_Status;
            IsLoading = true;

            var logLoader = new BackgroundWorker { WorkerSupportsCancellation = true };
            logLoader.DoWork += LogLoader_DoWork;
            logLoader.RunWorkerCompleted += LogLoader_RunWorkerCompleted;
            _logLoader = logLoader;
            logLoader.RunWorkerAsync(sourceLog);
        }

        /// <summary>
        /// Runs on a worker thread and reads only its argument and the worker. Setting Cancel makes
        /// RunWorkerCompleted see Cancelled and skip the result.
        /// </summary>
        private void LogLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            var logLoader = sender as BackgroundWorker;
            if (logLoader == null)
                return;

            if (logLoader.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            IList logLines = CreateLogLines(e.Argument as string ?? string.Empty, logLoader);
            if (logLoader.CancellationPending || logLines == null)
            {
                e.Cancel = true;
                return;
            }

            e.Result = logLines;
        }

        private void LogLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var logLoader = sender as BackgroundWorker;
            if (logLoader == null)
                return;

            logLoader.DoWork -= LogLoader_DoWork;
            logLoader.RunWorkerCompleted -= LogLoader_RunWorkerCompleted;
            // A superseded worker still detaches its handlers but must not touch the state that
            // belongs to the current worker.
            if (!ReferenceEquals(logLoader, _logLoader))
                return;

            _logLoader = null;

            if (_isDisposed)
                return;

            // IsLoading is cleared even for a cancelled load.
            IsLoading = false;
            if (e.Cancelled)
                return;

            if (e.Error != null)
            {
                LogLines = VirtualLogLineCollection.Empty;
                // An exception thrown while building the lines surfaces here. Its message goes
                // into the status text and no lines are shown.
                LogStatus = string.Format(LogViewerResources.LogLoadError_Status, e.Error.Message);
                return;
            }

            var logLines = e.Result as IList;
            if (logLines == null)
            {
                LogLines = VirtualLogLineCollection.Empty;
                LogStatus = string.Empty;
                return;
            }

            LogLines = logLines;
            LogStatus = string.Empty;
            // Bumping the counter makes the behavior scroll the list to its last line.
            ScrollToEndRequest++;
        }

        /// <summary>
        /// Returns null when any check sees cancellation, and DoWork turns that into a cancelled
        /// result. An empty source gives the shared empty collection.
        /// </summary>
        private static IList CreateLogLines(string sourceLog, BackgroundWorker logLoader)
        {
            if (string.IsNullOrEmpty(sourceLog))
                return VirtualLogLineCollection.Empty;

            // Ceiling division of the length by the chunk size: a length of 1 gives 1 chunk,
            // 1,048,576 gives 1, and 1,048,577 gives 2. The empty case returned above keeps Length
            // - 1 from going negative.
            int chunkCount = (sourceLog.Length - 1) / ScanChunkCharacters + 1;
            var newLineIndexes = new int[chunkCount][];
            // Leaves one core free where possible: 8 processors give 7 workers, and 1 processor
            // gives 1.
            var options = new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1) };

            // Scan the immutable source string without cloning it. Each worker writes a unique slot,
            // so no locking is required. ascending chunk order preserves global newline order.
            ParallelLoopResult scanResult = Parallel.For(
                0,
                chunkCount,
                options,
                (chunkIndex, loopState) =>
                {
                    int start = chunkIndex * ScanChunkCharacters;
                    int end = Math.Min(sourceLog.Length, start + ScanChunkCharacters);
                    var chunkIndexes = new List<int>();

                    for (int i = start; i < end; i++)
                    {
                        if (sourceLog[i] == '\n')
                            chunkIndexes.Add(i);

                        // The test runs at the chunk's first character and then every 65,536
                        // characters. Stop makes the loop result report not completed, which the
                        // check after the loop turns into null.
                        if (((i - start) & CancellationCheckMask) == 0 && logLoader.CancellationPending)
                        {
                            loopState.Stop();
                            return;
                        }
                    }

                    newLineIndexes[chunkIndex] = chunkIndexes.ToArray();
                });

            if (!scanResult.IsCompleted || logLoader.CancellationPending)
                return null;

            // Built in ascending order: 0 first, then after each newline the index just past it,
            // plus extra starts for long lines.
            var lineStarts = new List<int>();
            lineStarts.Add(0);
            int lineStart = 0;
            int iterations = 0;

            for (int chunkIndex = 0; chunkIndex < newLineIndexes.Length; chunkIndex++)
            {
                foreach (int newlineIndex in newLineIndexes[chunkIndex])
                {
                    // A '\r' right before '\n' is dropped from the length used only for segment
                    // splitting; the next line still starts after '\n'. The lineContentEnd >
                    // lineStart test stops an empty line from reading the character before it,
                    // which at offset 0 would be index -1.
                    int lineContentEnd = newlineIndex;
                    if (lineContentEnd > lineStart && sourceLog[lineContentEnd - 1] == '\r')
                        lineContentEnd--;

                    AddSegmentStarts(lineStarts, lineStart, lineContentEnd);
                    lineStart = newlineIndex + 1;
                    // A log that ends in '\n' therefore gets a final start equal to its length.
                    lineStarts.Add(lineStart);

                    if ((iterations++ & CancellationCheckMask) == 0 && logLoader.CancellationPending)
                        return null;
                }
            }

            // Gives segment starts to the text after the last newline, or to the whole log if it
            // has no newline.
            AddSegmentStarts(lineStarts, lineStart, sourceLog.Length);
            if (logLoader.CancellationPending)
                return null;

            return new VirtualLogLineCollection(sourceLog, lineStarts.ToArray());
        }

        /// <summary>
        /// Adds a start every 16,384 characters while more than that remains. For example, content
        /// from 0 to 40,000 adds 16,384 and 32,768, giving three segments, while a line of exactly
        /// 16,384 characters adds none. The 0L makes the sum a long so it cannot overflow near
        /// int.MaxValue.
        /// </summary>
        private static void AddSegmentStarts(List<int> lineStarts, int lineStart, int lineContentEnd)
        {
            int segmentStart = lineStart;
            while (segmentStart + 0L + MaxRenderableLineCharacters < lineContentEnd)
            {
                segmentStart += MaxRenderableLineCharacters;
                lineStarts.Add(segmentStart);
            }
        }

        private void CancelLogLoading()
        {
            BackgroundWorker logLoader = _logLoader;
            if (logLoader != null && logLoader.IsBusy && logLoader.WorkerSupportsCancellation)
                logLoader.CancelAsync();
        }

        /// <summary>
        /// Runs once the window has closed, after which Initialize, Loaded and Close return early.
        /// Replacing LogLines drops this model's reference to the loaded collection, which holds
        /// the whole source string.
        /// </summary>
        private void Dispose()
        {
            if (_isDisposed)
                return;

            _isDisposed = true;
            _pendingLog = null;
            CancelLogLoading();
            LogLines = VirtualLogLineCollection.Empty;
        }
    }

    /// <summary>
    /// Represents one displayed log line whose text is read lazily from its owning collection
    /// and cached on first access.
    /// </summary>
    internal sealed class VirtualLogLine
    {
        private readonly VirtualLogLineCollection _owner;
        private readonly int _index;
        private string _text;

        public VirtualLogLine(VirtualLogLineCollection owner, int index)
        {
            _owner = owner;
            _index = index;
        }

        /// <summary>
        /// Text is read from the owner on first access and kept. A null result would be read again
        /// on the next access.
        /// </summary>
        public string Text
        {
            get
            {
                if (_text == null)
                    _text = _owner.GetText(_index);

                return _text;
            }
        }

        internal VirtualLogLineCollection Owner
        {
            get { return _owner; }
        }

        internal int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// Returns Text so that controls showing items without a template display the line itself.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
