// Helper (not a DevExpress type) shared by the DevExpress stand-ins that recognise Office packages
// (.docx, .xlsx, .vsdx) by the zip entries they hold, written from their callers in this tree.
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DevExpress
{
    internal static class Package
    {
        public static bool IsZip(byte[] content)
        {
            return content != null && content.Length >= 4 && content[0] == 0x50 && content[1] == 0x4B && content[2] == 0x03 && content[3] == 0x04;
        }

        public static bool HasEntry(Stream stream, string entryName)
        {
            try
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                {
                    return archive.Entries.Any(e => e.FullName == entryName);
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }

        /// <summary>The text of a zip entry; null when the content is no zip or has no such entry.</summary>
        public static string ReadEntry(byte[] content, string entryName)
        {
            try
            {
                using (var archive = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry entry = archive.GetEntry(entryName);
                    if (entry == null)
                    {
                        return null;
                    }
                    using (var reader = new StreamReader(entry.Open()))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }
    }
}
