using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Core
{
	/// <summary>
	/// Helper class to check some properties on dll inside a folder
	/// </summary>
	public sealed class DLLChecker
	{
		#region Internal helpers

		/// <summary>
		/// Both lists are built on first use by their properties, so read them through the
		/// properties and not through these fields.
		/// </summary>
		private static HashSet<string> _excludedAssemblies;
		private static List<string> _ExcludedAssembliesButNeeded;

		private static HashSet<string> ExcludedAssemblies
		{
			get
			{
				if (_excludedAssemblies == null)
				{
					// An entry has to equal, ignoring case, the whole path below the lac or lac
					// x64 folder (the ofuscado folders included). A file inside a subfolder
					// therefore needs that subfolder in its entry.
					_excludedAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
					{
						"kuromoji-0.9.dll",
						"cake.utilities.tester.exe",
						"filecontentreplacement.exe",
						"knowledgecrawler.exe",
						"SesWindchillBridgex86.dll",
						"SesWindchillBridgex64.dll",
						"devexpressupdater.exe",
						"reusedesign.icons.dll",
  						"cake.next.domain.dll",
  						"cake.next.infrastructure.dll",
						"llm.sesskfunctions.commonassets.dll",
						"llm.sesskfunctions.serverside.dll",
						"llm.sesskfunctions.clientside.dll",
  						"llm.sesskfunctions.serverside.dll",
					};
				}
				return _excludedAssemblies;
			}
		}

		/// <summary>
		/// This set uses the default case-sensitive comparer and is matched against the path below
		/// the folder exactly as written. Listed files have their JIT and edit-and-continue checks
		/// counted as passed.
		/// </summary>
		private static readonly HashSet<string> NotOptimizableAssembliesInRelease = new HashSet<string>
		{
			"Rqa.Authoring.Library.Client.Excel.Plugin.dll",
			"Rqa.Authoring.Library.Client.Word.Plugin.dll",
		};

		private static List<string> ExcludedAssembliesButNeeded
		{
			get
			{
				if (_ExcludedAssembliesButNeeded == null)
				{
					// Each entry is matched as a case-insensitive substring of the file name
					// with its extension. A short entry such as "lk" matches every name that
					// contains those letters.
					_ExcludedAssembliesButNeeded = new List<string>
					{
						"flmlib",
						"ikvm",
						"jacob",
						"lk",
						"7z",
						"psexec",
						"FCCNetClientProxy40",
						"cake.next.domain.dll",
						"cake.next.infrastructure.dll",
  						"llm.sesskfunctions.commonassets.dll",
						"llm.sesskfunctions.serverside.dll",
						"llm.sesskfunctions.clientside.dll",
						"llm.sesskfunctions.serverside.dll",
					};
				}
				return _ExcludedAssembliesButNeeded;
			}
		}

		/// <summary>
		/// A file that fails to load is reported as 64-bit. A blank or missing path, a file from
		/// another company, or an assembly with no modules gives false.
		/// </summary>
		public static bool IsAssemblyCompiledInX64(string assemblyFullPath)
		{
			bool is64Bit = false;

			if (!string.IsNullOrWhiteSpace(assemblyFullPath) && File.Exists(assemblyFullPath))
			{
				Assembly assembly = null;
				try
				{
					assembly = Assembly.LoadFile(assemblyFullPath);
				}
				catch (Exception)
				{
					is64Bit = true;
				}

				if (assembly != null)
				{
					// Only files whose version-info company name equals MiviDor, ignoring case,
					// are inspected.
					var fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

					if (string.Compare(fileVersionInfo?.CompanyName, MiviDor, true) == 0)
					{
						var modules = assembly.GetModules(false);

						if (modules.Length > 0)
						{
							// The machine type comes from the first module. IA64 and AMD64 count
							// as 64-bit; I386 does not.
							modules[0].GetPEKind(out var peKind, out var machine);
							is64Bit = machine == ImageFileMachine.IA64 || machine == ImageFileMachine.AMD64;
						}
					}
				}
			}

			return is64Bit;
		}
		#endregion

		#region Public Members
		private const string MiviDor = "the reuse company";

		/// <summary>
		/// Checks the integrity of the DLL located at the specified path by verifying platform compliance, release configuration, and debug settings.
		/// </summary>
		/// <param name="assemblyFullPath">The full path to the assembly (DLL or EXE) to be checked.</param>
		/// <param name="containsBinProbablyIsAWebService"><c>true</c> if the executable is compiled with AnyCPU instruction but containes "Bin" in the path.</param>
		/// <param name="logError">A reference to a <see cref="StringBuilder"/> instance that collects error messages if platform or configuration mismatches are found. If <see langword="null"/>, a new <see
		/// cref="StringBuilder"/> will be passed back.</param>
		/// <param name="processorArchitecture">The expected processor architecture for the assembly (e.g., "x86" or "Any CPU"). Comparison is case-insensitive.</param>
		/// <returns>The number of problems found; 0 if the assembly passes all checks.</returns>
		public static int CheckDLL(string assemblyFullPath, bool containsBinProbablyIsAWebService, ref StringBuilder logError, string processorArchitecture)
		{
			// The platform result is dropped, so the caller gets only the number of problems.
			bool isPlatformCorrect = false;
			return CheckDLL(assemblyFullPath, containsBinProbablyIsAWebService, ref logError, processorArchitecture, ref isPlatformCorrect);
		}

		/// <summary>
		/// Check if the assembly (DLL or EXE) is correct
		/// </summary>
		/// <param name="assemblyFullPath">full path of the assembly</param>
		/// <param name="containsBinProbablyIsAWebService"><c>true</c> if the executable is compiled with AnyCPU instruction but containes "Bin" in the path.</param>
		/// <param name="processorArchitecture">the expected processor architecture (x86 or AnyCPU)</param>
		/// <returns><c>true</c> if the file has the correct processor architecture</returns>
		public static bool CheckDLL(string assemblyFullPath, bool containsBinProbablyIsAWebService, string processorArchitecture)
		{
			bool isPlatformCorrect = false;
			var logError = new StringBuilder();
			CheckDLL(assemblyFullPath, containsBinProbablyIsAWebService, ref logError, processorArchitecture, ref isPlatformCorrect);

			return isPlatformCorrect;
		}

		/// <summary>
		/// Checks the integrity and configuration of a .NET assembly file using specified criteria.
		/// </summary>
		/// <remarks>This method performs several validation steps, including checking the assembly's
		/// platform architecture, release configuration, optimization status, and debugging symbol settings. Any
		/// detected issues are appended to the log error builder for later review. The method is designed
		/// for use in build or deployment validation scenarios where assembly integrity is critical.</remarks>
		/// <param name="assemblyFullPath">The full path to the assembly file to check. If null or empty, nothing is checked.</param>
		/// <param name="containsBinProbablyIsAWebService"><c>true</c> if the executable is compiled with AnyCPU instruction but containes "Bin" in the path.</param>
		/// <param name="logError">A reference to a <see cref="StringBuilder"/> instance that collects error messages found during validation.
		/// If <see langword="null"/>, a new instance will be used internally.</param>
		/// <param name="processorArchitecture">The expected processor architecture of the assembly (e.g., "x86" or "Any CPU"). Comparison is
		/// case-insensitive.</param>
		/// <param name="isPlatformCorrect">Set to a value indicating whether the assembly's platform architecture matches
		/// the specified value; left unchanged if the assembly is not one of the company's assemblies.</param>
		/// <returns>The number of problems found; 0 if the assembly passes all checks.</returns>
		public static int CheckDLL(string assemblyFullPath, bool containsBinProbablyIsAWebService, ref StringBuilder logError, string processorArchitecture, ref bool isPlatformCorrect)
		{
			// resultToPrint gets at most one entry, for this one path, so the method returns 0 or
			// 1.
			int numberOfErrors = 0;
			var resultToPrint = new HashSet<Tuple<bool, bool, bool, bool, bool, string>>();

			if (logError == null)
			{
				logError = new StringBuilder();
			}

			if (!string.IsNullOrWhiteSpace(assemblyFullPath))
			{
				try
				{
					// Takes everything after "\lac\" or "\lac ofuscado\" in lower case. When there
					// is no match the value is empty, and it is then looked up like any other
					// name.
					var matchLac = Regex.Match(assemblyFullPath, @"(?<=\\lac\\|\\lac ofuscado\\)(.*)", RegexOptions.IgnoreCase).Value.ToLowerInvariant();
					var matchLacX64 = Regex.Match(assemblyFullPath, @"(?<=\\lac x64\\|\\lac x64 ofuscado\\)(.*)", RegexOptions.IgnoreCase).Value.ToLowerInvariant();
					var isExcludedX86 = ExcludedAssemblies.Contains(matchLac);
					var isExcludedX64 = ExcludedAssemblies.Contains(matchLacX64);

					if (!isExcludedX86 && !isExcludedX64)
					{

						// If the load fails, the catch below decides whether the failure is
						// logged.
						var assembly = Assembly.LoadFile(assemblyFullPath);


						if (assembly != null)
						{
							var fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

							if (string.Compare(fileVersionInfo?.CompanyName, MiviDor, true) == 0)
							{
								// Set before the architecture checks. For an expected value other
								// than "x86" or "Any CPU" it stays true. For "Any CPU" it becomes
								// false unless the file is AnyCPU.
								isPlatformCorrect = true;
								var modules = assembly.GetModules(false);

								if (modules.Length > 0)
								{
									modules[0].GetPEKind(out var peKind, out var machine);
								
									var isX64 = machine == ImageFileMachine.IA64 || machine == ImageFileMachine.AMD64;
									// I386 with ILOnly alone is AnyCPU. I386 with any other flags,
									// for example ILOnly plus Required32Bit, counts as 32-bit.
									var isAnyCPU = machine == ImageFileMachine.I386 && peKind == PortableExecutableKinds.ILOnly;
									var is32Bit = machine == ImageFileMachine.I386 && peKind != PortableExecutableKinds.ILOnly;

									// These Contains calls are case-sensitive, unlike the regexes
									// above. Each one rules out the longer folder names, because
									// "lac x64 ofuscado" also contains "lac x64" and "lac".
									var isNotObfuscatedX86 = assemblyFullPath.Contains("lac") && !assemblyFullPath.Contains("lac ofuscado") && !assemblyFullPath.Contains("lac x64") && !assemblyFullPath.Contains("lac x64 ofuscado");
									var isObfuscatedX86 = assemblyFullPath.Contains("lac ofuscado") && !assemblyFullPath.Contains("lac x64 ofuscado");
									var isNotObfuscatedX64 = assemblyFullPath.Contains("lac x64") && !assemblyFullPath.Contains("lac x64 ofuscado");
									var isObfuscatedX64 = assemblyFullPath.Contains("lac x64 ofuscado");

									if (string.Compare(processorArchitecture, "x86", true) == 0)
									{
										// An AnyCPU file passes. A 32-bit file passes in an x86 folder
										// or a web service, and a 64-bit file in an x64 folder or a web
										// service.
										isPlatformCorrect = ((isNotObfuscatedX86 || isObfuscatedX86 ||  containsBinProbablyIsAWebService) && is32Bit)
															|| ((isObfuscatedX64 || isNotObfuscatedX64 || containsBinProbablyIsAWebService) &&  isX64) || isAnyCPU;
									}
									else if (string.Compare(processorArchitecture, "Any CPU", true) == 0 && !isAnyCPU)
									{
										isPlatformCorrect = false;
									}
								
									// The lookup is done once for the x86 folders and once for
									// the x64 folders.
									bool isNotOptimizableInRelease = NotOptimizableAssembliesInRelease.Contains(Regex.Match(assemblyFullPath, @"(?<=\\lac\\|\\lac ofuscado\\)(.*)").Value);

									if (!isNotOptimizableInRelease)
									{
										isNotOptimizableInRelease = NotOptimizableAssembliesInRelease.Contains(Regex.Match(assemblyFullPath, @"(?<=\\lac x64\\|\\lac x64 ofuscado\\)(.*)").Value);
									}

									// Without a DebuggableAttribute all four flags stay false, so
									// the file is always reported.
									var debugAttribute = assembly.GetCustomAttributes(false).OfType<DebuggableAttribute>().FirstOrDefault();

									bool isIgnoreSymbolStoreSequencePoints;
									bool isJITTrackingDisabled;
									bool isJITOptimizerEnabled;
									bool isEditAndContinueDisabled;

									if (debugAttribute != null)
									{
										// Passes when sequence points are ignored or JIT tracking
										// is off.
										isIgnoreSymbolStoreSequencePoints = debugAttribute.DebuggingFlags.HasFlag(DebuggableAttribute.DebuggingModes.IgnoreSymbolStoreSequencePoints) || !debugAttribute.IsJITTrackingEnabled;

										if (!isNotOptimizableInRelease)
										{
											// Each flag is inverted, so true means the state
											// expected in a release build.
											isJITTrackingDisabled = !debugAttribute.IsJITTrackingEnabled;
											isJITOptimizerEnabled = !debugAttribute.IsJITOptimizerDisabled;
											isEditAndContinueDisabled = !debugAttribute.DebuggingFlags.HasFlag(DebuggableAttribute.DebuggingModes.EnableEditAndContinue);
										}
										else
										{
											isJITTrackingDisabled = true;
											isJITOptimizerEnabled = true;
											isEditAndContinueDisabled = true;
										}
									}
									else
									{
										isIgnoreSymbolStoreSequencePoints = false;
										isJITTrackingDisabled = false;
										isJITOptimizerEnabled = false;
										isEditAndContinueDisabled = false;
									}

									// The tuple order (platform, release, optimized, sequence
									// points, edit and continue, path) must match the labels
									// written in AddError.
									if (!isPlatformCorrect || !isJITTrackingDisabled || !isJITOptimizerEnabled || !isIgnoreSymbolStoreSequencePoints || !isEditAndContinueDisabled)
									{
										resultToPrint.Add(new Tuple<bool, bool, bool, bool, bool, string>(isPlatformCorrect, isJITTrackingDisabled, isJITOptimizerEnabled, isIgnoreSymbolStoreSequencePoints, isEditAndContinueDisabled, assemblyFullPath));
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Files that are not .NET assemblies, or that were built for another
					// processor, are skipped without logging. The check matches on the exception
					// text, so it depends on the language of the runtime messages.
					if (!ex.ToString().Contains("The module was expected to contain an assembly manifest") &&
					    !ex.ToString().Contains("This assembly was compiled for a different processor"))
					{
						logError.AppendLine(assemblyFullPath);
						logError.AppendLine(ex.ToString());
					}
				}
			}

			if (resultToPrint != null && resultToPrint.Count > 0)
			{
				AddError(resultToPrint, ref logError);
			}

			if (resultToPrint != null)
				numberOfErrors = resultToPrint.Count;

			return numberOfErrors;
		}

		/// <summary>
		/// Adds error details to the specified log builder if any issues are found in the result set.
		/// </summary>
		/// <remarks>This method appends a formatted summary of error conditions and affected file paths
		/// to the log builder. Only error conditions (represented by false flags in the tuple) are included in the log.
		/// The method returns false, regardless of input, and does not indicate the presence of errors.</remarks>
		/// <param name="resultToPrint">A collection of tuples, each containing boolean flags representing various error conditions and the
		/// corresponding file path string. Flags set to false are logged as errors.</param>
		/// <param name="logError">A reference to a StringBuilder instance to which error information is appended.</param>
		/// <returns>false in all cases.</returns>
		private static bool AddError(HashSet<Tuple<bool, bool, bool, bool, bool, string>> resultToPrint, ref StringBuilder logError)
		{
			// Always returns false. Callers learn about problems only from the text added to
			// logError.
			bool result = false;

			if (resultToPrint != null)
			{
				// A blank line separates this block from earlier log content. Only the failed
				// flags are printed, and the DLL line always closes each entry.
				logError.AppendLine();
				foreach (var item in resultToPrint)
				{
					if (!item.Item1)
					{
						logError.AppendLine($"                     Is Platform Correct: {item.Item1}");
					}

					if (!item.Item2)
					{
						logError.AppendLine($"                              Is Release: {item.Item2}");
					}

					if (!item.Item3)
					{
						logError.AppendLine($"                            Is Optimized: {item.Item3}");
					}

					if (!item.Item4)
					{
						logError.AppendLine($"  Is Ignore Symbol Store Sequence Points: {item.Item4}");
					}

					if (!item.Item5)
					{
						logError.AppendLine($"           Is Edit and continue Disabled: {item.Item5}");
					}

					logError.AppendLine($"                                     DLL: " + item.Item6);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the DLL files of the directory (and its sub-directories) that are compiled as AnyCPU or listed as needed.
		/// </summary>
		/// <param name="directoryPath">Full path of the directory to scan.</param>
		/// <returns>The paths of the DLL files found.</returns>
		public static IEnumerable<string> GetAllAnyCPUFiles(string directoryPath)
		{
			// The elapsed time and the file count are written to the console on every call,
			// including when the folder is missing.
			Stopwatch sw = new Stopwatch();

			sw.Start();

			HashSet<string> anyCPUFiles = new HashSet<string>();
			int numberOfFilesProcessed = 0;

			if (!string.IsNullOrWhiteSpace(directoryPath) && Directory.Exists(directoryPath))
			{
				// Scans every subfolder. Load failures are swallowed inside ProcessFiles, but an
				// unreadable folder makes GetFiles throw out of this method.
				foreach (string item in Directory.GetFiles(directoryPath, "*.dll", SearchOption.AllDirectories))
				{
					ProcessFiles(item, anyCPUFiles, ref numberOfFilesProcessed);
				}
			}

			sw.Stop();

			Console.WriteLine($"Time: {sw.Elapsed.TotalMilliseconds} ms for {numberOfFilesProcessed} files.");

			return anyCPUFiles;
		}

		/// <summary>
		/// Checks the platform of the specified file and adds it to the collection when required.
		/// </summary>
		/// <remarks>If the file name does not match any entry of 'ExcludedAssembliesButNeeded', the file's
		/// portable executable (PE) metadata is examined and the file is added to 'anyCPUFiles' when it is compiled
		/// as I386 ILOnly (AnyCPU). If the file name matches an entry, the file is added unless its path contains
		/// "FlmLib". 'numberOfFilesProcessed' is incremented for every existing file.</remarks>
		/// <param name="path">The path to the file to check.</param>
		/// <param name="anyCPUFiles">A collection to which the specified file path is added if the file meets the platform requirements. Cannot be
		/// null.</param>
		/// <param name="numberOfFilesProcessed">A reference to an integer that is incremented by 1 when the file exists.</param>
		private static void ProcessFiles(string path, HashSet<string> anyCPUFiles, ref int numberOfFilesProcessed)
		{
			if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
			{
				// True when any entry appears in the file name. Such files are added without being
				// loaded.
				var isExcludedButNeeded = ExcludedAssembliesButNeeded?.Where(item => Path.GetFileName(path).ToLowerInvariant().Contains(item.ToLowerInvariant())).Count() > 0;
			
				if (isExcludedButNeeded == false)
				{
					try
					{
						// Any load failure leaves the file out of the result. The file still
						// counts as processed.
						var assembly = Assembly.LoadFile(path);
						var modules = assembly.GetModules(false);

						if (modules != null && modules.Length > 0)
						{
							modules[0].GetPEKind(out var peKind, out var machine);

							if (machine == ImageFileMachine.I386 && peKind == PortableExecutableKinds.ILOnly)
							{
								anyCPUFiles.Add(path);
							}
						}
					}
					catch
					{
					}
				}
				else
				{
					// This test is case-sensitive, so a path holding "flmlib" in another case is
					// still added.
					if (!path.Contains("FlmLib"))// that file needs to be 64 bit compatible !
					{
						anyCPUFiles.Add(path);
					}
				}

				// Counted for every existing file, whether it was added or not.
				numberOfFilesProcessed++;
			}
		}

		/// <summary>
		/// Gets the path to the lac folder in Applications
		/// </summary>
		public static string GetLACPath()
		{
			return GetPath("lac");
		}

		/// <summary>
		/// Gets the path to the lac X64 folder in Applications
		/// </summary>
		public static string GetLACX64Path()
		{
			return GetPath("lac x64");
		}

		/// <summary>
		/// Gets the path to the given folder, searched from the executing assembly's folder up to four levels above
		/// </summary>
		public static string GetPath(string folderName)
		{
			// Tries the folder itself and then up to four parent levels. If none of them exists,
			// the last candidate is returned anyway, so callers must check that it exists. An
			// empty Location leaves currentPath null, and Path.Combine then throws.
			var currentPath = Assembly.GetExecutingAssembly()?.Location;

			if (!string.IsNullOrWhiteSpace(currentPath))
			{
				currentPath = Path.GetDirectoryName(currentPath);
			}

			var lac1 = Path.Combine(@"./", folderName);
			var lac2 = Path.Combine(@"./../", folderName);
			var lac3 = Path.Combine(@"./../../", folderName);
			var lac4 = Path.Combine(@"./../../../", folderName);
			var lac5 = Path.Combine(@"./../../../../", folderName);

			var lacPath = Path.GetFullPath(Path.Combine(currentPath, lac1));


			if (!Directory.Exists(lacPath))
			{
				lacPath = Path.GetFullPath(Path.Combine(currentPath, lac2));
			}

			if (!Directory.Exists(lacPath))
			{
				lacPath = Path.GetFullPath(Path.Combine(currentPath, lac3));
			}

			if (!Directory.Exists(lacPath))
			{
				lacPath = Path.GetFullPath(Path.Combine(currentPath, lac4));
			}

			if (!Directory.Exists(lacPath))
			{
				lacPath = Path.GetFullPath(Path.Combine(currentPath, lac5));
			}

			return lacPath;
		}
		#endregion
	}
}
