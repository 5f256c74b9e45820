using System;
using Core.Logging;
using Core.Rtf;

namespace ConsoleExample
{
    /// <summary>
    /// Short tour of the non-GUI libraries: each step calls the library and prints what came back.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            CoreLog log = CoreLog.GetInstance();
            log.WriteEntry("Console example started");
            log.Flush();
            Console.WriteLine("Log entry written to: " + log.GetLogPath());

            Console.WriteLine("Two lines as RTF: " + RtfEncoder.ToRtfDocument("first line\r\nsecond line"));
        }
    }
}
