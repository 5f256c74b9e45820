/*
 * Tests that LogViewerViewModel, once its Loaded command runs, indexes the log text into rows on a
 * background task. Lines end at "\r\n" or "\n", and lines longer than 16384 characters are split.
 */
using System.Linq;
using System.Threading;
using Core.GUI.LogViewer;
using Xunit;

namespace Core.GUI.Tests
{
    public class LogViewerTests
    {
        [Fact]
        public void LoadedLog_IsIndexedIntoRowsWithLongLinesSplit()
        {
            // 16 * 1024 * 2 + 5 = 32773 characters, which become rows of 16384, 16384 and 5.
            string longLine = new string('x', 16 * 1024 * 2 + 5);
            var viewModel = new LogViewerViewModel();
            viewModel.Initialize("Log", "Item", "first\r\nsecond\n\n" + longLine, null);
            var loaded = new ManualResetEventSlim();
            // The ScrollToEndRequest change marks the end of loading; the wait below gives up
            // after ten seconds.
            viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(LogViewerViewModel.ScrollToEndRequest)) loaded.Set(); };

            SynchronizationContext context = SynchronizationContext.Current;
            // Cleared while the command runs, so anything it schedules sees no synchronization
            // context; restored in finally so the test thread keeps its own.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // The window's Loaded event runs this command, which starts the background indexing.
                viewModel.LoadedCommand.Execute(null);
                Assert.True(loaded.Wait(10000));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }

            string[] rows = viewModel.LogLines.Cast<object>().Select(line => line.ToString()).ToArray();
            // "\r\n" and "\n" both end a line, and the second "\n" in a row yields an empty row.
            Assert.Equal(new[] { "first", "second", "" }, rows.Take(3));
            Assert.Equal(new[] { 16384, 16384, 5 }, rows.Skip(3).Select(r => r.Length));
            Assert.False(viewModel.IsLoading);
            Assert.Equal(string.Empty, viewModel.LogStatus);
        }
    }
}
