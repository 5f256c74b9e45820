/*
 * Checks start-up helpers: Initialization resolving a versioned assembly from a lib folder beside
 * Core, SesFile byte and serialised round trips, toggling the graphical test mode,
 * SettingsFileResolver names, and ApplicationPipeTraceListener writing lines into a named pipe.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Core.Enums;
using Core.XML;
using Microsoft.CSharp;
using Xunit;

namespace Core.Tests
{
    public class StartupTests
    {
        [Fact]
        public void Initialize_LoadsAnotherVersionFromTheLibFolderBesideCore()
        {
            const string name = "PrivaraOtherVersionProbe";
            string lib = Path.Combine(Path.GetDirectoryName(typeof(ExtendedVariablesManager).Assembly.Location), "lib", name);
            string file = Path.Combine(lib, "1.2.3.4", name + ".dll");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            try
            {
                // Compiles a one-class DLL at run time into that path, so a real assembly exists
                // there to be found.
                CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters { OutputAssembly = file }, "public class Probe { }");
                Assert.False(compiled.Errors.HasErrors);

                // Initialize runs before Assembly.Load, because the load only finds the DLL in lib
                // after Initialize has set up the lookup.
                Core.Initialization.Initialization.Initialize();
                Assembly loaded = Assembly.Load(name + ", Version=1.2.3.4, Culture=neutral, PublicKeyToken=null");

                // GetFullPath on both sides keeps differing separators or relative parts from
                // failing the comparison.
                Assert.Equal(Path.GetFullPath(file), Path.GetFullPath(loaded.Location));
                Assert.NotNull(loaded.GetType("Probe"));
            }
            finally
            {
                Directory.Delete(lib, true);
            }
        }

        [Fact]
        public void SesFile_IsReadBackFromItsBytes()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(path, "file content");
            try
            {
                var file = new SesFile(path);

                // ToByte followed by ByteToSesFile must restore the name, the extension, the
                // content and an icon.
                SesFile back = SesFile.ByteToSesFile(file.ToByte());

                Assert.Equal(Path.GetFileName(path), back.FileName);
                Assert.Equal(".txt", back.Extension);
                Assert.Equal("file content", Encoding.UTF8.GetString(back.FileContent));
                Assert.NotNull(back.Icon);
                // Serialize and Deserialize are a second route that must also keep the content.
                Assert.Equal("file content", Encoding.UTF8.GetString(SesFile.Deserialize(file.Serialize()).FileContent));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UITestingEnabler_SwitchesTheGraphicalTestMode()
        {
            // The mode is saved so the finally re-enables it if it was on; if it was off, the last
            // call in the try already left it off.
            bool before = UITestingEnabler.ApplicationGraphicalTestingMode();
            try
            {
                UITestingEnabler.EnableGraphicalTestsMode();
                Assert.True(UITestingEnabler.ApplicationGraphicalTestingMode());
                UITestingEnabler.DisableGraphicalTestsMode();
                Assert.False(UITestingEnabler.ApplicationGraphicalTestingMode());
            }
            finally
            {
                if (before)
                {
                    UITestingEnabler.EnableGraphicalTestsMode();
                }
            }
        }

        [Fact]
        public void SettingsFileResolver_NamesTheApplication()
        {
            Assert.Equal("KM", SettingsFileResolver.GetAppName(RQSApp.KM));
            Assert.Equal("SESServer", SettingsFileResolver.GetAppName(RQSApp.RQSServer));
            // RQA has no settings name and gives null; isKM takes precedence over isMigration.
            Assert.Null(SettingsFileResolver.GetAppName(RQSApp.RQA));
            Assert.Equal("KM", SettingsFileResolver.GetAppName(isKM: true, isMigration: true));
            Assert.Equal("MigrationTool", SettingsFileResolver.GetAppName(isMigration: true));
            Assert.Equal("ProxyManager", SettingsFileResolver.GetAppName(isProxyManager: true));
        }

        [Fact]
        public async Task ApplicationPipeTraceListener_WritesTracesToTheNamedPipe()
        {
            string pipeName = "privara-trace-" + Guid.NewGuid().ToString("N");
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.In))
            using (var listener = new ApplicationPipeTraceListener(pipeName))
            {
                Task connected = server.WaitForConnectionAsync();
                // Racing a ten-second delay means a listener that never connects fails the assert
                // instead of hanging the test.
                Assert.Same(connected, await Task.WhenAny(connected, Task.Delay(10000)));
                using (var reader = new StreamReader(server))
                {
                    // The listener connects in the background and drops lines written before that.
                    Task<string> read = reader.ReadLineAsync();
                    // Writes up to 50 times, 100 ms apart (about five seconds in all), until a
                    // line arrives, because lines written before the background connection is made
                    // are dropped.
                    for (int tries = 0; tries < 50 && !read.IsCompleted; tries++)
                    {
                        listener.WriteLine("traced line");
                        await Task.WhenAny(read, Task.Delay(100));
                    }

                    Assert.True(read.IsCompleted);
                    Assert.Equal("traced line", await read);
                }
            }
        }
    }
}
