/*
 * Reports whether the entry executable has the Large Address Aware flag set in its PE header. It
 * then allocates memory in fixed-size chunks until it reaches a cap or hits an
 * OutOfMemoryException, and summarises the process memory counters. All output is collected in one
 * StringBuilder and returned as text. Any other exception is passed to LogManager, and the text
 * gathered up to that point is still returned.
 */
using Core.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;


namespace Core
{
    public static class MemoryTest
    {
        /// <summary>
        /// Needs an entry assembly with a file Location; when Assembly.GetEntryAssembly returns
        /// null, only a single explanatory line is returned.
        /// </summary>
        public static string LARGE_ADDRESS_AWARE_Test()
        {
            StringBuilder logStringBuilder = new StringBuilder();
            try
            {
                // 1. Verify if executable is Large Address Aware
                Assembly? entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                {
                    string? name = entryAssembly.GetName()?.Name;
                    FileStream fs = new FileStream(entryAssembly.Location, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);

                    // Offset 0x3C of the DOS header holds the file offset of the PE header, read
                    // here as a 32-bit integer.
                    fs.Seek(0x3C, SeekOrigin.Begin);
                    int peHeaderOffset = br.ReadInt32();

                    // Signature (4 bytes) plus Machine, NumberOfSections, TimeDateStamp,
                    // PointerToSymbolTable and NumberOfSymbols (16 bytes) brings the offset to 20.
                    // Adding 22 skips SizeOfOptionalHeader as well.
                    fs.Seek(peHeaderOffset + 22, SeekOrigin.Begin);
                    ushort characteristics = br.ReadUInt16();

                    // 0x20 is the IMAGE_FILE_LARGE_ADDRESS_AWARE bit of the COFF Characteristics
                    // field; for example, characteristics 0x0122 has that bit set and 0x0102 does
                    // not.
                    bool isLAA = (characteristics & 0x20) != 0;

                    logStringBuilder.AppendLine("Large Address Aware verification process result:");
                    logStringBuilder.AppendLine(String.Empty);

                    if (isLAA)
                    {
                        logStringBuilder.AppendLine("\tLARGE ADDRESS AWARE was found.");
                    }
                    else
                    {
                        logStringBuilder.AppendLine("\tLARGE ADDRESS AWARE wasn't found.");
                    }

                    logStringBuilder.AppendLine(String.Empty);

                    // 2. Memory consumption stress test
                    logStringBuilder.AppendLine("Start of memory reservation process ... ");
                    logStringBuilder.AppendLine(String.Empty);
                    logStringBuilder.AppendLine($"\tSO 64 bits: {Environment.Is64BitOperatingSystem}");
                    // A pointer size of 4 bytes means the current process runs as 32-bit.
                    logStringBuilder.AppendLine("\tProcess 32-bit: " + (IntPtr.Size == 4).ToString());
                    logStringBuilder.AppendLine(String.Empty);

                    // The cap is in bytes: 4 × 1024³ = 4,294,967,296 for a 64-bit process and 6 ×
                    // 1024³ = 6,442,450,944 otherwise; the loop stops at the cap or when an
                    // allocation throws.
                    long maxLimit = Environment.Is64BitProcess ? (4L * 1024 * 1024 * 1024) : (6L * 1024 * 1024 * 1024);
                    long totalReserved = 0;

                    logStringBuilder.AppendLine("\tMax limit for the test: " + maxLimit.ToString());

                    // Holding every chunk here keeps it reachable, so the garbage collector cannot
                    // reclaim earlier chunks while the test keeps allocating.
                    List<byte[]> buffers = new List<byte[]>();

                    try
                    {
                        while (totalReserved < maxLimit)
                        {
                            byte[] chunk = new byte[64 * Constants.IntegerConstants.MegaByteSize];

                            // Writing one byte every 4096 bytes touches the whole chunk, so the
                            // memory is actually used and not only allocated.
                            for (int i = 0; i < chunk.Length; i += 4096)
                            {
                                chunk[i] = 1;
                            }

                            buffers.Add(chunk);
                            // The cap is checked only before each allocation, so the last chunk
                            // can carry the total up to one chunk beyond it.
                            totalReserved += chunk.Length;

                            // Integer division, so the figure is rounded down to whole
                            // MegaByteSize units.
                            logStringBuilder.AppendLine($"\tReserved memory: {totalReserved / Constants.IntegerConstants.MegaByteSize} MB");
                        }
                    }
                    catch (OutOfMemoryException)
                    {
                        // Running out of memory ends the loop normally; the chunks already in
                        // buffers stay allocated, so the summary below reflects the peak.
                        logStringBuilder.AppendLine(String.Empty);
                        logStringBuilder.AppendLine("\t ❌ OUT OF MEMORY");

                    }

                    logStringBuilder.AppendLine($"\tMaximum reached: {totalReserved / Constants.IntegerConstants.MegaByteSize} MB");
                    logStringBuilder.AppendLine(String.Empty);
                    // Taken right after the loop, while the buffers are still referenced.
                    Process process = Process.GetCurrentProcess();

                    logStringBuilder.AppendLine("Summary of the memory reservation process: ");
                    logStringBuilder.AppendLine(String.Empty);
                    logStringBuilder.AppendLine("\tWorking Set:   " + (process.WorkingSet64 / Constants.IntegerConstants.MegaByteSize).ToString() + " MB");
                    logStringBuilder.AppendLine("\tPrivate Memory: " + (process.PrivateMemorySize64 / Constants.IntegerConstants.MegaByteSize).ToString() + " MB");
                    logStringBuilder.AppendLine("\tVirtual Memory: " + (process.VirtualMemorySize64 / Constants.IntegerConstants.MegaByteSize).ToString() + " MB");


                }
                else
                {
                    logStringBuilder.AppendLine("Cannot retrieve the Executing Assembly.");
                }
            }
            catch (Exception exc)
            {
                LogManager.WriteExceptionToLog(exc);
            }

            return logStringBuilder.ToString();
        }

    }
}
