/*
 * Checks that the shared CoreLog singleton writes entries and exception details into a log file
 * that ReadFullLog reads back, and that BuildExceptionMessage formats nested exceptions and raises
 * Logged_FullEntry. It also checks that two log providers, built through their parameterless
 * constructors, write into that same log, and that a ServicesLogManager mirrors CoreLog entries
 * into an NLog file. Each test tags its entry with a fresh Guid, so a match cannot come from an
 * earlier run or another test sharing the file.
 */
using System;
using System.IO;
using Core.Logging;
using Core.ServiceProviders;
using Xunit;

namespace Core.Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// Reads the whole log through the singleton and fails the test if ReadFullLog hands back
        /// an error message, so callers get text only when the read succeeded.
        /// </summary>
        private static string ReadLog()
        {
            string errorMessage = null;
            string text = CoreLog.GetInstance().ReadFullLog(ref errorMessage);
            Assert.Null(errorMessage);
            return text;
        }

        [Fact]
        public void WriteEntryAndWriteException_AreReadBackFromTheLogFile()
        {
            CoreLog log = CoreLog.GetInstance();
            string entry = "Logging test entry " + Guid.NewGuid();

            log.WriteEntry(entry);
            // The nested ArgumentException is there so the written entry must also carry a "---
            // Inner exception:" line with the inner type and message.
            log.WriteException(new InvalidOperationException(entry + " failed", new ArgumentException("inner cause")));

            string text = ReadLog();
            Assert.Contains(entry, text);
            Assert.Contains("--- Exception message: " + entry + " failed", text);
            Assert.Contains("--- Exception type: System.InvalidOperationException", text);
            Assert.Contains("--- Inner exception: System.ArgumentException: inner cause", text);
        }

        [Fact]
        public void BuildExceptionMessage_NestsInnerExceptionsAndRaisesTheFullEntryOnce()
        {
            CoreLog log = CoreLog.GetInstance();
            string marker = Guid.NewGuid().ToString();
            int raised = 0;
            // Counts only texts holding this run's marker, because the event lives on a shared
            // singleton and other writes may raise it too.
            CoreLog.Logged_FullEntryEventHandler handler = text => { if (text.Contains(marker)) raised++; };
            log.Logged_FullEntry += handler;
            string message;
            // The finally unsubscribes even if BuildExceptionMessage throws, so the handler never
            // stays attached to the singleton for later tests.
            try
            {
                message = log.BuildExceptionMessage(new InvalidOperationException(marker, new ArgumentException("inner cause")));
            }
            finally
            {
                log.Logged_FullEntry -= handler;
            }

            Assert.StartsWith("******************** New Exception (InvalidOperationException)", message);
            Assert.Contains("--- Exception message: " + marker, message);
            Assert.Contains("--- Inner exception (ArgumentException)", message);
            Assert.Contains("--- Exception message: inner cause", message);
            // One outer exception with one inner gives exactly one raise, so the inner part is
            // nested into the same entry rather than raised on its own.
            Assert.Equal(1, raised);
        }

        [Theory]
        [InlineData(typeof(LogManager))]
        [InlineData(typeof(FileLogService))]
        public void LogServiceProvider_WritesIntoTheApplicationLog(Type providerType)
        {
            // Each provider type needs a public parameterless constructor and must implement
            // ILogServiceProvider, or the cast throws.
            var provider = (ILogServiceProvider)Activator.CreateInstance(providerType);
            string entry = providerType.Name + " entry " + Guid.NewGuid();

            provider.WriteEntry(entry);
            // The ".mdb" ending checks that the logged extension is cut from the end of the path,
            // giving "DB FILE EXTENSION: .mdb".
            provider.WriteDatabaseConnection(entry + ".mdb", "Access");

            string text = ReadLog();
            Assert.Contains(entry, text);
            Assert.Contains("DB FILE EXTENSION: .mdb", text);
            Assert.Contains("DB TYPE: Access", text);
        }

        [Fact]
        public void ServicesLogManager_MirrorsCoreLogEntriesIntoNLog()
        {
            // nlog.config ships beside Core.dll; the test runner may run a shadow copy of Core.dll
            // from another folder, so the file is put beside that copy too.
            string config = Path.Combine(Path.GetDirectoryName(typeof(CoreLog).Assembly.Location), "nlog.config");
            // Records whether this test placed the config, so the finally deletes only a file it
            // created and leaves one that was already there.
            bool copied = !File.Exists(config);
            if (copied)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nlog.config"), config);
            }
            string logFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            try
            {
                // Construction alone hooks the mirror; the instance is not kept.
                new ServicesLogManager();
                string entry = "NLog mirror entry " + Guid.NewGuid();
                CoreLog.GetInstance().WriteEntry(entry);
                // Flushes before reading, because NLog targets may buffer writes.
                NLog.LogManager.Flush();

                Assert.Contains(entry, File.ReadAllText(Path.Combine(logFolder, "Services.log")));
            }
            finally
            {
                // Shutdown releases NLog's hold on the log file so the Log folder can be deleted.
                NLog.LogManager.Shutdown();
                if (Directory.Exists(logFolder))
                {
                    Directory.Delete(logFolder, true);
                }
                if (copied)
                {
                    File.Delete(config);
                }
            }
        }
    }
}
