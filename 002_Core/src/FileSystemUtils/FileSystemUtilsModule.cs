using System;
using System.IO;
using System.Linq;

namespace Core.FileSystemUtils
{
    /// <summary>
    /// Finds the most recently written file with a given name, searching each folder and all its
    /// subfolders and stepping up to parent folders.
    /// </summary>
    public static class FileSystemUtilsModule
    {
        /// <summary>
        /// This function looks utin the current path and in upper path levels, in order to find the lastly modified file with a certain file name
        /// it is useful when we work with privara and also use InstallerDll.dll to mail the user the SupportPackage button
        /// </summary>
        public static string GetLastFileWithFileNameLookupUpwards(string initialPath, string fileNameWithExtension, int lookupUpwardsLevels = 3)
        {
            return GetLastFileWithFileNameLookupUpwards(initialPath, fileNameWithExtension, 0, lookupUpwardsLevels);
        }

        private static string GetLastFileWithFileNameLookupUpwards(string initialPath, string fileNameWithExtension, int currentUpwardLevel, int maxLookupUpwardsLevels)
        {
            string filePath = String.Empty;

            //invalid directory
            if (!Directory.Exists(initialPath) || string.IsNullOrWhiteSpace(Path.GetExtension(fileNameWithExtension)))
            {
                filePath = String.Empty;
            }
            //lookup current path
            else
            {
                string[] files = null;
                try
                {
                    // With AllDirectories, a single folder that cannot be read makes the whole
                    // level return no files, and the search then moves up a level.
                    files = Directory.EnumerateFiles(initialPath, fileNameWithExtension, SearchOption.AllDirectories).ToArray();
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (Exception)
                {
                    files = null;
                }

                //some files found
                if (files != null && files.Length != 0)
                {
                    FileInfo foundItem = null;
                    foreach (string file in files)
                    {
                        FileInfo currentItem = new FileInfo(file);
                        // The newest write time wins. On a tie the file enumerated first is kept.
                        if (foundItem == null || DateTime.Compare(currentItem.LastWriteTimeUtc, foundItem.LastWriteTimeUtc) > 0)
                        {
                            foundItem = currentItem;
                        }
                    }
                    filePath = foundItem?.FullName ?? String.Empty;
                }

                //no files with this extension found in this current folder, try going upwards
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    if (currentUpwardLevel < maxLookupUpwardsLevels)
                    {
                        DirectoryInfo parent = Directory.GetParent(initialPath);

                        filePath = (parent == null ? String.Empty : GetLastFileWithFileNameLookupUpwards(parent.FullName, fileNameWithExtension, currentUpwardLevel + 1, maxLookupUpwardsLevels));
                    }
                    else
                    {
                        filePath = string.Empty;
                    }
                }
            }

            return filePath;
        }
    }
}
