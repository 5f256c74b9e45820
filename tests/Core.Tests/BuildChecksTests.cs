/*
 * Tests the build checks on real files made under a fresh temporary root: DLLChecker runs on
 * assemblies compiled here with CodeDom, and the project checks run on project files and sources
 * written as text. Each test instance gets its own root, made in the constructor and deleted with
 * its content in Dispose. The checks take a log and an error count by ref; tests pass the log as
 * null and read it afterwards, so the checks must create it.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using Microsoft.CSharp;
using Xunit;

namespace Core.Tests
{
    /// <summary>
    /// Builds a small assembly from source into a folder, as the build checks find them in lac.
    /// </summary>
    internal static class SampleAssembly
    {
        /// <summary>
        /// Gives an assembly the Debuggable attribute with IgnoreSymbolStoreSequencePoints alone,
        /// as optimized builds carry it, so these samples count as release builds.
        /// </summary>
        public const string Release = "[assembly: System.Diagnostics.Debuggable(System.Diagnostics.DebuggableAttribute.DebuggingModes.IgnoreSymbolStoreSequencePoints)]";

        /// <summary>
        /// Compiles source to folder/fileName for the given /platform value against the given
        /// reference paths and returns the path; a compile error fails the test here rather than in
        /// a later check.
        /// </summary>
        public static string Write(string folder, string fileName, string platform, string source, params string[] references)
        {
            string path = Path.Combine(folder, fileName);
            var parameters = new CompilerParameters(references) { OutputAssembly = path, CompilerOptions = "/platform:" + platform };
            // Prepended to the source because assembly-level attributes must come before any type
            // declaration.
            string company = "[assembly: System.Reflection.AssemblyCompany(\"the reuse company\")] ";
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, company + source);
            Assert.False(results.Errors.HasErrors);
            return path;
        }

        /// <summary>
        /// Builds an assembly whose public type derives from one in a second assembly, then deletes
        /// the second one, so the first one's types cannot load.
        /// </summary>
        public static string WriteWithMissingBase(string folder, string name)
        {
            string dependency = Write(folder, name + "Base.dll", "anycpu", "namespace Broken { public class Base {} }");
            string broken = Write(folder, name + "Broken.dll", "anycpu", "namespace Broken { public class Derived : Base {} }", dependency);
            // Derived compiled only because Base's path was passed as a reference; deleting that
            // file leaves Derived unable to resolve its base type.
            File.Delete(dependency);
            return broken;
        }
    }

    public class BuildChecksTests : IDisposable
    {
        /// <summary>
        /// A Guid in the folder name keeps test instances and earlier runs apart.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "BuildChecks" + Guid.NewGuid().ToString("N"));

        public BuildChecksTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private string WriteFile(string relativePath, string text)
        {
            string path = Path.Combine(root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void CheckDLL_PassesAReleaseAnyCpuOrX86AssemblyInLacAndReportsAnX64One()
        {
            string lac = Path.Combine(root, "lac");
            Directory.CreateDirectory(lac);
            string anyCpu = SampleAssembly.Write(lac, "AnyCpuSample.dll", "anycpu", SampleAssembly.Release + " public class A {}");
            string x64 = SampleAssembly.Write(lac, "X64Sample.dll", "x64", SampleAssembly.Release + " public class B {}");
            string x86 = SampleAssembly.Write(lac, "X86Sample.dll", "x86", SampleAssembly.Release + " public class C {}");
            StringBuilder log = null;

            // Against x86, the AnyCPU and x86 assemblies yield no error and the x64 one yields
            // one; the x64 one is also reported against Any CPU.
            Assert.Equal(0, DLLChecker.CheckDLL(anyCpu, false, ref log, "x86"));
            Assert.Equal(0, DLLChecker.CheckDLL(x86, false, ref log, "x86"));
            Assert.Equal(1, DLLChecker.CheckDLL(x64, false, ref log, "x86"));
            Assert.Equal(1, DLLChecker.CheckDLL(x64, false, ref log, "Any CPU"));
            Assert.Contains("Is Platform Correct: False", log.ToString());
            Assert.Contains("DLL: " + x64, log.ToString());
            Assert.True(DLLChecker.IsAssemblyCompiledInX64(x64));
            Assert.False(DLLChecker.IsAssemblyCompiledInX64(anyCpu));
            // Only the AnyCPU assembly is listed, though all three sit in root's lac folder.
            Assert.Equal(new[] { anyCpu }, DLLChecker.GetAllAnyCPUFiles(root));
        }

        [Fact]
        public void GetAllAnyCPUFiles_ListsTheNeededAssembliesWithoutLoadingThem()
        {
            // Neither file is a real assembly, so loading them would fail; only the expected name
            // comes back, so listing goes by name.
            string needed = WriteFile("lac/cake.next.domain.dll", "not an assembly");
            WriteFile("lac/other.dll", "not an assembly");

            Assert.Equal(new[] { needed }, DLLChecker.GetAllAnyCPUFiles(root));
        }

        [Fact]
        public void GetLACPath_FindsTheLacFolderAboveTheAssembly()
        {
            // The expected lac folder sits one level above the assembly's folder. It is deleted
            // afterwards only if this test made it, so an existing folder stays.
            string lac = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(DLLChecker).Assembly.Location), "..", "lac"));
            bool created = !Directory.Exists(lac);
            Directory.CreateDirectory(lac);
            try
            {
                Assert.Equal(lac, DLLChecker.GetLACPath());
            }
            finally
            {
                if (created)
                {
                    Directory.Delete(lac);
                }
            }
        }

        [Fact]
        public void CheckCopyLocal_ReportsCopyLocalReferencesAndCompiledSpanishResources()
        {
            // Old-style project whose reference has a HintPath into lac and Private set True: the
            // first error.
            string app = WriteFile("App/App.csproj",
                "<Project ToolsVersion=\"15.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" +
                "<PropertyGroup><OutputPath>..\\lac\\</OutputPath></PropertyGroup>" +
                "<ItemGroup><Reference Include=\"Lib\"><HintPath>../lac/Lib.dll</HintPath><Private>True</Private></Reference></ItemGroup></Project>");
            // SDK-style project with only a package reference, which must not appear in the log.
            string ok = WriteFile("Ok/Ok.csproj",
                "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><TargetFramework>net48</TargetFramework></PropertyGroup>" +
                "<ItemGroup><PackageReference Include=\"Newtonsoft.Json\" Version=\"13.0.4\" /></ItemGroup></Project>");
            WriteFile("lac/Lib.dll", "");
            // A Spanish resource designer file is the second error, making two.
            string spanish = WriteFile("App/Properties/Resources.es.Designer.cs", "");
            StringBuilder log = null;
            int errors = 0;

            CheckProjectConfiguration.CheckProjectConfiguration.CheckCopyLocal(root, ref log, ref errors);

            Assert.Equal(2, errors);
            Assert.Contains(app, log.ToString());
            Assert.Contains("CopyLocal = True --> Check it! Must be 'False' --> ../lac/Lib.dll", log.ToString());
            Assert.Contains("Wrong RESOURCE setting compiliing: " + spanish, log.ToString());
            Assert.DoesNotContain(ok, log.ToString());
        }

        [Fact]
        public void CheckVisibility_ReportsKeyDataValues26AndRSACryptographyClassesThatAreNotInternal()
        {
            // Internal in a file-scoped namespace is not reported; the public class in the Bll
            // Designer file is the one error.
            WriteFile("Core/KeyDataValues26.cs", "namespace Core;\ninternal static class KeyDataValues26\n{\n}");
            string publicKeys = WriteFile("Bll/KeyDataValues26.Designer.cs", "namespace Bll\n{\n    public static class KeyDataValues26\n    {\n    }\n}");
            WriteFile("Vb/RSACryptography.vb", "Friend NotInheritable Class RSACryptography\nEnd Class");
            string publicRsa = WriteFile("Cs/RSACryptography.cs", "public sealed class RSACryptography\n{\n}");
            StringBuilder log = null;
            int errors = 0;

            CheckProjectConfiguration.CheckProjectConfiguration.CheckKeyDataValuesInternalVisibility(root, ref log, ref errors);
            Assert.Equal(1, errors);
            Assert.Contains("The class: '" + publicKeys + "' has not been created correctly", log.ToString());

            CheckProjectConfiguration.CheckProjectConfiguration.CheckRSACryptographyInternalVisibility(root, ref log, ref errors);
            // The count reads 1 again after the second call, not 2, so each check is expected to
            // leave its own count in errors.
            Assert.Equal(1, errors);
            Assert.Contains("The class: '" + publicRsa + "' has not been created correctly", log.ToString());
        }

        [Fact]
        public void CheckIcons_WritesOneTicketPerTopFolderWithImageReferencesSkippingExcludedFiles()
        {
            // Gui has an image in XAML; the .cs files under Gui and Tools are excluded by name and
            // Bll has no image, so only Gui is returned.
            string source = Path.Combine(root, "src");
            WriteFile("src/Gui/View.xaml", "<Image Source=\"icons/logo.png\" />");
            WriteFile("src/Gui/Skipped.cs", "string icon = \"old.ico\";");
            WriteFile("src/Tools/Skipped.cs", "string icon = \"old.ico\";");
            WriteFile("src/Bll/Code.cs", "int x = 1;");
            string tickets = Path.Combine(root, "tickets.csv");
            StringBuilder log = null;
            string workingDirectory = Environment.CurrentDirectory;
            // The per-folder text file lands in the current directory, so it is pointed at root
            // for the call and restored in finally even on failure.
            Environment.CurrentDirectory = root;
            try
            {
                CheckProjectConfiguration.CheckProjectConfiguration.CheckIcons(source, tickets, new[] { "Skipped.cs" }, ref log, out var folders);

                Assert.Equal(new[] { "Gui" }, folders);
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
            }
            string text = File.ReadAllText(tickets);
            Assert.StartsWith("Summary;Priority;Assignee", text);
            // Quotes are doubled, CSV style, and the match's first line is numbered 0.
            Assert.Contains("View.xaml --> line 0: <Image Source=\"\"icons/logo.png\"\" />", text);
            Assert.DoesNotContain("old.ico", text);
            Assert.True(File.Exists(Path.Combine(root, "Gui.txt")));
        }
    }
}
