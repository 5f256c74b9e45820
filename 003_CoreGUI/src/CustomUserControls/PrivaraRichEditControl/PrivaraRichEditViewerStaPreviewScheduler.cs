/*
 * Runs plain-text extraction on one lazily created background STA thread that hosts a WPF
 * dispatcher, and returns the result as a Task. The first call starts the thread and blocks until
 * the dispatcher is published. Later calls only queue work at Background priority, and the source
 * is read on that thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using DevExpress.XtraRichEdit;

namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    internal static class PrivaraRichEditViewerStaPreviewScheduler
    {
        private static readonly object SyncRoot = new object();
        private static Dispatcher _dispatcher;
        private static ManualResetEventSlim _dispatcherReady;

        public static Task<string> ExtractPlainTextAsync(object source, DocumentFormat inputFormat)
        {
            EnsureDispatcher();

            // RunContinuationsAsynchronously keeps awaiting code from resuming on the preview
            // thread when the result is set; loading errors surface through the task.
            var completion = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            _dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
            {
                try
                {
                    var plainText = PrivaraRichEditViewerDocumentLoader.ExtractPlainText(source, inputFormat);
                    completion.TrySetResult(plainText);
                }
                catch (Exception ex)
                {
                    completion.TrySetException(ex);
                }
            }));

            return completion.Task;
        }

        private static void EnsureDispatcher()
        {
            if (_dispatcher != null)
                return;

            // The lock lets only one thread start. Wait returns only after PreviewThreadMain has
            // stored the dispatcher, so the caller's BeginInvoke never sees null.
            lock (SyncRoot)
            {
                if (_dispatcher != null)
                    return;

                _dispatcherReady = new ManualResetEventSlim(false);
                var thread = new Thread(PreviewThreadMain)
                {
                    Name = "PRIVARA RichEdit Preview STA",
                    IsBackground = true
                };

                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                _dispatcherReady.Wait();
            }
        }

        private static void PreviewThreadMain()
        {
            // Dispatcher.Run blocks for the thread's lifetime while it processes queued
            // extractions.
            _dispatcher = Dispatcher.CurrentDispatcher;
            _dispatcherReady.Set();
            Dispatcher.Run();
        }
    }
}
