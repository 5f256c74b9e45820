/*
 * Locates installed programs through the HKEY_LOCAL_MACHINE registry hive. GetPathForExe reads the
 * default value of the program's App Paths key and, with deepSearch, falls back to scanning the
 * folders listed in PATH; FindByDisplayName walks the Uninstall subkeys for a matching display
 * name and returns its install location.
 */
using System;
using Microsoft.Win32;

namespace Core
{
	public class FileInstallationsManager
	{
		private const string Variable = "path";
		private const string keyBase = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths";

		private const string keyUninstallingBase = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

		/// <summary>
		/// the fileName without path and extension
		/// ie .Msaccess
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private static string FindExecutable(string fileName)
		{
			if (!string.IsNullOrWhiteSpace(fileName))
			{
				var path = Environment.GetEnvironmentVariable(Variable);
				if (!string.IsNullOrWhiteSpace(path) && path.Length > 0)
				{
					// fileName is appended to each folder as given, with no extension added; the
					// first folder holding a file of that exact name wins.
					string[] strArray = path.Split(new char[]
					{
						';'
					});
					if (strArray != null && strArray.Length > 0)
					{
						string filePath = null;
						foreach (var item in strArray)
						{
							filePath = System.IO.Path.Combine(item, fileName);
							if (System.IO.File.Exists(filePath))
							{
								return filePath;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Retourne le chemin d'un exécutable
		/// </summary>
		/// <param name="fileName">the fileName without path and extension, ie .Msaccess</param>
		/// <param name="deepSearch">True pour une recherche approfondie</param>
		/// <returns>le chemin</returns>
		public static string GetPathForExe(string fileName, bool deepSearch = false)
		{
			object pathValue = null;
			// The App Paths subkey is named after fileName, and its unnamed default value holds
			// the path.
			using (var key = Registry.LocalMachine.OpenSubKey($"{keyBase}\\{fileName}"))
			{
				if (key != null)
				{
					pathValue = key.GetValue(string.Empty);
				}
			}

			// Convert.ToString turns a missing value into an empty string, so without deepSearch a
			// failed lookup returns "" rather than null.
			var path = Convert.ToString(pathValue);
			if (string.IsNullOrWhiteSpace(path) && deepSearch)
			{
				path = FindExecutable(fileName);
			}

			return path;
		}


		/// <summary>
		/// Returns the InstallLocation of the first subkey whose DisplayName matches name ignoring
		/// case, which may itself be null; a subkey whose values cannot be read is skipped.
		/// </summary>
		public static string FindByDisplayName(string name)
		{
			using (var key = Registry.LocalMachine.OpenSubKey(keyUninstallingBase))
			{
				if (key == null)
				{
					return null;
				}
				string[] names = key.GetSubKeyNames();
				for (int i = 0; i < names.Length; i++)
				{
					using (RegistryKey subkey = key.OpenSubKey(names[i]))
					{
						if (subkey == null)
							continue;

						try
						{
							if (string.Compare(subkey.GetValue("DisplayName")?.ToString(), name, true) == 0)
							{
								return subkey.GetValue("InstallLocation")?.ToString();
							}
						}
						catch (Exception)
						{
							// ignored
						}
					}
				}
			}

			return null;
		}
	}
}
