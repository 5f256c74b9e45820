/*
 * Stores and loads a per-application list of mode values as encrypted text lines in a file whose
 * name is built from the application (for example "KMType"). Each public Read method calls
 * ReadCompilationModeFromFile_Internal, which finds the file, decrypts each line with
 * HybridService, treats a line starting with the title marker as the product title and parses the
 * other lines as enum values. It then falls back to a default mode and product name when no mode
 * was read. Each public Write method boxes its enums into an object list for
 * WriteCompilationModeFromFile_Internal, which casts them back, encrypts each value's number plus
 * an optional title line, and rewrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Privara.Crypto;
using Core.CompilationMode.Enums;
using Core.Logging;
using Core.Database.Elratro_Certification_Login_Embedded_Db;

namespace Core.CompilationMode
{
    public sealed class CompilationModeReader
    {
        /// <summary>
        /// Format for the mode file name: the application string is substituted, so the KM file is
        /// "KMType" with no extension, and both reader and writer build names this way.
        /// </summary>
        internal const string FileName = "{0}Type";

        /// <summary>
        /// Keys substituted into FileName; changing one changes the file that both the reader and
        /// the writer use for that application.
        /// </summary>
        internal const string KM_String = "KM";
        internal const string VV_String = "VV";
        internal const string EngineeringStudio_String = "EngineeringStudio";
        internal const string RatRhapsody_String = "RatRhapsody";

        /// <summary>
        /// Prefix that marks the decrypted line holding the product title. The reader also uses it
        /// as a regex pattern, and none of its characters are special under the default options, so
        /// it matches literally.
        /// </summary>
        internal const string TitleCheck_String = "##TitleOfProduct##:";

        /// <summary>
        /// Returns the KM modes and sets title through the ref parameter. The result is never null
        /// or empty: a missing or empty file, or any exception, yields a list holding only KM.
        /// </summary>
        public static List<CompilationModeEnumForKM> ReadCompilationModeKMFromFile(ref string title)
        {
            List<CompilationModeEnumForKM> compilationsMode = null;
            try
            {
                // Items come back boxed as CompilationModeEnumForKM; Convert.ToInt32 reads their
                // numeric value so they can be cast back to the enum.
                List<object> compModeFromFile = ReadCompilationModeFromFile_Internal(ApplicationsWithModes.KM, ref title);
                if (compModeFromFile != null && compModeFromFile.Count > 0)
                {
                    compilationsMode = new List<CompilationModeEnumForKM>();
                    foreach (var item in compModeFromFile)
                    {
                        compilationsMode.Add((CompilationModeEnumForKM)Convert.ToInt32(item));
                    }
                }
                // Keeps the KM default even if the internal reader returned null or nothing.
                if (compilationsMode == null)
                {
                    compilationsMode = new List<CompilationModeEnumForKM>();
                }
                if (compilationsMode.Count == 0)
                {
                    compilationsMode.Add(CompilationModeEnumForKM.KM);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed conversion, falls back to a single KM entry;
                // title keeps whatever value it held when the failure occurred.
                compilationsMode = new List<CompilationModeEnumForKM>();
                compilationsMode.Add(CompilationModeEnumForKM.KM);
                CoreLog.GetInstance().WriteException(ex);
            }
            return compilationsMode;
        }

        /// <summary>
        /// Boxes each mode for the shared writer. A null or empty list arrives there empty, and the
        /// writer then stores only KM. Returns whether the file exists after writing.
        /// </summary>
        public static bool WriteCompilationModeKMFromFile(string path, List<CompilationModeEnumForKM> compilationsMode, string title)
        {
            List<object> compMode = new List<object>();
            if (compilationsMode != null && compilationsMode.Count > 0)
            {
                foreach (CompilationModeEnumForKM enumCompMode in compilationsMode)
                {
                    compMode.Add(enumCompMode);
                }
            }
            return WriteCompilationModeFromFile_Internal(ApplicationsWithModes.KM, path, compMode, title);
        }

        /// <summary>
        /// Follows the same flow as the KM reader, with VV as the default. Here a failure is only
        /// logged, so the caller gets the list as built so far, which is null when the failure came
        /// before the list was created.
        /// </summary>
        public static List<CompilationModeEnumForVV> ReadCompilationModeVVFromFile(ref string title)
        {
            List<CompilationModeEnumForVV> compilationsMode = null;
            try
            {
                List<object> compModeFromFile = ReadCompilationModeFromFile_Internal(ApplicationsWithModes.VV, ref title);
                if (compModeFromFile != null && compModeFromFile.Count > 0)
                {
                    compilationsMode = new List<CompilationModeEnumForVV>();
                    foreach (var item in compModeFromFile)
                    {
                        compilationsMode.Add((CompilationModeEnumForVV)Convert.ToInt32(item));
                    }
                }
                if (compilationsMode == null)
                {
                    compilationsMode = new List<CompilationModeEnumForVV>();
                }
                if (compilationsMode.Count == 0)
                {
                    compilationsMode.Add(CompilationModeEnumForVV.VV);
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
            return compilationsMode;
        }

        /// <summary>
        /// Same as the KM writer, but for the VV file and default.
        /// </summary>
        public static bool WriteCompilationModeVVFromFile(string path, List<CompilationModeEnumForVV> compilationsMode, string title)
        {
            List<object> compMode = new List<object>();
            if (compilationsMode != null && compilationsMode.Count > 0)
            {
                foreach (CompilationModeEnumForVV enumCompMode in compilationsMode)
                {
                    compMode.Add(enumCompMode);
                }
            }
            return WriteCompilationModeFromFile_Internal(ApplicationsWithModes.VV, path, compMode, title);
        }

        /// <summary>
        /// Follows the same flow as the VV reader, with RatRhapsody as the default; a failure is
        /// logged and the list built so far, possibly null, is returned.
        /// </summary>
        public static List<CompilationModeEnumForRatRhapsody> ReadCompilationModeRatRhapsodyFromFile(ref string title)
        {
            List<CompilationModeEnumForRatRhapsody> compilationsMode = null;
            try
            {
                List<object> compModeFromFile = ReadCompilationModeFromFile_Internal(ApplicationsWithModes.RatRhapsody, ref title);
                if (compModeFromFile != null && compModeFromFile.Count > 0)
                {
                    compilationsMode = new List<CompilationModeEnumForRatRhapsody>();
                    foreach (var item in compModeFromFile)
                    {
                        compilationsMode.Add((CompilationModeEnumForRatRhapsody)Convert.ToInt32(item));
                    }
                }
                if (compilationsMode == null)
                {
                    compilationsMode = new List<CompilationModeEnumForRatRhapsody>();
                }
                if (compilationsMode.Count == 0)
                {
                    compilationsMode.Add(CompilationModeEnumForRatRhapsody.RatRhapsody);
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
            return compilationsMode;
        }

        /// <summary>
        /// Same as the KM writer, but for the RatRhapsody file and default.
        /// </summary>
        public static bool WriteCompilationModeRatRhapsodyFromFile(string path, List<CompilationModeEnumForRatRhapsody> compilationsMode, string title)
        {
            List<object> compMode = new List<object>();
            if (compilationsMode != null && compilationsMode.Count > 0)
            {
                foreach (CompilationModeEnumForRatRhapsody enumCompMode in compilationsMode)
                {
                    compMode.Add(enumCompMode);
                }
            }
            return WriteCompilationModeFromFile_Internal(ApplicationsWithModes.RatRhapsody, path, compMode, title);
        }

        /// <summary>
        /// Follows the same flow as the VV reader, with EngineeringStudio as the default; a failure
        /// is logged and the list built so far, possibly null, is returned.
        /// </summary>
        public static List<CompilationModeEnumForEngineeringStudio> ReadCompilationModeEngineeringStudioFromFile(ref string title)
        {
            List<CompilationModeEnumForEngineeringStudio> compilationsMode = null;
            try
            {
                List<object> compModeFromFile = ReadCompilationModeFromFile_Internal(ApplicationsWithModes.EngineeringStudio, ref title);
                if (compModeFromFile != null && compModeFromFile.Count > 0)
                {
                    compilationsMode = new List<CompilationModeEnumForEngineeringStudio>();
                    foreach (var item in compModeFromFile)
                    {
                        compilationsMode.Add((CompilationModeEnumForEngineeringStudio)Convert.ToInt32(item));
                    }
                }
                if (compilationsMode == null)
                {
                    compilationsMode = new List<CompilationModeEnumForEngineeringStudio>();
                }
                if (compilationsMode.Count == 0)
                {
                    compilationsMode.Add(CompilationModeEnumForEngineeringStudio.EngineeringStudio);
                }
            }
            catch (Exception ex)
            {
                CoreLog.GetInstance().WriteException(ex);
            }
            return compilationsMode;
        }

        /// <summary>
        /// Same as the KM writer, but for the EngineeringStudio file and default.
        /// </summary>
        public static bool WriteCompilationModeEngineeringStudioFromFile(string path, List<CompilationModeEnumForEngineeringStudio> compilationsMode, string title)
        {
            List<object> compMode = new List<object>();
            if (compilationsMode != null && compilationsMode.Count > 0)
            {
                foreach (CompilationModeEnumForEngineeringStudio enumCompMode in compilationsMode)
                {
                    compMode.Add(enumCompMode);
                }
            }
            return WriteCompilationModeFromFile_Internal(ApplicationsWithModes.EngineeringStudio, path, compMode, title);
        }

        /// <summary>
        /// Returns the modes as boxed enums of the application's own type and sets title. For each
        /// application handled by the switches, the result holds at least one item: if no mode line
        /// was read, it holds the default mode and title becomes the product name from resources.
        /// </summary>
        private static List<object> ReadCompilationModeFromFile_Internal(ApplicationsWithModes application, ref string title)
        {
            List<object> compilationsMode = new List<object>();

            string path = string.Empty;
            // Cleared first, so a file with mode lines but no title line leaves title empty.
            title = string.Empty;
            Regex titleCheckRegex = null;
            titleCheckRegex = new Regex(TitleCheck_String);

            switch (application)
            {
                case ApplicationsWithModes.KM:
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(FileName, KM_String));
                    break;
                case ApplicationsWithModes.VV:
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(FileName, VV_String));
                    break;
                case ApplicationsWithModes.EngineeringStudio:
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(FileName, EngineeringStudio_String));
                    break;
                case ApplicationsWithModes.RatRhapsody:
                    // RatRhapsody looks for its file next to the entry assembly, while the other
                    // applications use the AppDomain base directory; these two folders need not be
                    // the same.
                    path = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), string.Format(FileName, RatRhapsody_String));
                    break;
            }

            // A missing file skips reading entirely, so the defaults below supply both the mode
            // and the title.
            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                IEnumerable<string> lines = File.ReadLines(path);
                if (lines != null && lines.Count() > 0)
                {
                    foreach(string line in lines)
                    {
                        string lineDecrypt = string.Empty;
                        try
                        {
                            // A line that fails to decrypt is logged and left empty, so it is then
                            // counted as one default mode entry instead of being skipped.
                            lineDecrypt = HybridService.GetInstance().DecryptText(line, KeyDataValues26.token1, KeyDataValues26.token2, KeyDataValues26.token3);
                        }
                        catch (Exception ex)
                        {
                            CoreLog.GetInstance().WriteException(ex);
                        }
                        switch (application)
                        {
                            case ApplicationsWithModes.KM:
                                CompilationModeEnumForKM compModeKm = CompilationModeEnumForKM.KM;
                                if (!string.IsNullOrWhiteSpace(lineDecrypt))
                                {
                                    // The title line is found by its prefix, and the regex removes
                                    // the marker, e.g. "##TitleOfProduct##:My Tool" gives "My
                                    // Tool". The break leaves the switch before the Add, so a
                                    // title line never becomes a mode entry; if several title
                                    // lines exist, the last one wins.
                                    if (lineDecrypt.StartsWith(TitleCheck_String))
                                    {
                                        title = titleCheckRegex.Replace(lineDecrypt, string.Empty);
                                        break;
                                    }
                                    else
                                    {
                                        // Enum.TryParse accepts member names and also the numeric
                                        // text the writer stores, such as "2", even when that
                                        // number is not a defined member. On failure it leaves the
                                        // out value at zero, so the default is set again
                                        // explicitly.
                                        if (!Enum.TryParse(lineDecrypt, out compModeKm))
                                        {
                                            compModeKm = CompilationModeEnumForKM.KM;
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty or whitespace line, including one whose decryption
                                    // failed, still adds one default entry.
                                    compModeKm = CompilationModeEnumForKM.KM;
                                }
                                compilationsMode.Add(compModeKm);
                                break;

                            // Same line handling as the KM case, with VV as the default.
                            case ApplicationsWithModes.VV:
                                CompilationModeEnumForVV compModeVV = CompilationModeEnumForVV.VV;
                                if (!string.IsNullOrWhiteSpace(lineDecrypt))
                                {
                                    if (lineDecrypt.StartsWith(TitleCheck_String))
                                    {
                                        title = titleCheckRegex.Replace(lineDecrypt, string.Empty);
                                        break;
                                    }
                                    else
                                    {
                                        if (!Enum.TryParse(lineDecrypt, out compModeVV))
                                        {
                                            compModeVV = CompilationModeEnumForVV.VV;
                                        }
                                    }
                                }
                                else
                                {
                                    compModeVV = CompilationModeEnumForVV.VV;
                                }
                                compilationsMode.Add(compModeVV);
                                break;

                            // Same line handling as the KM case, with RatRhapsody as the default.
                            case ApplicationsWithModes.RatRhapsody:
                                CompilationModeEnumForRatRhapsody compModeRatRhapsody = CompilationModeEnumForRatRhapsody.RatRhapsody;
                                if (!string.IsNullOrWhiteSpace(lineDecrypt))
                                {
                                    if (lineDecrypt.StartsWith(TitleCheck_String))
                                    {
                                        title = titleCheckRegex.Replace(lineDecrypt, string.Empty);
                                        break;
                                    }
                                    else
                                    {
                                        if (!Enum.TryParse(lineDecrypt, out compModeRatRhapsody))
                                        {
                                            compModeRatRhapsody = CompilationModeEnumForRatRhapsody.RatRhapsody;
                                        }
                                    }
                                }
                                else
                                {
                                    compModeRatRhapsody = CompilationModeEnumForRatRhapsody.RatRhapsody;
                                }
                                compilationsMode.Add(compModeRatRhapsody);
                                break;

                            // Same line handling as the KM case, with EngineeringStudio as the
                            // default.
                            case ApplicationsWithModes.EngineeringStudio:
                                CompilationModeEnumForEngineeringStudio compModeEngineeringStudio = CompilationModeEnumForEngineeringStudio.EngineeringStudio;
                                if (!string.IsNullOrWhiteSpace(lineDecrypt))
                                {
                                    if (lineDecrypt.StartsWith(TitleCheck_String))
                                    {
                                        title = titleCheckRegex.Replace(lineDecrypt, string.Empty);
                                        break;
                                    }
                                    else
                                    {
                                        if (!Enum.TryParse(lineDecrypt, out compModeEngineeringStudio))
                                        {
                                            compModeEngineeringStudio = CompilationModeEnumForEngineeringStudio.EngineeringStudio;
                                        }
                                    }
                                }
                                else
                                {
                                    compModeEngineeringStudio = CompilationModeEnumForEngineeringStudio.EngineeringStudio;
                                }
                                compilationsMode.Add(compModeEngineeringStudio);
                                break;
                        }
                    }
                }
            }

            if (compilationsMode == null)
            {
                compilationsMode = new List<object>();
            }
            // This applies when the file is absent or empty, or when it held only a title line. In
            // that last case, the title read from the file is overwritten by the product name.
            if (compilationsMode.Count == 0)
            {
                switch (application)
                {
                    case ApplicationsWithModes.KM:
                        compilationsMode.Add(CompilationModeEnumForKM.KM);
                        title = Core.Properties.NamesOfProducts.KM;
                        break;

                    case ApplicationsWithModes.VV:
                        compilationsMode.Add(CompilationModeEnumForVV.VV);
                        title = Core.Properties.NamesOfProducts.VV;
                        break;

                    case ApplicationsWithModes.RatRhapsody:
                        compilationsMode.Add(CompilationModeEnumForRatRhapsody.RatRhapsody);
                        title = Core.Properties.NamesOfProducts.RATRhapsody;
                        break;

                    case ApplicationsWithModes.EngineeringStudio:
                        compilationsMode.Add(CompilationModeEnumForEngineeringStudio.EngineeringStudio);
                        title = Core.Properties.NamesOfProducts.EngineeringStudio;
                        break;
                }
            }
            return compilationsMode;
        }

        /// <summary>
        /// Casts the boxed modes to the application's enum, encrypts each one as its numeric text,
        /// adds an encrypted title line when title is not blank, and replaces the file with these
        /// lines. It returns false for a blank path or an encryption failure, and then nothing is
        /// written. Exceptions from the casts or from the file write are not caught here and reach
        /// the caller.
        /// </summary>
        private static bool WriteCompilationModeFromFile_Internal(ApplicationsWithModes application, string path, List<object> compilationsMode, string title)
        {
            bool result = false;

            string filePath = string.Empty;
            List<string> linesToFile = new List<string>();
            // One list per application; only the list for the given application is filled, and the
            // others stay empty.
            List<CompilationModeEnumForKM> compModeKM = new List<CompilationModeEnumForKM>();
            List<CompilationModeEnumForVV> compModeVV = new List<CompilationModeEnumForVV>();
            List<CompilationModeEnumForEngineeringStudio> compModeES = new List<CompilationModeEnumForEngineeringStudio>();
            List<CompilationModeEnumForRatRhapsody> compModeRH = new List<CompilationModeEnumForRatRhapsody>();

            if (!string.IsNullOrWhiteSpace(path))
            {                
                switch (application)
                {
                    case ApplicationsWithModes.KM:
                        filePath = Path.Combine(path, string.Format(FileName, KM_String));
                        // A null or empty input still produces one default entry, so a file
                        // written here always has at least one mode line.
                        if (compilationsMode != null && compilationsMode.Count > 0)
                        {
                            foreach (object compMode in compilationsMode)
                            {
                                // Convert.ToInt32 reads the numeric value of the boxed enum, so
                                // each item is carried over into this application's enum by its
                                // number.
                                compModeKM.Add((CompilationModeEnumForKM)Convert.ToInt32(compMode));
                            }
                        }
                        else
                        {
                            compModeKM.Add(CompilationModeEnumForKM.KM);
                        }
                        break;

                    case ApplicationsWithModes.VV:
                        filePath = Path.Combine(path, string.Format(FileName, VV_String));
                        if (compilationsMode != null && compilationsMode.Count > 0)
                        {
                            foreach (object compMode in compilationsMode)
                            {
                                compModeVV.Add((CompilationModeEnumForVV)Convert.ToInt32(compMode));
                            }
                        }
                        else
                        {
                            compModeVV.Add(CompilationModeEnumForVV.VV);
                        }
                        break;
                    
                    case ApplicationsWithModes.RatRhapsody:
                        filePath = Path.Combine(path, string.Format(FileName, RatRhapsody_String));
                        if (compilationsMode != null && compilationsMode.Count > 0)
                        {
                            foreach (object compMode in compilationsMode)
                            {
                                compModeRH.Add((CompilationModeEnumForRatRhapsody)Convert.ToInt32(compMode));
                            }
                        }
                        else
                        {
                            compModeRH.Add(CompilationModeEnumForRatRhapsody.RatRhapsody);
                        }
                        break;
                    
                    case ApplicationsWithModes.EngineeringStudio:
                        filePath = Path.Combine(path, string.Format(FileName, EngineeringStudio_String));
                        if (compilationsMode != null && compilationsMode.Count > 0)
                        {
                            foreach (object compMode in compilationsMode)
                            {
                                compModeES.Add((CompilationModeEnumForEngineeringStudio)Convert.ToInt32(compMode));
                            }
                        }
                        else
                        {
                            compModeES.Add(CompilationModeEnumForEngineeringStudio.EngineeringStudio);
                        }
                        break;
                }
                  
                // Empty only when application matched no case above; then nothing is written and
                // false is returned.
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    try
                    {
                        switch (application)
                        {
                            case ApplicationsWithModes.KM:
                                if (compModeKM != null && compModeKM.Count > 0)
                                {
                                    foreach (CompilationModeEnumForKM compMode in compModeKM)
                                    {
                                        // Each mode is stored as its number, e.g. a value of 3
                                        // becomes the text "3" before encryption, and the reader's
                                        // Enum.TryParse turns it back into the same value. The
                                        // same three KeyDataValues26 tokens are passed here and to
                                        // the reader's DecryptText call.
                                        string compModeEnc = HybridService.GetInstance().EncryptText(((long)compMode).ToString(),
                                                                                                     KeyDataValues26.token1,
                                                                                                     KeyDataValues26.token2,
                                                                                                     KeyDataValues26.token3);
                                        linesToFile.Add(compModeEnc);
                                    }                                    
                                }
                                break;

                            case ApplicationsWithModes.VV:
                                if (compModeVV != null && compModeVV.Count > 0)
                                {
                                    foreach (CompilationModeEnumForVV compMode in compModeVV)
                                    {
                                        // Same encryption as the KM case, for VV values.
                                        string compModeEnc = HybridService.GetInstance().EncryptText(((long)compMode).ToString(),
                                                                                      KeyDataValues26.token1,
                                                                                      KeyDataValues26.token2,
                                                                                      KeyDataValues26.token3);
                                        linesToFile.Add(compModeEnc);
                                    }
                                }
                                break;
                            
                            case ApplicationsWithModes.RatRhapsody:
                                if (compModeRH != null && compModeRH.Count > 0)
                                {
                                    foreach (CompilationModeEnumForRatRhapsody compMode in compModeRH)
                                    {
                                        // Same encryption as the KM case, for RatRhapsody values.
                                        string compModeEnc = HybridService.GetInstance().EncryptText(((long)compMode).ToString(),
                                                                                      KeyDataValues26.token1,
                                                                                      KeyDataValues26.token2,
                                                                                      KeyDataValues26.token3);
                                        linesToFile.Add(compModeEnc);
                                    }
                                }
                                break;

                            case ApplicationsWithModes.EngineeringStudio:
                                if (compModeES != null && compModeES.Count > 0)
                                {
                                    foreach (CompilationModeEnumForEngineeringStudio compMode in compModeES)
                                    {
                                        // Same encryption as the KM case, for EngineeringStudio
                                        // values.
                                        string compModeEnc = HybridService.GetInstance().EncryptText(((long)compMode).ToString(),
                                                                                      KeyDataValues26.token1,
                                                                                      KeyDataValues26.token2,
                                                                                      KeyDataValues26.token3);
                                        linesToFile.Add(compModeEnc);
                                    }
                                }
                                break;
                        }

                        // Added after the mode lines. The reader finds this line by its prefix, so
                        // its position does not matter, and a blank title writes no title line,
                        // which reads back as an empty title.
                        if (!string.IsNullOrWhiteSpace(title))
                        {
                            string lineEnc = HybridService.GetInstance().EncryptText(string.Format("{0}{1}", TitleCheck_String, title),
                                                                                      KeyDataValues26.token1,
                                                                                      KeyDataValues26.token2,
                                                                                      KeyDataValues26.token3);
                            linesToFile.Add(lineEnc);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An encryption failure discards every prepared line, so the existing file
                        // is left as it was and not partly rewritten.
                        CoreLog.GetInstance().WriteException(ex);
                        linesToFile = new List<string>();
                        result = false;
                    }

                    if (linesToFile != null && linesToFile.Count > 0)
                    {
                        // File.WriteAllLines replaces any existing file, and the result is then
                        // whether the file exists afterwards.
                        File.WriteAllLines(filePath, linesToFile);
                        result = File.Exists(filePath);
                    }
                }
            }

            return result;
        }
    }
}
