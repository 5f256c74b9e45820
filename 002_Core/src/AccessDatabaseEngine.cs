/*
 * Checks whether the Access Database Engine is installed, and in which version and bitness, by
 * reading HKLM registry values and Office install folders. Each public method is a separate,
 * stateless probe. Each one looks in both the 32-bit and 64-bit registry views, or in both Program
 * Files folders, so the result does not depend on the bitness of the running process. Registry
 * probes go through RegistryValueExists, and folder probes go through CheckInstallationDirectory.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Core;

public static class AccessDatabaseEngine
{
    private const string RegistryPath2010 = "SOFTWARE\\Microsoft\\Office\\14.0\\Access Connectivity Engine\\InstallRoot";

    private const string RegistryPath2016 = "SOFTWARE\\Microsoft\\Office\\16.0\\Access Connectivity Engine\\InstallRoot";

    private const string OdbcRegistryPath = "SOFTWARE\\ODBC\\ODBCINST.INI\\Microsoft Access Driver (*.mdb, *.accdb)";

    private const string RegistryInstallPathValue = "Path";

    private const string RegistryApiLevelValue = "APILevel";

    private const string DirectoryPath2016 = "Microsoft Office\\Office16\\1033";

    private const string DirectoryPath2010 = "Microsoft Office\\Office14\\1033";

    public static AccessDatabaseEngineVersionEnum GetDatabaseEngineRuntimeVersion()
    {
        // Engine 14.0 is checked first. If both 14.0 and 16.0 are registered, the result is v2010,
        // not v2016.
        bool hasValue2010X = RegistryValueExists(RegistryView.Registry32, "SOFTWARE\\Microsoft\\Office\\14.0\\Access Connectivity Engine\\InstallRoot", "Path");
        bool hasValue2010X2 = RegistryValueExists(RegistryView.Registry64, "SOFTWARE\\Microsoft\\Office\\14.0\\Access Connectivity Engine\\InstallRoot", "Path");
        if (hasValue2010X || hasValue2010X2)
        {
            return AccessDatabaseEngineVersionEnum.v2010;
        }
        bool hasValue2016X = RegistryValueExists(RegistryView.Registry32, "SOFTWARE\\Microsoft\\Office\\16.0\\Access Connectivity Engine\\InstallRoot", "Path");
        bool hasValue2016X2 = RegistryValueExists(RegistryView.Registry64, "SOFTWARE\\Microsoft\\Office\\16.0\\Access Connectivity Engine\\InstallRoot", "Path");
        if (hasValue2016X || hasValue2016X2)
        {
            return AccessDatabaseEngineVersionEnum.v2016;
        }
        return AccessDatabaseEngineVersionEnum.None;
    }

    public static AccessDatabaseEngineEnum GetDatabaseEngineRuntime()
    {
        // The ODBC driver's APILevel value is present only in the registry view of the bitness the
        // driver was installed for. Finding it in both views means both a 32-bit and a 64-bit
        // driver are present.
        bool hasValue32x = RegistryValueExists(RegistryView.Registry32, "SOFTWARE\\ODBC\\ODBCINST.INI\\Microsoft Access Driver (*.mdb, *.accdb)", "APILevel");
        bool hasValue64x = RegistryValueExists(RegistryView.Registry64, "SOFTWARE\\ODBC\\ODBCINST.INI\\Microsoft Access Driver (*.mdb, *.accdb)", "APILevel");
        if (hasValue32x && hasValue64x)
        {
            return AccessDatabaseEngineEnum.Both;
        }
        if (hasValue32x)
        {
            return AccessDatabaseEngineEnum.x86;
        }
        if (hasValue64x)
        {
            return AccessDatabaseEngineEnum.X64;
        }
        return AccessDatabaseEngineEnum.None;
    }

    public static AccessDatabaseEngineEnum GetLastInstalledAccessDatabaseEngine()
    {
        // The result stays None when none of the four folders exists.
        AccessDatabaseEngineEnum result = AccessDatabaseEngineEnum.None;
        DateTime highestDate = DateTime.MinValue;
        string x86Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        string x64Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        // The probe order matters. A later folder replaces the result only if its last write time
        // is strictly newer, so on a tie the earlier probe wins: Office16 before Office14, and x86
        // before x64.
        CheckInstallationDirectory(x86Path, "Microsoft Office\\Office16\\1033", AccessDatabaseEngineEnum.x86, ref highestDate, ref result);
        CheckInstallationDirectory(x64Path, "Microsoft Office\\Office16\\1033", AccessDatabaseEngineEnum.X64, ref highestDate, ref result);
        CheckInstallationDirectory(x86Path, "Microsoft Office\\Office14\\1033", AccessDatabaseEngineEnum.x86, ref highestDate, ref result);
        CheckInstallationDirectory(x64Path, "Microsoft Office\\Office14\\1033", AccessDatabaseEngineEnum.X64, ref highestDate, ref result);
        return result;
    }

    private static bool RegistryValueExists(RegistryView registryView, string registryPath, string valueName)
    {
        using RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView);
        using RegistryKey key = baseKey.OpenSubKey(registryPath);
        // A missing key gives a null from OpenSubKey, and a missing value gives a null from
        // GetValue. Both cases return false instead of throwing.
        return key?.GetValue(valueName) != null;
    }

    private static void CheckInstallationDirectory(string basePath, string relativePath, AccessDatabaseEngineEnum architecture, ref DateTime highestDate, ref AccessDatabaseEngineEnum result)
    {
        // GetFolderPath returns an empty string for a folder the system does not have, so that
        // base path is skipped.
        if (string.IsNullOrEmpty(basePath))
        {
            return;
        }
        string installPath = Path.Combine(basePath, relativePath);
        if (!Directory.Exists(installPath))
        {
            return;
        }
        DirectoryInfo info = new DirectoryInfo(installPath);
        // The folder's last write time is used as the install date. Example: Office16 x86 written
        // at 09:00 and Office14 x64 at 10:00 gives the result X64.
        if (DateTime.Compare(info.LastWriteTime, highestDate) > 0)
        {
            highestDate = info.LastWriteTime;
            result = architecture;
        }
    }
}
