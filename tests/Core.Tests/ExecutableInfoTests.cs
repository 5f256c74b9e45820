/*
 * A class fixture compiles a small program once per test class. The program references the Core
 * assembly, and the fixture stamps a fixed link time into the program's PE header. Both the memory
 * test and GetLinkerTime run against that program, and disposing the fixture deletes its folder. A
 * third test opens a TCP listener on a port the system picks, to check that IsPortFreeToListen
 * reports the port first as busy and then as free.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Core.Extensions;
using Microsoft.CSharp;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Jobs that read an executable's PE header or the machine's TCP listeners. The test host has no
    /// entry assembly, so MemoryTest runs in a small 64-bit program compiled here (large address
    /// aware), with Mono's heap capped so its allocation loop stops early. Its PE header gets a
    /// known link time.
    /// </summary>
    public class ExecutableInfoTests : IClassFixture<ExecutableInfoTests.MemoryTestProgram>
    {
        public class MemoryTestProgram : IDisposable
        {
            /// <summary>
            /// Each fixture instance gets its own random temporary folder, so runs do not collide.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            public readonly string Program;
            public static readonly DateTime LinkedAt = new DateTime(2020, 9, 13, 12, 26, 40, DateTimeKind.Utc);

            public MemoryTestProgram()
            {
                Directory.CreateDirectory(Folder);
                string core = typeof(MemoryTest).Assembly.Location;
                // The Core assembly is copied next to the program so that the compiled program can
                // load it when it starts.
                File.Copy(core, Path.Combine(Folder, Path.GetFileName(core)));
                Program = Path.Combine(Folder, "MemoryTestProgram.exe");
                var parameters = new CompilerParameters(new[] { core }, Program) { GenerateExecutable = true, CompilerOptions = "/platform:x64" };
                CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                    "class Program { static void Main() { System.Console.Write(Core.MemoryTest.LARGE_ADDRESS_AWARE_Test()); } }");
                // A failed compilation fails the fixture constructor, and with it every test in
                // the class.
                Assert.Empty(results.Errors);

                byte[] image = File.ReadAllBytes(Program);
                // The value is seconds since the Unix epoch, which the PE TimeDateStamp field
                // holds as a 32-bit number.
                int secondsSince1970 = (int)(LinkedAt - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                // Offset 0x3C of the DOS header holds the file offset of the PE signature.
                // TimeDateStamp lies 8 bytes past it, after the 4-byte signature, the 2-byte
                // machine field and the 2-byte section count.
                BitConverter.GetBytes(secondsSince1970).CopyTo(image, BitConverter.ToInt32(image, 0x3C) + 8);
                File.WriteAllBytes(Program, image);
            }

            public void Dispose()
            {
                Directory.Delete(Folder, true);
            }
        }

        private readonly MemoryTestProgram _program;

        public ExecutableInfoTests(MemoryTestProgram program)
        {
            _program = program;
        }

        [Fact]
        public void LARGE_ADDRESS_AWARE_Test_ReportsTheFlagAndTheMemoryReached()
        {
            var start = new ProcessStartInfo(_program.Program) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_GC_PARAMS"] = "max-heap-size=256m";
            using (Process process = Process.Start(start))
            {
                string report = process.StandardOutput.ReadToEnd();
                // Reading all output before waiting avoids a deadlock if the child fills the
                // redirected pipe.
                process.WaitForExit();

                Assert.Contains("LARGE ADDRESS AWARE was found.", report);
                Assert.Contains("OUT OF MEMORY", report);
                Assert.Contains("Summary of the memory reservation process", report);
            }
        }

        [Fact]
        public void GetLinkerTime_ReadsWhenTheProgramWasLinked()
        {
            Assembly program = Assembly.LoadFrom(_program.Program);

            Assert.Equal(MemoryTestProgram.LinkedAt, program.GetLinkerTime(TimeZoneInfo.Utc));
        }

        [Fact]
        public void IsPortFreeToListen_SeesAPortInUse()
        {
            string errorMessage = null;
            // Port 0 lets the system choose any free port, and LocalEndpoint then reports which
            // one it chose.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Assert.False(port.IsPortFreeToListen(ref errorMessage));
                Assert.NotEmpty(errorMessage);
            }
            finally
            {
                listener.Stop();
            }
            // After Stop the port must be reported free, and the same errorMessage variable must
            // come back empty. So the method clears the message that the earlier call set.
            Assert.True(port.IsPortFreeToListen(ref errorMessage));
            Assert.Empty(errorMessage);
        }
    }
}
