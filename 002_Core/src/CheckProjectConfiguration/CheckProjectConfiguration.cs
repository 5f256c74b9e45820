/*
 * Scans a source tree and writes configuration problems into a StringBuilder, along with a count
 * of failures. CheckCopyLocal collects .csproj and .vbproj files whose paths do not match the
 * excluded path patterns. It loads each one as XML and checks property groups, output paths,
 * package, assembly and project references against rules about a shared lac output folder and
 * package folders, then flags any *.es.Designer resource files. The two visibility checks read
 * KeyDataValues26 and RSACryptography source files one line at a time and count each file with no
 * internal or Friend class declaration. CheckIcons looks for image file extensions in source,
 * XAML, resource and settings files and writes the findings per top-level folder. Each public
 * entry point replaces the caller's StringBuilder and resets the count before it starts, and the
 * private XML helpers return empty strings, null or defaults instead of throwing on missing nodes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Text;

namespace Core.CheckProjectConfiguration
{
    /// <summary>
    /// Every member is static, so the class keeps no per-instance state; the only shared data are
    /// the read-only exception lists and the constants, which makes calls from several threads
    /// independent apart from the files they write.
    /// </summary>
    public class CheckProjectConfiguration
    {
        #region Constants
        /// <summary>
        /// Wildcard patterns for Directory.GetFiles with SearchOption.AllDirectories, so every
        /// project file at any depth under the root is returned.
        /// </summary>
        private const string CSPROJ = "*.csproj";
        private const string VBPROJ = "*.vbproj";
        /// <summary>
        /// Exact file names searched by CheckRSACryptographyInternalVisibility; a file is found
        /// only if its name is exactly one of these.
        /// </summary>
        private const string CS_RSACryptography = "RSACryptography.cs";
        private const string VB_RSACryptography = "RSACryptography.vb";
        /// <summary>
        /// Unanchored patterns tried against every line of each found file; (\s)+ accepts any
        /// non-empty run of whitespace, so 'internal  sealed   class RSACryptography' matches, and
        /// because the name has no boundary, 'RSACryptographyHelper' would match too.
        /// </summary>
        private const string CS_RSACryptography_Pattern = @"internal(\s)+sealed(\s)+class(\s)+RSACryptography";
        private const string VB_RSACryptography_Pattern = @"Friend(\s)+NotInheritable(\s)+Class(\s)+RSACryptography";

        /// <summary>
        /// Any file matching these patterns anywhere under the root counts as one error in
        /// CheckCopyLocal, whatever project it sits in and without being filtered by
        /// ContainsExceptions.
        /// </summary>
        private const string COMPILEDRESOURCESINSPANISH_VB = "*.es.Designer.vb";
        private const string COMPILEDRESOURCESINSPANISH_CS = "*.es.Designer.cs";
        /// <summary>
        /// Used twice: as one of the path exception patterns, and as one of the substrings that let
        /// a HintPath pass the allowed-location rule.
        /// </summary>
        private const string THIRDPARTYCOMPANYTOOLS = "Third party company tools";
        private const string THEMES = @"\\Theme\\";
        private const string KERMLMAPPEABLE = @"\\SRL.Mappings\\SRL.Mappings.KerMLMappeable\\";
        private const string SYSMLV2MAPPEABLETESTS = @"\\SRL.Mappings\\SRL.Mappings.SysMLv2Mappeable.Tests\\";
        private const string CAKESEMANTICSEARCHTESTS = @"\\Cake.SemanticSearch\\Cake.SemanticSearch.Core\\Cake.SemanticSearch.Tests";
        /// <summary>
        /// ContainsExceptions uses each entry as a case-insensitive regular expression. In these
        /// verbatim strings a doubled backslash is a regex escape for one backslash, so '\\Theme\\'
        /// matches only a folder named Theme between two separators, and a dot matches any
        /// character. The last entry has no trailing separator, so it also matches longer folder
        /// names that begin with it.
        /// </summary>
        private static readonly string[] ProjectPathExceptions =
        {
            THIRDPARTYCOMPANYTOOLS,
            THEMES,
            KERMLMAPPEABLE,
            SYSMLV2MAPPEABLETESTS,
            CAKESEMANTICSEARCHTESTS
        };

        /// <summary>
        /// Project file names compared with List.Contains, which uses exact, case-sensitive
        /// equality on the file name alone. A project with a listed name is skipped entirely in
        /// every folder, with no error recorded. Because only membership is tested, an entry that
        /// appears twice has no further effect.
        /// </summary>
        private static readonly List<string> _Exception = new List<string>
        {
		    "DataExtractor.csproj",
            "GUITest-SESServer.csproj",
            "SRL2DotNet.csproj",
            "Cake.Framework.csproj",
            "Cake.Framework.Tests.csproj",
            "UniversalReportingForTestingPuposes.csproj",
            "Rat.Api.csproj",
            "Rat.Api.Core.csproj",
            "IMOLA3.ELRDCustomizer.csproj",
            "IMOLA3.ELRDValidator.csproj",
            "Cake.Imola4.ELRDGenerator.csproj",
            "Cake.Services.csproj",
            "Cake.TopologicRetrieval.Services.csproj",
            "Helix2Mappeable.ApiClient.csproj",
            "knowledgeMANAGER.Services.csproj",
            "Rat.Api.IisDeploymentNet7.csproj",
            "SesServices.Api.csproj",
            "Jarvis.Integrity.Web.csproj",
            "FighterServices.csproj",
            "Jarvis.Cloud.Tests.csproj",
            "Domain.csproj",
            "Infrastructure.csproj",
            "WebApi.csproj",
            "Tests.csproj",
            "Cake.SemanticSearch.IisDeployment.csproj",
            "IMOLA3.ELRDCustomizer.csproj",
            "IMOLA3.ELRDData.csproj",
            "IMOLA3.ELRDValidator.csproj",
            "Cake.PreservationWatch.Plugins.Sample.csproj",
            "Cake.PreservationWatch.Application.csproj",
            "Cake.PreservationWatch.Core.csproj",
            "Cake.PreservationWatch.Infrastructure.csproj",
            "Cake.PreservationWatch.TrayApp.csproj",
            "Cake.PreservationWatch.Worker.csproj",
            "Cake.PreservationWatch.Tests.csproj",
            "Web.Api.Tests.csproj",
            "Cake.Enums.csproj",
            "Ses.Next.IisDeployment.csproj",
            "Ses.Next.Domain.csproj",
            "Ses.Next.Infrastructure.csproj",
            "Ses.Next.Services.csproj",
            "SESServer.Core.csproj",
            "SESServer.BatchProcessor.csproj",
            "SESServer.Web.csproj",
            "SESServer.UI.csproj",
            "Ses.Measurement.BatchProcess.csproj",
            "BatchSystem.Infrastructure.Client.csproj",
            "BatchSystem.Desktop.csproj",
            "Cake.SemanticIndexer.Batch.csproj"
        };
        /// <summary>
        /// Project file names whose referenced HintPath files do not have to exist on disk; only
        /// the must-exist finding is suppressed, and every other check still runs for these
        /// projects.
        /// </summary>
        private static readonly List<string> _Exception_Not_Build = new List<string>
        {
            //No generate a dll because there are more than 1 dll in project
            "Cake.Retrieval.TopologicRetrieval.csproj", 
            "Cake.Retrieval.TopologicRetrieval.Client.Web.csproj",
            "Cake.Retrieval.TopologicRetrieval.Tests.csproj",
            "Cake.Retrieval.TopologicIndexer.csproj",
            "Cake.Retrieval.TopologicIndexer.Tests.csproj",
            "Cake.Retrieval.TopologicOntologyCreation.csproj",
            "Cake.Retrieval.TopologicOntologyCreation.Tests.csproj",
            "Cake.Solr.Indexer.Tests.csproj",
            "Dms.AlgorithmInterface.WEKAAlgorithmFaces.csproj",
            "Ute.Bll.csproj",
            "Ute.Bll.Tests.csproj",
            "Ute.Dal.csproj",
            "Engineering.Studio.ContentManager.Tests.csproj",
            "Interoperability.StateMachine.Srl2Simulink.csproj",
            "Interoperability.StateMachine.Srl2Simulink.Tester.csproj",
            "KnowledgeCrawler.Process.Clustering.csproj",
            "KnowledgeCrawler.Process.Clustering.Tests.csproj",
            "KnowledgeCrawler.Process.Debug.Patterns.csproj",
            "KnowledgeCrawler.Process.AutomaticSummary.csproj",
            "KnowledgeCrawler.Process.Debug.Patterns.Tests.csproj",
            "KnowledgeCrawler.Process.Indexing.csproj",
            "KnowledgeCrawler.Process.Indexing.Tests.csproj",
            "KnowledgeCrawler.Process.Source.Processor.csproj",
            "KnowledgeCrawler.Process.Source.Processor.Tests.csproj",
            "KnowledgeCrawler.Process.Summary.csproj",
            "Modelica2RSHP.csproj",
            "OSLC.csproj",
            "OSLC.Test.csproj",
            "Srl.Connectors.Integration.Performance.Tests.csproj",
            "SRL2.Connectors.Utilities.csproj",
            "ArtifactSwaggerApi.csproj",
            "Skylability.NET.Test.csproj",
            "SRL2DotNet.Tests.csproj",
            "TOLTirantWS.csproj",
            "Rqa.Services.Core.csproj",
            "RATRhapsodyExternalLibrary.csproj",
            //VB
            "BLExceltoOSLC.vbproj",
            "PrivaraExcelMetamodelGenerator.vbproj",
            "Rqa.Face.OslcKm.vbproj"
        };

        /// <summary>
        /// Checked in the same single condition as the list above, so putting a name in either list
        /// has the same effect: the missing-reference finding is suppressed for that project.
        /// </summary>
        private static readonly List<string> _Exception_Not_Build_Release = new List<string>
        {
            //No generate a dll because there are more than 1 dll in project
            "Cake.ConnectionFactory.Proxy.Client.Tests.csproj",
            "Cake.RepositoryConnectionManager.PL.Tests.csproj",
            "ExternalWordExtractionWorkproductsTester.csproj",
            "Srl.Connectors.Integration.Quality.Tests.csproj",
            "Rqa.Bll.Tests.csproj",
            "Rqa.CompletenessMetricsLibrary.Tests.csproj",
            "Rqa.ConsistencyMetricsLibrary.Tests.csproj",
            "Document.Generation.Processor.Tests.csproj",
            "SesServices.ApiN4.Test.csproj",
            "SRL.Mappings.Tests.csproj",
            "UteCore.Tests.csproj",
            "Rqa.Face.OslcKm.Tests.vbproj",
            "Engineering.Studio.Bll.Tests.csproj",
            "AutosarParser.csproj",
            "PerformanceEvaluation.csproj",
            "Ses.Next.Domain.csproj",
            "Ses.Next.Infrastructure.csproj",
            "Ses.Next.Services.csproj",
            "Cake.SemanticIndexer.Batch.csproj"
        };
        /// <summary>
        /// Compared with the file name of a reference's HintPath, not with the project's name; a
        /// reference whose hint file has one of these names is exempt from the must-exist check.
        /// </summary>
        private static readonly List<string> _Exception_dllOrExeWithX86AndX64 = new List<string>
        {
            "RQABatch.exe",
            "Rqa.Licensing.Service.exe"
        };

        /// <summary>
        /// Element names looked up in project XML. GetElementsByTagName matches them
        /// case-sensitively at any depth, while GetChildNode matches a direct child
        /// case-insensitively.
        /// </summary>
        private const string REFERENCE_NODE = "Reference";
        private const string ProjectReference_NODE = "ProjectReference";
        private const string HINTPATH_NODE = "HintPath";
        private const string PRIVATE_NODE = "Private";

        private const string TreatWarningsAsErrors_NODE = "TreatWarningsAsErrors";
        private const string PROPERTYGROUP_NODE = "PropertyGroup";
        private const string OUTPUTPATH_NODE = "OutputPath";
        /// <summary>
        /// A HintPath passes the location rule if it contains any one of these markers, compared
        /// without case. The bare 'packages' marker matches any path containing that word, so it
        /// also covers every '..\packages' path and folders such as 'mypackages'.
        /// </summary>
        private const string LAC = @"..\lac";
        private const string PACKAGES = @"..\packages";
        private const string PACKAGES_WITHOUTDOTS = @"packages";
        /// <summary>
        /// A project whose path contains either word, in any case, is exempt from the CopyLocal and
        /// SpecificVersion must-be-false rules.
        /// </summary>
        private const string PLUGIN = "Plugin";
        private const string ADDIN = "ADDIN";
        private const string SharpWordNet = "SharpWordNet";
        private const string OSLCKMSRLDLLs = "OSLC-KM-SRL-DLLs";

        /// <summary>
        /// Include is the attribute that holds a reference's assembly name or a project path; Name
        /// is the ProjectReference child compared against it; the last constant is one more allowed
        /// HintPath marker.
        /// </summary>
        private const string Include = "Include";
        private const string Name = "Name";
        private const string RQA_BLL_TESTS = "Rqa.Bll.Tests";

        /// <summary>
        /// {0} is the scanned file path, {1} the zero-based index of the matching line within the
        /// file, and {2} the full text of that line.
        /// </summary>
        private const string warningFormat = "File: {0} --> line {1}: {2}";
        /// <summary>
        /// One semicolon-separated record for CheckIcons: {0} is the top-level folder name and {1}
        /// the joined findings. The record ends with a line break so that consecutive records stay
        /// apart.
        /// </summary>
        private static readonly string issue = "ICONS: Revisar los iconos viejos de {0};Low;jane.roe;v23.3;SES GUI;" + Environment.NewLine + "{1}" + Environment.NewLine;
        /// <summary>
        /// Written once at the start of the CheckIcons output file; each issue record must keep
        /// these six fields in this order.
        /// </summary>
        private static readonly string header = "Summary;Priority;Assignee;Fix Version/s;Component/s;Description" + Environment.NewLine;

        #endregion Constants

        #region Methods

        /// <summary>
        /// Replaces errorMessage with a new builder. result stays null unless the whole scan
        /// completes. On success, result holds the names of the top-level folders that had at least
        /// one finding, in completion order, which can differ between runs because the folders are
        /// processed in parallel. The method rewrites fileName from scratch and also writes
        /// '&lt;folder&gt;.txt' for each folder with findings, relative to the process's current
        /// directory.
        /// </summary>
        public static void CheckIcons(string rootDirectory, string fileName, IEnumerable<string> excludeFiles, ref StringBuilder errorMessage, out List<string> result)
        {
            errorMessage = new StringBuilder();
            result = null;
            List<string> _result = new List<string>();
            if (!string.IsNullOrWhiteSpace(rootDirectory) && Directory.Exists(rootDirectory))
            {
                try
                {
                    List<string> files = new List<string>();
                    // Each extension is searched on its own thread, and the shared plain List is
                    // locked while results are added. Files under any \.td\, \bin\ or \obj\ folder
                    // are dropped by substring tests on the path.
                    Parallel.ForEach(new string[] { "*.xaml", "*.vb", "*.cs", "*.resx", "*.settings" }, extension =>
                    {
                        var temp = Directory.GetFiles(rootDirectory, extension, SearchOption.AllDirectories).Where(name => !name.Contains(@"\.td\") && !name.Contains(@"\bin\") && !name.Contains(@"\obj\"));
                        lock (files)
                        {
                            files.AddRange(temp);
                        }
                    });
                    // The group key is the first folder under rootDirectory; e.g. with root C:\Src,
                    // C:\Src\Gui\a.cs groups under "Gui".
                    Dictionary<string, List<string>> directories = files.GroupBy(file => file.Substring(rootDirectory.Length).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)[0]).ToDictionary(g => g.Key, g => g.ToList());
                    // Deleting the file first means each run starts a fresh report; AppendAllText
                    // then creates the file with the header. A file lying directly under
                    // rootDirectory forms a group of its own, keyed by its file name.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    File.AppendAllText(fileName, header);
                    // Matches a dot, one of the listed extensions and then a word boundary,
                    // anywhere in a line and case-sensitively. For example, 'icon.png"' matches,
                    // while 'icon.PNG' and 'icon.pngx' do not.
                    Regex regex = new Regex(@"\.(ico|svg|tiff|psd|jpg|jpeg|png|gif|bmp)\b", RegexOptions.None, Regex.InfiniteMatchTimeout);
                    // Folders run in parallel, and the files within each folder run in parallel as
                    // well; comments belongs to one folder, so its lock only guards against the
                    // inner loop's threads.
                    Parallel.ForEach(directories, directory =>
                    {
                        List<string> comments = new List<string>();
                        Parallel.ForEach(directory.Value, _file =>
                        {
                            // Files whose path contains one of the excludeFiles entries are
                            // skipped.
                            if (!excludeFiles.Any(file => _file.Contains(file)))
                            {
                                // Reads the whole file into memory. An I/O failure here is
                                // rethrown by Parallel.ForEach as an AggregateException and
                                // reaches the catch below, leaving result null.
                                string[] lines = File.ReadAllLines(_file);
                                int index = 0;
                                List<string> results = new List<string>();
                                foreach (string line in lines)
                                {
                                    Match match = regex.Match(line);
                                    if (match != null && match.Success)
                                    {
                                        string comment = string.Format(warningFormat, _file, index, line);
                                        results.Add(comment);
                                    }
                                    index++;
                                }
                                if (results != null && results.Count > 0)
                                {
                                    lock (comments)
                                    {
                                        // Doubling every double quote escapes the text for the
                                        // quoted field written below; for example, src="a.png"
                                        // becomes src=""a.png"".
                                        comments.Add(string.Join(Environment.NewLine, results).Replace("\"", "\"\""));
                                    }
                                }
                            }
                        });
                        if (comments?.Count > 0)
                        {
                            // The lock serialises both the shared result list and appends to the
                            // single report file, so records from different folders never
                            // interleave.
                            lock (_result)
                            {
                                _result.Add(directory.Key);
                                // The whole findings block is wrapped in one pair of quotes, so
                                // its embedded line breaks and semicolons stay inside the
                                // Description field.
                                File.AppendAllText(fileName, string.Format(issue, directory.Key, "\"" + string.Join(Environment.NewLine, comments) + "\""));
                            }
                            // The per-folder text repeats the record without the outer quotes but
                            // keeps the doubled quotes. It is written outside the lock because
                            // each folder key is unique, so no two threads touch the same file.
                            string path = directory.Key + ".txt";
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }
                            File.AppendAllText(path, string.Format(issue, directory.Key, string.Join(Environment.NewLine, comments)));
                        }
                        comments?.Clear();
                    });
                    // Reached only when every parallel loop has finished without throwing.
                    result = _result;
                }
                catch (Exception ex)
                {
                    // Any failure, including an AggregateException from the parallel loops, is
                    // written here. Report files already written before the failure remain on
                    // disk.
                    errorMessage.AppendLine();
                    errorMessage.AppendLine();
                    errorMessage.AppendLine(ex.ToString());
                }
            }
            else
            {
                errorMessage.AppendLine();
                errorMessage.AppendLine();
                errorMessage.AppendLine("The " + rootDirectory + " directory does not exist.");
            }
        }
        /// <summary>
        /// Entry point for the project-file checks. It replaces errorMessage with a builder that
        /// starts with two blank lines, then runs the project pass and the resource pass; both add
        /// to the same builder and the same count, in that order.
        /// </summary>
        public static void CheckCopyLocal(string rootDirectory, ref StringBuilder errorMessage, ref int numberOfProjectsWithErrors)
        {
            errorMessage = new StringBuilder();
            errorMessage.AppendLine();
            errorMessage.AppendLine();
            numberOfProjectsWithErrors = 0;
            if (!string.IsNullOrWhiteSpace(rootDirectory) && Directory.Exists(rootDirectory))
            {
                List<string> allFiles = new List<string>();
                try
                {
                    // Every .csproj under the tree except paths that match ProjectPathExceptions;
                    // .vbproj files are appended afterwards, so C# projects are listed first in
                    // the errors.
                    string[] files = Directory.GetFiles(rootDirectory, CSPROJ, SearchOption.AllDirectories);

                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!ContainsExceptions(file))
                                allFiles.Add(file);
                        }
                    }
                    files = Directory.GetFiles(rootDirectory, VBPROJ, SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!ContainsExceptions(file))
                                allFiles.Add(file);
                        }
                    }

                    // This call resets numberOfProjectsWithErrors to zero before counting, so the
                    // final count covers only this pass plus the resource pass that follows.
                    ProcessAllFilesToCheckCopyLocal(rootDirectory, allFiles, ref errorMessage, ref numberOfProjectsWithErrors);

                    // The same list is reused for the designer files, so it must be emptied first;
                    // otherwise every project file would also be counted as a resource error.
                    allFiles.Clear();

                    //Resources to check that has to not be compiled.
                    files = Directory.GetFiles(rootDirectory, COMPILEDRESOURCESINSPANISH_VB, SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                            allFiles.Add(file);
                    }
                    files = Directory.GetFiles(rootDirectory, COMPILEDRESOURCESINSPANISH_CS, SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                            allFiles.Add(file);
                    }
                    // Each designer file found adds one to the count, on top of the number of
                    // failing projects.
                    CheckResources_NotToCompile(allFiles, ref errorMessage, ref numberOfProjectsWithErrors);
                }
                catch (Exception ex)
                {
                    // A failure in a search or in either pass adds one to whatever count had been
                    // reached; messages already appended are kept.
                    errorMessage.AppendLine(ex.ToString());
                    numberOfProjectsWithErrors += 1;
                }
                finally
                {
                    allFiles.Clear();
                }
            }
            else
            {
                // The message follows the two leading blank lines, and the count is set to one so
                // callers can see the failure.
                errorMessage.AppendLine("The " + rootDirectory + " directory does not exist.");
                numberOfProjectsWithErrors = 1;
            }
        }

        /// <summary>
        /// Returns true as soon as any ProjectPathExceptions entry, used as a case-insensitive
        /// regular expression, matches somewhere in path. For example, 'C:\Src\Theme\App.csproj'
        /// matches the Theme entry, but 'C:\Src\Themes\App.csproj' does not, because the pattern
        /// needs a backslash right after 'Theme'.
        /// </summary>
        private static bool ContainsExceptions(string path)
        {
            bool isException = false;
            foreach (string exception in ProjectPathExceptions)
            {
                Match matchResult = Regex.Match(
                    path,
                    exception,
                    RegexOptions.IgnoreCase,
                    Regex.InfiniteMatchTimeout);

                // A zero-length match counts as no match; every entry here is non-empty, so in
                // practice this equals a successful match.
                isException = matchResult != null && matchResult.Length != 0;
                if (isException)
                    break;
            }

            return isException;
        }
        /// <summary>
        /// Walks upward from the folder that contains inputPath and checks each level for a child
        /// folder named lac; the nearest one wins. For example, with inputPath C:\Src\A\B\p.csproj
        /// and C:\Src\lac existing, the relative URI '../../lac' becomes '..\..\lac'. inputPath
        /// must be absolute, because new Uri throws UriFormatException for a relative path. When no
        /// ancestor has a lac folder, the loop stops at the drive root, where GetDirectoryName
        /// returns null, and null is returned.
        /// </summary>
        public static string GetRelativePathToLac(string inputPath)
        {
            string currentPath = Path.GetDirectoryName(inputPath);

            while (currentPath != null)
            {
                string lacPath = Path.Combine(currentPath, "lac");
                if (Directory.Exists(lacPath))
                {
                    Uri inputUri = new Uri(inputPath);
                    Uri lacUri = new Uri(lacPath);

                    return inputUri.MakeRelativeUri(lacUri).ToString().Replace("/", "\\");
                }


                currentPath = Path.GetDirectoryName(currentPath);
            }

            return currentPath;
        }

        /// <summary>
        /// Checks each project and adds one block per failing project: its path, the tab-indented
        /// findings and a blank line. Returns false if any project fails, a file is missing or
        /// unreadable, or the inputs are empty. Informational lines such as OutputPath and
        /// PackageReference go into the block but appear only when some other check fails the
        /// project.
        /// </summary>
        private static bool ProcessAllFilesToCheckCopyLocal(string rootDirectory, List<string> files, ref StringBuilder errorMessage, ref int numberOfProjectsWithErrors)
        {
            bool result = true;
            // Resets the caller's count, discarding anything that was added earlier.
            numberOfProjectsWithErrors = 0;
            if (errorMessage == null)
                errorMessage = new StringBuilder();
            if (!string.IsNullOrEmpty(rootDirectory))
            {
                // An empty list after exception filtering makes the result false without changing
                // the count.
                if (files == null || files.Count == 0)
                {
                    errorMessage.AppendLine("Not files found in '" + rootDirectory + "'");
                    return false;
                }
                foreach (string file in files)
                {
                    bool isCorrect = true;
                    bool correctByDefault = false;
                    // A missing file makes the result false but does not raise the count.
                    if (!File.Exists(file))
                    {
                        errorMessage.AppendLine("The file: " + file + " does not exist.");
                        result = false;
                    }
                    else if (correctByDefault || !_Exception.Contains(Path.GetFileName(file)))
                    {
                        // Repeats the path-pattern filter already applied by CheckCopyLocal, so a
                        // caller that passes an unfiltered list still gets the same exclusions.
                        if (!ContainsExceptions(file))
                        {
                            StringBuilder localErrorMessage = new StringBuilder();
                            // The project path heads the block so that the findings below, each
                            // indented with a tab character (char 9), can be traced back to it.
                            localErrorMessage.AppendLine(file);
                            XmlDocument xmlDoc = new XmlDocument();
                            try
                            {
                                // A project that fails to parse counts as one failing project and
                                // is skipped, because continue prevents the checks from running on
                                // an empty document.
                                xmlDoc.Load(file);
                            }
                            catch (Exception ex)
                            {
                                errorMessage.AppendLine(ex.ToString());
                                numberOfProjectsWithErrors += 1;
                                result = false;
                                continue;
                            }

                            // These flags relax the checks below. Only SDK-style projects are
                            // excused from needing an OutputPath; SDK-style or modern-target
                            // projects skip the load check for references without a HintPath and
                            // may have no Reference nodes. compilesToLac controls the CopyLocal
                            // and SpecificVersion rules.
                            bool isSdkStyle = IsSdkStyleProject(xmlDoc);
                            bool isModernDotNet = IsModernDotNetProject(xmlDoc);
                            bool compilesToLac = ProjectCompilesToLac(xmlDoc);

                            // GetElementsByTagName searches the whole document at any depth, so
                            // references inside every ItemGroup, conditional or not, are all
                            // checked.
                            var xmlNodeListPropertyGroup = xmlDoc.GetElementsByTagName(PROPERTYGROUP_NODE);
                            var xmlNodeListReferences = xmlDoc.GetElementsByTagName(REFERENCE_NODE);
                            var xmlNodeListProjectReferences = xmlDoc.GetElementsByTagName(ProjectReference_NODE);
                            var xmlNodeListPackageReferences = xmlDoc.GetElementsByTagName("PackageReference");

                            #region Checks TreatWarningsAsErrors - Node
                            if (xmlNodeListPropertyGroup != null && xmlNodeListPropertyGroup.Count > 0)
                            {
                                for (int index = 0; index < xmlNodeListPropertyGroup.Count; index += 1)
                                {
                                    XmlNode xmlNodePropertyGroup = xmlNodeListPropertyGroup.Item(index);
                                    // InnerXml contains only a group's descendants, not its own
                                    // attributes, so this test looks for 'Condition=' in nested
                                    // elements. Only the presence of a TreatWarningsAsErrors child
                                    // is tested; a child with the value false still passes.
                                    if (xmlNodePropertyGroup != null &&
                                                    xmlNodePropertyGroup.InnerXml.Contains("Condition=") &&
                                                    !HasChildNode(xmlNodePropertyGroup, TreatWarningsAsErrors_NODE))
                                    {
                                        localErrorMessage.AppendLine(string.Format("{0}TreatWarningsAsErrors = False", Convert.ToChar(9)));
                                        isCorrect = false;
                                    }
                                }
                            }
                            #endregion

                            #region Checks OutputPath - Node

                            // The first OutputPath in the file, or failing that the first
                            // BaseOutputPath, is only listed, never validated.
                            var outputPath = GetProjectOutputPath(xmlDoc);
                            if (!string.IsNullOrWhiteSpace(outputPath))
                            {
                                localErrorMessage.AppendLine(string.Format("{0}OutputPath: {1}", Convert.ToChar(9), outputPath));
                            }
                            else if (!isSdkStyle)
                            {
                                localErrorMessage.AppendLine(string.Format("{0}OutputPath not found.", Convert.ToChar(9)));
                                isCorrect = false;
                            }
                            #endregion OutputPath - Node

                            // Package references are listed for information and never fail a
                            // project. The version comes from the Version attribute, or from a
                            // Version child element when the attribute is blank.
                            if (xmlNodeListPackageReferences != null && xmlNodeListPackageReferences.Count > 0)
                            {
                                for (int index = 0; index < xmlNodeListPackageReferences.Count; index++)
                                {
                                    XmlNode xmlNode = xmlNodeListPackageReferences.Item(index);
                                    if (xmlNode != null)
                                    {
                                        string include = GetAttributeValue(xmlNode, Include);
                                        string version = GetAttributeValue(xmlNode, "Version");
                                        if (string.IsNullOrWhiteSpace(version))
                                            version = GetChildNodeText(xmlNode, "Version");
                                        localErrorMessage.AppendLine(string.Format("{0}PackageReference: {1} {2}", Convert.ToChar(9), include, version));
                                    }
                                }
                            }

                            if (xmlNodeListReferences != null && xmlNodeListReferences.Count > 0)
                            {
                                for (int index = 0; index < xmlNodeListReferences.Count; index++)
                                {
                                    XmlNode xmlNode = xmlNodeListReferences.Item(index);
                                    if (xmlNode == null)
                                    {
                                        localErrorMessage.AppendLine(string.Format("{0}The Reference node: {1} is null.", Convert.ToChar(9), index));
                                        isCorrect = false;
                                    }
                                    else
                                    {
                                        string include = GetAttributeValue(xmlNode, Include);
                                        string path = GetChildNodeText(xmlNode, HINTPATH_NODE);
                                        bool privateExists;
                                        // Each flag defaults to false when its element is absent
                                        // or cannot be parsed, and the exists outputs tell
                                        // 'absent' apart from 'present and false'. bool.TryParse
                                        // accepts 'True' or 'false' in any case but rejects '1' or
                                        // 'yes'.
                                        bool _private = GetBoolChildNodeValue(xmlNode, PRIVATE_NODE, false, out privateExists);
                                        bool specificVersionExists;
                                        bool _specificVersion = GetBoolChildNodeValue(xmlNode, "SpecificVersion", false, out specificVersionExists);
                                        bool embedInteropTypesExists;
                                        bool _embedInteropTypes = GetBoolChildNodeValue(xmlNode, "EmbedInteropTypes", false, out embedInteropTypesExists);

                                        // A present but unparsable element gets its own finding
                                        // here, even though its flag was already read as false
                                        // above.
                                        if (HasInvalidBoolChild(xmlNode, PRIVATE_NODE))
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}Error: Cannot convert the CopyLocal String to Bool for Reference: {1}", Convert.ToChar(9), path));
                                            isCorrect = false;
                                        }
                                        if (HasInvalidBoolChild(xmlNode, "SpecificVersion"))
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}Error: Cannot convert the SpecificVersion String to Bool for Reference: {1}", Convert.ToChar(9), path));
                                            isCorrect = false;
                                        }
                                        if (HasInvalidBoolChild(xmlNode, "EmbedInteropTypes"))
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}Error: Cannot convert the EmbedInteropTypes String to Bool for Reference: {1}", Convert.ToChar(9), path));
                                            isCorrect = false;
                                        }

                                        // Without a HintPath, an old-style project tries to load
                                        // the assembly by its Include name into the running
                                        // process. If the assembly comes from outside the GAC and
                                        // its folder equals DLLChecker.GetLACPath() (compared
                                        // without case), a HintPath was expected. Any load failure
                                        // is swallowed, so names that cannot be resolved pass.
                                        if (string.IsNullOrWhiteSpace(path))
                                        {
                                            if (!(isSdkStyle || isModernDotNet))
                                            {
                                                try
                                                {
                                                    var assembly = System.Reflection.Assembly.Load(include);
                                                    if (!assembly.GlobalAssemblyCache && string.Compare(DLLChecker.GetLACPath(), Path.GetDirectoryName(assembly.Location), true) == 0)
                                                    {
                                                        localErrorMessage.AppendLine(string.Format("{0}Error: Missing HintPath and Private Attributes in '{1}' --> Check '{2}'", Convert.ToChar(9), Path.GetFileName(assembly.Location), file));
                                                        isCorrect = false;
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(include) && !include.Contains(Path.GetFileNameWithoutExtension(path)))
                                        {
                                            // The HintPath file name without its extension must
                                            // occur inside Include, tested with a case-sensitive
                                            // substring check. For example, Include 'Foo,
                                            // Version=1.0' with HintPath '..\lac\Foo.dll' passes,
                                            // and '..\lac\Bar.dll' fails; 'Foo' would also be
                                            // found inside 'FooBar'.
                                            localErrorMessage.AppendLine(string.Format("{0}Include And Path Is Not The Same: Include: {1}, Path: {2}", Convert.ToChar(9), include, path));
                                            isCorrect = false;
                                        }
                                        else
                                        {
                                            // The HintPath is resolved against the project's
                                            // folder. The resolved path must contain rootDirectory
                                            // (without case), and the raw HintPath must contain
                                            // one of the allowed markers. For example,
                                            // '..\..\lac\Foo.dll' passes, while 'C:\Other\Foo.dll'
                                            // fails both parts. An exception from path resolution
                                            // is not caught in this loop, so it ends the pass and
                                            // is reported by CheckCopyLocal's catch.
                                            string absolutePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), path));
                                            if (!(absolutePath.IndexOf(rootDirectory, StringComparison.OrdinalIgnoreCase) >= 0 &&
                                                (path.IndexOf(LAC, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                path.IndexOf(PACKAGES, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                path.IndexOf(PACKAGES_WITHOUTDOTS, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                path.IndexOf(THIRDPARTYCOMPANYTOOLS, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                path.IndexOf(SharpWordNet, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                path.IndexOf(OSLCKMSRLDLLs, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                path.IndexOf(RQA_BLL_TESTS, StringComparison.OrdinalIgnoreCase) >= 0)))
                                            {
                                                localErrorMessage.AppendLine(string.Format("{0}Not from lac or NuGet --> {1}", Convert.ToChar(9), path));
                                                isCorrect = false;
                                            }
                                            // The referenced file must exist unless its resolved
                                            // path is under a packages or 'Deprecated Code'
                                            // folder, the project is in either not-build list, or
                                            // the hint file's name is in the x86/x64 list.
                                            if (!(File.Exists(absolutePath) ||
                                                absolutePath.IndexOf(@"\packages\", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                absolutePath.IndexOf(@"\Deprecated Code\", StringComparison.OrdinalIgnoreCase) >= 0)
                                                && !_Exception_Not_Build.Contains(Path.GetFileName(file))
                                                && !_Exception_dllOrExeWithX86AndX64.Contains(Path.GetFileName(path))
                                                && !_Exception_Not_Build_Release.Contains(Path.GetFileName(file)))
                                            {
                                                localErrorMessage.AppendLine(string.Format("{0}This reference/dll not exists --> {1}", Convert.ToChar(9), path));
                                                isCorrect = false;
                                            }
                                            if (correctByDefault && !_embedInteropTypes)
                                            {
                                                //Private
                                                XmlNode xmlNodePrivate = GetChildNode(xmlNode, PRIVATE_NODE);
                                                if (xmlNodePrivate != null)
                                                {
                                                    if (_private)
                                                        xmlNodePrivate.InnerText = (false).ToString();
                                                }
                                                else
                                                {
                                                    XmlElement elm = xmlDoc.CreateElement(PRIVATE_NODE); elm.InnerText = (false).ToString();
                                                    xmlNode.AppendChild(elm);
                                                }
                                                //SpecificVersion
                                                XmlNode xmlSpecificVersion = GetChildNode(xmlNode, "SpecificVersion");
                                                if (xmlSpecificVersion != null && _specificVersion)
                                                    xmlSpecificVersion.InnerText = (false).ToString();
                                            }
                                            // CopyLocal is flagged only when a Private element is
                                            // present and true, the reference is not an embedded
                                            // interop type, the project builds into a lac folder,
                                            // the HintPath is not a package path, and the project
                                            // path has neither Plugin nor ADDIN in it. For
                                            // example, <Private>True</Private> with
                                            // '..\lac\Foo.dll' in a project whose OutputPath is
                                            // '..\lac\' is flagged.
                                            if (!_embedInteropTypes && privateExists && _private && (!string.IsNullOrWhiteSpace(path)) && compilesToLac && path.IndexOf(PACKAGES, StringComparison.OrdinalIgnoreCase) < 0 && path.IndexOf(PACKAGES_WITHOUTDOTS, StringComparison.OrdinalIgnoreCase) < 0 && file.IndexOf(PLUGIN, StringComparison.OrdinalIgnoreCase) < 0 && file.IndexOf(ADDIN, StringComparison.OrdinalIgnoreCase) < 0)
                                            {
                                                localErrorMessage.AppendLine(string.Format("{0}CopyLocal = True --> Check it! Must be 'False' --> {1}", Convert.ToChar(9), path));
                                                isCorrect = false;
                                            }

                                            // SpecificVersion=True is flagged under the same
                                            // location and project-path rules as CopyLocal, but
                                            // regardless of EmbedInteropTypes.
                                            if (_specificVersion &&
                                                (!string.IsNullOrWhiteSpace(path)) &&
                                                compilesToLac &&
                                                path.IndexOf(PACKAGES, StringComparison.OrdinalIgnoreCase) < 0 &&
                                                path.IndexOf(PACKAGES_WITHOUTDOTS, StringComparison.OrdinalIgnoreCase) < 0 &&
                                                file.IndexOf(PLUGIN, StringComparison.OrdinalIgnoreCase) < 0 &&
                                                file.IndexOf(ADDIN, StringComparison.OrdinalIgnoreCase) < 0)
                                            {
                                                localErrorMessage.AppendLine(string.Format("{0}SpecificVersion = True --> Check it! Must be 'False' --> {1}", Convert.ToChar(9), path));
                                                isCorrect = false;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (!isSdkStyle && !isModernDotNet)
                            {
                                // An old-style project must contain at least one Reference
                                // element; SDK-style or modern-target projects may have none.
                                localErrorMessage.AppendLine(string.Format("{0}There are not References nodes in the: {1} file.", Convert.ToChar(9), file));
                                isCorrect = false;
                            }

                            // For a ProjectReference, Include is the referenced project's path
                            // relative to this project, and the Name child is checked against it
                            // the same way HintPath is. For example, Include '..\Lib\Lib.csproj'
                            // with Name 'Lib' passes.
                            if (xmlNodeListProjectReferences != null && xmlNodeListProjectReferences.Count > 0)
                            {
                                for (int index = 0; index < xmlNodeListProjectReferences.Count; index++)
                                {
                                    XmlNode xmlNode = xmlNodeListProjectReferences.Item(index);
                                    if (xmlNode == null)
                                    {
                                        localErrorMessage.AppendLine(string.Format("{0}The ProjectReference node: {1} is null.", Convert.ToChar(9), index));
                                        isCorrect = false;
                                    }
                                    else
                                    {
                                        string include = GetAttributeValue(xmlNode, Include);
                                        string path = GetChildNodeText(xmlNode, Name);
                                        bool privateExists;
                                        bool _private = GetBoolChildNodeValue(xmlNode, PRIVATE_NODE, false, out privateExists);

                                        if (HasInvalidBoolChild(xmlNode, PRIVATE_NODE))
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}Error: Cannot convert the CopyLocal String to Bool for ProjectReference: {1}", Convert.ToChar(9), include));
                                            isCorrect = false;
                                        }

                                        if (!string.IsNullOrWhiteSpace(path) && !string.IsNullOrWhiteSpace(include) && !include.Contains(Path.GetFileNameWithoutExtension(path)))
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}Include And Path Is Not The Same: Include: {1}, Path: {2}", Convert.ToChar(9), include, path));
                                            isCorrect = false;
                                        }
                                        // The referenced project file must exist once it is
                                        // resolved against this project's folder; an empty Include
                                        // skips the test.
                                        if (!string.IsNullOrWhiteSpace(include) && !File.Exists(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), include))))
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}ProjectReference not exists --> {1}", Convert.ToChar(9), include));
                                            isCorrect = false;
                                        }

                                        // Project-to-project CopyLocal is flagged under the
                                        // lac-output and Plugin/ADDIN rules, with no package-path
                                        // exemption because there is no hint path.
                                        if (privateExists && _private && compilesToLac && file.IndexOf(PLUGIN, StringComparison.OrdinalIgnoreCase) < 0 && file.IndexOf(ADDIN, StringComparison.OrdinalIgnoreCase) < 0)
                                        {
                                            localErrorMessage.AppendLine(string.Format("{0}ProjectReference CopyLocal = True --> {1}", Convert.ToChar(9), include));
                                            isCorrect = false;
                                        }
                                    }
                                }
                            }

                            // Only failing projects are written out, and each one counts once
                            // however many findings it has.
                            if (!isCorrect)
                            {
                                localErrorMessage.AppendLine();
                                errorMessage.AppendLine(localErrorMessage.ToString());
                                numberOfProjectsWithErrors += 1;
                                result = false;
                            }
                            if (correctByDefault)
                            {
                                xmlDoc.Save(file);
                                //Removed unnecessary xlmns
                                string text = File.ReadAllText(file);
                                text = Regex.Replace(
                                    text,
                                    @"<Private xmlns="""">",
                                    "<Private>",
                                    RegexOptions.None,
                                    Regex.InfiniteMatchTimeout);
                                File.WriteAllText(file, text);
                            }
                        }
                    }
                }
            }
            else
            {
                errorMessage.AppendLine("The Root Directory is null or empty.");
                return false;
            }
            return result;
        }

        /// <summary>
        /// Every file passed in counts as one error; nothing is read from the files, because their
        /// presence alone is the finding. A null or empty list, or a null builder, leaves both
        /// outputs unchanged.
        /// </summary>
        private static void CheckResources_NotToCompile(List<string> files, ref StringBuilder errorMessage, ref int numberOfProjectsWithErrors)
        {
            if (!(files?.Count > 0) ||
                errorMessage == null)
                return;

            numberOfProjectsWithErrors += files.Count;
            foreach (var file in files)
                errorMessage.AppendLine("Wrong RESOURCE setting compiliing: " + file);
        }

        #region KeyDataValues - Internal visibility
        /// <summary>
        /// Finds files whose names start with KeyDataValues26, in folders not excluded by
        /// ContainsExceptions, and passes them to the line scan below. The setup mirrors
        /// CheckCopyLocal: the builder is replaced and starts with two blank lines.
        /// </summary>
        public static void CheckKeyDataValuesInternalVisibility(string rootDirectory, ref StringBuilder errorMessage, ref int numberOfclassesWithErrors)
        {
            errorMessage = new StringBuilder();
            errorMessage.AppendLine();
            errorMessage.AppendLine();
            numberOfclassesWithErrors = 0;
            if (!string.IsNullOrWhiteSpace(rootDirectory) && Directory.Exists(rootDirectory))
            {
                List<string> allFiles = new List<string>();
                try
                {
                    string[] files = Directory.GetFiles(rootDirectory, "KeyDataValues26*.cs", SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!ContainsExceptions(file))
                                allFiles.Add(file);
                        }
                    }
                    files = Directory.GetFiles(rootDirectory, "KeyDataValues26*.vb", SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!ContainsExceptions(file))
                                allFiles.Add(file);
                        }
                    }

                    // The scan resets the count itself, so the count reflects only the files it
                    // examines.
                    ProcessKeyDataValuesInternalVisibility(rootDirectory, allFiles, ref errorMessage, ref numberOfclassesWithErrors);

                    allFiles.Clear();
                }
                catch (Exception ex)
                {
                    // A failure in the directory search or in the scan adds one to the count
                    // reached so far and stops the remaining files.
                    errorMessage.AppendLine(ex.ToString());
                    numberOfclassesWithErrors += 1;
                }
                finally
                {
                    allFiles.Clear();
                }
            }
            else
            {
                errorMessage.AppendLine("The " + rootDirectory + " directory does not exist.");
                numberOfclassesWithErrors = 1;
            }
        }

        /// <summary>
        /// A file passes as soon as any one line matches either the VB Friend NotInheritable form
        /// or the C# internal static form. Both unanchored patterns are tried on every line,
        /// whatever the file's extension. A file with no matching line adds one to the count and a
        /// message. When no files were found, only a message is written and the count stays zero.
        /// </summary>
        private static void ProcessKeyDataValuesInternalVisibility(string rootDirectory, List<string> files, ref StringBuilder errorMessage, ref int numberOfclassesWithErrors)
        {
            numberOfclassesWithErrors = 0;
            if (errorMessage == null)
                errorMessage = new StringBuilder();
            if (!string.IsNullOrEmpty(rootDirectory))
            {
                if (files != null && files.Count > 0)
                {
                    foreach (string file in files)
                    {
                        // The reader is opened outside the try, so a file that cannot be opened
                        // ends the whole scan through the caller's catch, while errors during
                        // reading are swallowed below.
                        StreamReader streamReader = new StreamReader(file);
                        string sl = string.Empty;

                        bool isCorrect = false;
                        try
                        {
                            while (streamReader.Peek() >= 0)
                            {
                                sl = streamReader.ReadLine();
                                //VB
                                string pattern = @"Friend(\s)+NotInheritable(\s)+Class(\s)+KeyDataValues26";
                                // Any non-empty run of whitespace is accepted between the
                                // keywords, for example 'Friend  NotInheritable Class
                                // KeyDataValues26'; the name has no boundary, so a longer class
                                // name that begins with it matches too.
                                if (Regex.IsMatch(sl, pattern, RegexOptions.None, Regex.InfiniteMatchTimeout))
                                {
                                    isCorrect = true;
                                    streamReader.Close();
                                    break;
                                }
                                //C#
                                pattern = @"internal(\s)+static(\s)+class(\s)+KeyDataValues26";
                                // The C# form here requires static, while the RSACryptography scan
                                // requires sealed.
                                if (Regex.IsMatch(sl, pattern, RegexOptions.None, Regex.InfiniteMatchTimeout))
                                {
                                    isCorrect = true;
                                    streamReader.Close();
                                    break;
                                }
                            }
                            // Reached only after the loop has run to end of file with no match; a
                            // read error skips this test, so that file is neither counted nor
                            // reported.
                            if (!isCorrect)
                            {
                                numberOfclassesWithErrors += 1;
                                errorMessage.AppendLine("The class: '" + file + "' has not been created correctly. Check class definition.");
                            }
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    errorMessage.AppendLine("Not files found in '" + rootDirectory + "'");
                }
            }
            else
            {
                errorMessage.AppendLine("The Root Directory is null or empty.");
            }
        }
        #endregion

        #region RSACryptography - Internal visibility
        /// <summary>
        /// Same flow as the KeyDataValues check, but it searches for files named exactly
        /// RSACryptography.cs or RSACryptography.vb.
        /// </summary>
        public static void CheckRSACryptographyInternalVisibility(string rootDirectory, ref StringBuilder errorMessage, ref int numberOfclassesWithErrors)
        {
            errorMessage = new StringBuilder();
            errorMessage.AppendLine();
            errorMessage.AppendLine();
            numberOfclassesWithErrors = 0;
            if (!string.IsNullOrWhiteSpace(rootDirectory) && Directory.Exists(rootDirectory))
            {
                List<string> allFiles = new List<string>();
                try
                {
                    string[] files = Directory.GetFiles(rootDirectory, CS_RSACryptography, SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!ContainsExceptions(file))
                                allFiles.Add(file);
                        }
                    }
                    files = Directory.GetFiles(rootDirectory, VB_RSACryptography, SearchOption.AllDirectories);
                    if (files != null &&
                        files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!ContainsExceptions(file))
                                allFiles.Add(file);
                        }
                    }

                    ProcessRSACryptographyInternalVisibility(rootDirectory, allFiles, ref errorMessage, ref numberOfclassesWithErrors);

                    allFiles.Clear();
                }
                catch (Exception ex)
                {
                    errorMessage.AppendLine(ex.ToString());
                    numberOfclassesWithErrors += 1;
                }
                finally
                {
                    allFiles.Clear();
                }
            }
            else
            {
                errorMessage.AppendLine("The " + rootDirectory + " directory does not exist.");
                numberOfclassesWithErrors = 1;
            }
        }

        /// <summary>
        /// Same line scan as the KeyDataValues version, using the sealed and NotInheritable
        /// patterns from the constants; either pattern is accepted in a file of either language.
        /// </summary>
        private static void ProcessRSACryptographyInternalVisibility(string rootDirectory, List<string> files, ref StringBuilder errorMessage, ref int numberOfclassesWithErrors)
        {
            numberOfclassesWithErrors = 0;
            if (errorMessage == null)
                errorMessage = new StringBuilder();
            if (!string.IsNullOrEmpty(rootDirectory))
            {
                if (files != null && files.Count > 0)
                {
                    foreach (string file in files)
                    {
                        // As in the KeyDataValues scan, a failure to open the file escapes to the
                        // caller's catch, and read errors are swallowed by the empty catch.
                        StreamReader streamReader = new StreamReader(file);
                        string sl = string.Empty;

                        bool isCorrect = false;
                        try
                        {
                            while (streamReader.Peek() >= 0)
                            {
                                sl = streamReader.ReadLine();
                                //VB
                                if (Regex.IsMatch(sl, VB_RSACryptography_Pattern, RegexOptions.None, Regex.InfiniteMatchTimeout))
                                {
                                    isCorrect = true;
                                    streamReader.Close();
                                    break;
                                }
                                //C#
                                if (Regex.IsMatch(sl, CS_RSACryptography_Pattern, RegexOptions.None, Regex.InfiniteMatchTimeout))
                                {
                                    isCorrect = true;
                                    streamReader.Close();
                                    break;
                                }
                            }
                            if (!isCorrect)
                            {
                                numberOfclassesWithErrors += 1;
                                errorMessage.AppendLine("The class: '" + file + "' has not been created correctly. Check class definition.");
                            }
                        }
                        catch (Exception) { }
                    }
                }
                else
                {
                    errorMessage.AppendLine("Not files found in '" + rootDirectory + "'");
                }
            }
            else
            {
                errorMessage.AppendLine("The Root Directory is null or empty.");
            }
        }
        #endregion

        /// <summary>
        /// True when the root element has a non-blank Sdk attribute, for example &lt;Project
        /// Sdk="Microsoft.NET.Sdk"&gt;; a null document or a missing root gives false.
        /// </summary>
        private static bool IsSdkStyleProject(XmlDocument doc)
        {
            if (doc?.DocumentElement == null)
                return false;

            var sdkAtt = doc.DocumentElement.Attributes["Sdk"];
            return sdkAtt != null && !string.IsNullOrWhiteSpace(sdkAtt.Value);
        }

        /// <summary>
        /// Joins the first TargetFramework and the first TargetFrameworks text with ';' and
        /// lowercases the result, then tests for netstandard or netcoreapp anywhere, or for 'net'
        /// plus a version at the start or after a ';'. For example, 'net6.0' matches the first
        /// pattern, and 'netstandard2.0;netcoreapp3.1' the substring tests. With neither element
        /// the text is just ';', which gives false.
        /// </summary>
        private static bool IsModernDotNetProject(XmlDocument doc)
        {
            string tf = GetFirstNodeText(doc, "TargetFramework");
            string tfs = GetFirstNodeText(doc, "TargetFrameworks");

            string target = (tf + ";" + tfs).ToLowerInvariant();
            return target.Contains("netstandard")
                || target.Contains("netcoreapp")
                || Regex.IsMatch(target, @"(^|;)net[5-9]\d*(\.0)?", RegexOptions.None, Regex.InfiniteMatchTimeout)
                || Regex.IsMatch(target, @"(^|;)net[1-9][0-9]+(\.0)?", RegexOptions.None, Regex.InfiniteMatchTimeout);
        }

        /// <summary>
        /// Returns the first OutputPath anywhere in the document, even one inside a conditional
        /// group, falling back to the first BaseOutputPath; when neither has text, an empty string
        /// is returned.
        /// </summary>
        private static string GetProjectOutputPath(XmlDocument doc)
        {
            string outputPath = GetFirstNodeText(doc, OUTPUTPATH_NODE);
            if (!string.IsNullOrWhiteSpace(outputPath))
                return outputPath;

            string baseOutputPath = GetFirstNodeText(doc, "BaseOutputPath");
            if (!string.IsNullOrWhiteSpace(baseOutputPath))
                return baseOutputPath;

            return string.Empty;
        }

        /// <summary>
        /// True if the first OutputPath, BaseOutputPath or OutDir contains 'lac' in any case,
        /// tested as a plain substring, so '..\lac\' and 'bin\Release\lac\' both match.
        /// </summary>
        private static bool ProjectCompilesToLac(XmlDocument doc)
        {
            if (doc == null)
                return false;

            string outputPath = GetFirstNodeText(doc, OUTPUTPATH_NODE);
            string baseOutputPath = GetFirstNodeText(doc, "BaseOutputPath");
            string outDir = GetFirstNodeText(doc, "OutDir");

            return ContainsLac(outputPath)
                || ContainsLac(baseOutputPath)
                || ContainsLac(outDir);
        }

        /// <summary>
        /// Null or blank values count as not pointing at a lac folder.
        /// </summary>
        private static bool ContainsLac(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            return value.IndexOf("lac", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Matches the element name exactly, anywhere in the document, and returns the first
        /// match's InnerText, which includes the text of nested elements. A null document or no
        /// match gives an empty string instead of null, so callers can concatenate or test it
        /// without null checks.
        /// </summary>
        private static string GetFirstNodeText(XmlDocument doc, string nodeName)
        {
            if (doc == null)
                return string.Empty;

            var nodes = doc.GetElementsByTagName(nodeName);
            if (nodes == null || nodes.Count == 0)
                return string.Empty;

            return nodes.Item(0)?.InnerText ?? string.Empty;
        }

        /// <summary>
        /// Searches direct children only and returns the first one whose name equals childName,
        /// ignoring case under the current culture; text and comment nodes have names such as
        /// '#text', which never equal the element names passed in.
        /// </summary>
        private static XmlNode GetChildNode(XmlNode node, string childName)
        {
            if (node?.ChildNodes == null)
                return null;

            foreach (XmlNode child in node.ChildNodes)
            {
                if (child != null && string.Compare(child.Name, childName, true) == 0)
                    return child;
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for a missing child, so callers cannot tell a missing child from
        /// an empty one.
        /// </summary>
        private static string GetChildNodeText(XmlNode node, string childName)
        {
            return GetChildNode(node, childName)?.InnerText ?? string.Empty;
        }

        private static bool HasChildNode(XmlNode node, string childName)
        {
            return GetChildNode(node, childName) != null;
        }

        /// <summary>
        /// Attribute lookup by exact, case-sensitive name, unlike child lookup; a missing attribute
        /// or a node with no attributes gives an empty string.
        /// </summary>
        private static string GetAttributeValue(XmlNode node, string attributeName)
        {
            if (node?.Attributes == null)
                return string.Empty;

            var attribute = node.Attributes.GetNamedItem(attributeName);
            return attribute?.Value ?? string.Empty;
        }

        /// <summary>
        /// exists is true whenever the child element is present, even if its text fails to parse.
        /// For example, &lt;Private&gt;yes&lt;/Private&gt; gives exists=true and returns
        /// defaultValue.
        /// </summary>
        private static bool GetBoolChildNodeValue(XmlNode node, string childName, bool defaultValue, out bool exists)
        {
            exists = false;
            var child = GetChildNode(node, childName);
            if (child == null)
                return defaultValue;

            exists = true;

            bool parsed;
            if (!bool.TryParse(child.InnerText, out parsed))
                return defaultValue;

            return parsed;
        }

        /// <summary>
        /// True only for a child that is present but whose text bool.TryParse rejects, such as an
        /// empty element or '1'; a missing child is not counted as invalid.
        /// </summary>
        private static bool HasInvalidBoolChild(XmlNode node, string childName)
        {
            var child = GetChildNode(node, childName);
            if (child == null)
                return false;

            bool parsed;
            return !bool.TryParse(child.InnerText, out parsed);
        }
        #endregion
    }
}
