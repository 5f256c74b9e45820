/*
 * Works out a display title for the running application and caches it in a static field.
 * GetCurrentExeTitle first reads an AppType metadata attribute on the entry assembly to choose
 * which CompilationModeReader call fills the title, then a RatRhapsodyType file next to the entry
 * assembly brings in another reader. If the title is still blank, it comes from the entry assembly
 * or else from the outermost caller on the stack whose company matches this assembly's company,
 * and public flags decide whether the version and architecture are appended. ServiceUtils finds
 * the Windows service name of the current process through WMI.
 */
using Core.CompilationMode;
using Core.Enums;
using Core.Logging;
using System.Management;
using System.Reflection;
using System.Windows;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Core.Properties;
using System;
using System.IO;

namespace Core.Utils
{
  public static class AppNameUtils
  {
    private const string DefaultPrivaraCompanyName = "The REUSE Company";
    public const string PRIVARACompanyName = "The REUSE Company";

    public const string AppType = "AppType";
    public const string KMApp = "KM";
    public const string RQAApp = "RQA";

    public static string CurrentExeTitle => GetCurrentExeTitle();

    /// <summary>
    /// Cached title; a blank value means it has not been worked out yet, so a blank result is
    /// looked up again on the next call.
    /// </summary>
    private static string title = string.Empty;
    private static readonly object title_mtx = new object();

    /// <summary>
    /// Read when the title is first built and on each ConcatVersion call; setting it after the
    /// title is cached leaves the cached title unchanged.
    /// </summary>
    public static bool ShowVersionInName = false;
    public static bool ShowArchitectureInName = false;
    /// <summary>
    /// GetPrivaraAssemblyFromStackTrace sets this to this assembly's company name before each
    /// search.
    /// </summary>
    private static string PrivaraCompanyName = null;

    /// <summary>
    /// Once set, ConcatVersion returns this string on every later call, whatever title or assembly
    /// is passed in.
    /// </summary>
    private static string _cachedTitleWithVersion;

    public static string GetCurrentExeTitle()
    {
      // Double-checked lock: the outer test avoids locking once a title exists, and the inner test
      // stops a thread that waited on the lock from repeating the work.
      if (string.IsNullOrWhiteSpace(title))
      {
        lock (title_mtx)
        {
          if (string.IsNullOrWhiteSpace(title))
          {
            try
            {
              RQSApp? appType = null;
              object[] metadataAssemblyAttributes = null;

              if (Assembly.GetEntryAssembly() != null)
              {
                metadataAssemblyAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyMetadataAttribute), false);

                if (metadataAssemblyAttributes != null && metadataAssemblyAttributes.Length > 0)
                {
                  // Every AppType entry is checked, so when there are several the last recognised
                  // value wins. The comparisons ignore case, so "rqa" selects RQA.
                  foreach (AssemblyMetadataAttribute metadataAttr in metadataAssemblyAttributes)
                  {
                    if (!string.IsNullOrWhiteSpace(metadataAttr.Key))
                    {
                      if (string.Compare(AppType, metadataAttr.Key, true) == 0 && !string.IsNullOrWhiteSpace(metadataAttr.Value))
                      {
                        if (string.Compare(metadataAttr.Value, RQAApp, true) == 0)
                        {
                          appType = RQSApp.RQA;
                        }
                        if (string.Compare(metadataAttr.Value, KMApp, true) == 0)
                        {
                          appType = RQSApp.KM;
                        }
                      }
                    }
                  }
                }
              }

              if (appType.HasValue)
              {
                switch (appType.Value)
                {
                  case RQSApp.RQA:
                    CompilationModeReader.ReadCompilationModeVVFromFile(ref title);
                    break;

                  case RQSApp.KM:
                    CompilationModeReader.ReadCompilationModeKMFromFile(ref title);
                    break;
                }
              }

              // Runs after the AppType step and passes the same title, so its reader acts on
              // whatever the earlier step left.
              if (Assembly.GetEntryAssembly() != null &&
                  File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "RatRhapsodyType")))
              {
                CompilationModeReader.ReadCompilationModeRatRhapsodyFromFile(ref title);
              }
            }
            catch (Exception ex)
            {
              // A failure in any reader is logged, and the assembly fallback below still runs.
              CoreLog.GetInstance().WriteException(ex);
            }

            if (string.IsNullOrWhiteSpace(title))
            {
              Assembly assembly = Assembly.GetEntryAssembly() ?? GetPrivaraAssemblyFromStackTrace();

              if (assembly != null)
              {
                title = GetTitleFromAssembly(assembly);
                if (ShowVersionInName) title = ConcatVersion(title, assembly);
              }
            }
          }
        }
      }

      return title;
    }

    /// <summary>
    /// Frames are pushed innermost first, so popping starts at the outermost caller, and the first
    /// assembly whose company matches, ignoring case, is returned. If none matches, the loop ends
    /// on the last assembly popped, the one for the innermost frame, and returns it anyway.
    /// </summary>
    public static Assembly GetPrivaraAssemblyFromStackTrace()
    {
      bool privaraAssemblyFound = false;

      Assembly resultPrivaraAssembly = null;

      StackFrame[] stackframes = new StackTrace().GetFrames();
      Assembly privaraCoreAssembly = null;

      if (stackframes.Length > 0)
      {
        privaraCoreAssembly = Assembly.GetExecutingAssembly();

        //Fallback:
        PrivaraCompanyName = DefaultPrivaraCompanyName;
        if (privaraCoreAssembly != null)
        {
          PrivaraCompanyName = GetCompanyNameFromAssembly(privaraCoreAssembly);
        }

        Stack<Assembly> assemblyStack = new Stack<Assembly>();

        for (int frameNr = 0; frameNr < stackframes.Length; frameNr++)
        {
          MethodBase frameMethod = stackframes[frameNr].GetMethod();
          assemblyStack.Push(frameMethod.Module.Assembly);
        }

        while (assemblyStack.Count > 0 && !privaraAssemblyFound)
        {
          resultPrivaraAssembly = assemblyStack.Pop();
          privaraAssemblyFound = string.Compare(GetCompanyNameFromAssembly(resultPrivaraAssembly), PrivaraCompanyName, true) == 0;
        }

        assemblyStack.Clear();
      }

      return resultPrivaraAssembly;
    }

    /// <summary>
    /// Returns the Company of the first AssemblyCompanyAttribute, inherited ones included, or null
    /// when there is none.
    /// </summary>
    public static string GetCompanyNameFromAssembly(Assembly currentAssembly)
    {
      string assemblyCompanyName = null;

      var companyAttributes = currentAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);
      if (companyAttributes != null && companyAttributes.Length > 0)
      {
        AssemblyCompanyAttribute companyAttr = (AssemblyCompanyAttribute)companyAttributes[0];
        if (companyAttr != null)
        {
          assemblyCompanyName = companyAttr.Company;
        }
      }

      return assemblyCompanyName;
    }

    /// <summary>
    /// Starts from the CodeBase file name without extension, e.g. "Tool" for a path ending in
    /// Tool.exe, and prefers the AssemblyTitle whenever it is not an empty string.
    /// </summary>
    public static string GetTitleFromAssembly(Assembly currentAssembly)
    {
      string assemblyTitle = Path.GetFileNameWithoutExtension(currentAssembly.CodeBase);

      var assemblyTitleObjects = currentAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
      if (assemblyTitleObjects != null && assemblyTitleObjects.Length > 0)
      {
        AssemblyTitleAttribute titleAttr = (AssemblyTitleAttribute)assemblyTitleObjects[0];
        if (titleAttr.Title != string.Empty)
        {
          assemblyTitle = titleAttr.Title;
        }
      }

      return assemblyTitle;
    }

    /// <summary>
    /// Follows the same pattern as GetTitleFromAssembly, so without an AssemblyFileVersion
    /// attribute the returned "version" is the file name.
    /// </summary>
    public static string GetVersionFromAssembly(Assembly currentAssembly)
    {
      string assemblyVersion = Path.GetFileNameWithoutExtension(currentAssembly.CodeBase);

      object[] assemblyFileVersionObjects = currentAssembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
      if (assemblyFileVersionObjects != null && assemblyFileVersionObjects.Length > 0)
      {
        AssemblyFileVersionAttribute fileVersionAttr = (AssemblyFileVersionAttribute)assemblyFileVersionObjects[0];
        if (fileVersionAttr.Version != string.Empty)
        {
          assemblyVersion = fileVersionAttr.Version;
        }
      }

      return assemblyVersion;
    }

    /// <summary>
    /// Returns the title unchanged unless ShowVersionInName is set; the assembly comes from the
    /// entry assembly or the call stack, as in GetCurrentExeTitle.
    /// </summary>
    public static string ConcatVersion(string title)
    {
      string result = title;

      if (ShowVersionInName)
        result = ConcatVersion(title, Assembly.GetEntryAssembly() ?? GetPrivaraAssemblyFromStackTrace());

      return result;
    }

    public static string ConcatVersion(string title, Assembly currentAssembly)
    {
      if (_cachedTitleWithVersion != null)
        return _cachedTitleWithVersion;

      string version = GetVersionFromAssembly(currentAssembly);
      // A blank version returns the title without caching it, so the next call tries again.
      if (string.IsNullOrWhiteSpace(version)) return title;
      if (ShowArchitectureInName)
      {
        _cachedTitleWithVersion = title + " - " + ArchitectureUtils.GetArchitecture() + " - " + version;
      }
      else
      {
        _cachedTitleWithVersion = title + " - " + version;
      }

      return _cachedTitleWithVersion;
    }

    /// <summary>
    /// Writes the cached title directly, without taking the lock; a blank value makes the next
    /// GetCurrentExeTitle call work the title out again.
    /// </summary>
    public static void SetCurrentAppName(string currentAppName)
    {
      title = currentAppName;
    }
  }

  public static class ServiceUtils
  {
    /// <summary>
    /// Asks WMI for a Win32_Service whose ProcessId equals this process's id and returns the first
    /// result's Name, or null when no service matches.
    /// </summary>
    public static string GetServiceName()
    {
      int pid = Process.GetCurrentProcess().Id;
      ManagementObjectSearcher searcher = new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_Service where ProcessId = {0}", pid));

      using (ManagementObjectCollection.ManagementObjectEnumerator e = searcher.Get().GetEnumerator())
      {
        if (e.MoveNext())
          return ((ManagementObject)e.Current)["Name"].ToString();
      }
      return null;
    }

    /// <summary>
    /// The out value ends as the found service name or null, and the method returns true only for a
    /// non-blank name.
    /// </summary>
    public static bool IsService(ref string serviceName)
    {
      serviceName = string.Empty;

      serviceName = ServiceUtils.GetServiceName();

      return !string.IsNullOrWhiteSpace(serviceName);
    }
  }
}
