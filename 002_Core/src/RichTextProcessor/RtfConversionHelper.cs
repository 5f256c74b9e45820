/*
 * Converts, normalizes and compares RTF strings, using the DevExpress RichEditDocumentServer to
 * parse and re-serialize them and using regular expressions and brace counting to remove groups.
 * The round-trip helpers share one static server field, which each helper fills lazily from
 * Singleton<RichEditDocumentServer>.Instance; each call overwrites the content left by the
 * previous call. Compare drives the rest: it strips each input with NormalizeRtf and re-serializes
 * it with NormalizeRtfString, takes plain text and its SHA-256 hash, measures OLE payload sizes,
 * and stores every result in an RtfComparisonResult. AreRtfStringsVisuallyEqual is a separate path
 * that uses its own servers and checks text and character formatting one character at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Core.RichTextProcessor;

namespace Core.RichTextProcessor
{
    public class RtfConversionHelper
    {
        /// <summary>
        /// Cached server shared by TransformFromRtfToDevExpressApiRtf, RtfToPlainText and
        /// PlainTextToRtf; it stays null until one of them first needs it, and
        /// DisposeDevExpressDocumentServer resets it to null.
        /// </summary>
        static DevExpress.XtraRichEdit.RichEditDocumentServer devExpressDocumentServer;
        /// <summary>
        /// Loads the RTF into the shared server's Document and reads RtfText back, so the caller
        /// gets the server's own serialization of the same content. Returns empty for blank input,
        /// and null if no Document exists even after CreateNewDocument.
        /// </summary>
        public static string TransformFromRtfToDevExpressApiRtf(string rtfText)
        {
            if (string.IsNullOrWhiteSpace(rtfText))
            {
                return string.Empty;
            }
            string result = null;

            // Lazy fetch, so a null left by DisposeDevExpressDocumentServer is refilled on the
            // next call.
            if (devExpressDocumentServer == null)
            {
                devExpressDocumentServer = Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;
            }

            var document = devExpressDocumentServer.Document;

            if (document == null)
            {
                devExpressDocumentServer.CreateNewDocument(false);
                document = devExpressDocumentServer.Document;
            }

            if (document != null)
            {
                document.RtfText = rtfText;
                result = document.RtfText;
            }

            return result;
        }

        /// <summary>
        /// Only clears the cached reference; the next helper call fetches
        /// Singleton&lt;RichEditDocumentServer&gt;.Instance again.
        /// </summary>
        public static void DisposeDevExpressDocumentServer()
        {
            if (devExpressDocumentServer != null)
            {
                devExpressDocumentServer = null;
            }
        }

        /// <summary>
        /// Removes each run from \objdata through the first closing brace, then deletes every CR
        /// and LF and trims the result.
        /// </summary>
        public static string NormalizeRtf_old(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
            {
                return string.Empty;
            }
            string result = Regex.Replace(rtf, @"\\objdata.*?}", string.Empty, RegexOptions.Singleline);
            result = result.Replace("\r\n", "");
            result = result.Replace("\n", "");
            result = result.Replace("\r", "");
            return result.Trim();


        }
        /// <summary>
        /// Applies a fixed series of text passes so that two RTF strings that differ only in
        /// metadata, revision tables, styles, embedded OLE bytes, pictures or run-level font flags
        /// give the same string. The order matters: OLE data is cut out before group removal so the
        /// brace scanner never walks hex payloads, and newlines are unified before whitespace is
        /// compacted.
        /// </summary>
        public static string NormalizeRtf(
          string rtf,
          bool removePictGroups = true,
          bool dropRunDecorators = true)
        {
            if (string.IsNullOrEmpty(rtf))
            {
                return string.Empty;
            }

            // 1️⃣ Rimuovi dinamicamente tutti gli archivi OLE
            string result = Regex.Replace(
                rtf,
                @"\\objdata.*?(?=})",
                string.Empty,
                RegexOptions.Singleline);

            // 2️⃣ Normalizza ritorni a capo (mantieni \n univoco)
            result = result.Replace("\r\n", "\n").Replace("\r", "\n");

            // 3️⃣ Rimuovi tutti i gruppi {\*...} indipendentemente dal contenuto
            result = RemoveAllGroupsByPrefix(result, @"{\*", StringComparison.Ordinal);

            // 4️⃣ Rimuovi tutti i gruppi {\info ...}
            result = RemoveAllGroupsByPrefix(result, @"{\info", StringComparison.OrdinalIgnoreCase);

            // 5️⃣ Rimuovi tutti i gruppi {\rsidtbl ...}
            result = RemoveAllGroupsByPrefix(result, @"{\rsidtbl", StringComparison.OrdinalIgnoreCase);

            // 6️⃣ Rimuovi tutti i gruppi {\stylesheet ...}
            result = RemoveAllGroupsByPrefix(result, @"{\stylesheet", StringComparison.OrdinalIgnoreCase);

            // 7️⃣ (Opzionale) Rimuovi tutte le immagini
            if (removePictGroups)
            {
                // A match here leaves the picture's hex data out of the result, so two documents
                // that differ only in images compare as equal after normalization.
                result = RemoveAllGroupsByPrefix(result, @"{\pict", StringComparison.OrdinalIgnoreCase);
                result = RemoveAllGroupsByPrefix(result, @"{\*\shppict", StringComparison.OrdinalIgnoreCase);
            }

            // 8️⃣ Correggi eventuali \mdefJc numerici variabili
            result = Regex.Replace(result, @"\\mdefJc\d", @"\mdefJc0");

            // 9️⃣ Rimuovi flag dei run che non cambiano il contenuto testuale
            if (dropRunDecorators)
            {
                // The \b after \d+ stops a match in the middle of a number, so \fcs1 is removed
                // but \fcs12 is never cut down to a bare 2.
                result = Regex.Replace(result, @"\\fcs\d+\b", string.Empty);
                result = Regex.Replace(result, @"\\af\d+\b", string.Empty);
                result = Regex.Replace(result, @"\\ltrch\b", string.Empty);
                result = Regex.Replace(result, @"\\hich\b", string.Empty);
                result = Regex.Replace(result, @"\\dbch\b", string.Empty);
                result = Regex.Replace(result, @"\\loch\b", string.Empty);
            }

            // 🔟 Compatta spaziature multiple e pulisci righe vuote
            result = Regex.Replace(result, @"[ \t]+", " ");
            // Collapses runs of newlines and then, on the next line, drops them entirely, so the
            // output is a single line; for example, "a\n\n b" becomes "a\n b" and then "a b".
            result = Regex.Replace(result, @"\n+", "\n").Trim();

            result = result.Replace("\n", "");
            // 11) Ritorna il testo pulito
            return result;
        }

        /// <summary>
        /// Rimuove tutti i gruppi graffa che iniziano con il prefisso indicato,
        /// bilanciando i livelli interni { ... {...} ... }.
        /// </summary>
        private static string RemoveAllGroupsByPrefix(string input, string groupPrefix, StringComparison cmp)
        {
            // Empty or null input is returned as is, so a null stays null here instead of becoming
            // empty.
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var sb = new System.Text.StringBuilder(input.Length);
            int i = 0;

            while (i < input.Length)
            {
                // Cerca la prossima occorrenza del prefisso (es: '{\*' / '{\info' / '{\rsidtbl' / '{\stylesheet')
                int start = input.IndexOf(groupPrefix, i, cmp);
                // No further prefix, so the unprocessed tail is copied and the loop ends.
                if (start < 0)
                {
                    // Append del resto e termina
                    sb.Append(input, i, input.Length - i);
                    break;
                }

                // Trova la parentesi graffa di apertura che contiene il prefisso
                int braceStart = start;
                // Every prefix passed in begins with '{', so this backward walk usually stops at
                // start at once; it never goes below i, which keeps text already copied from being
                // copied again.
                while (braceStart > i && input[braceStart] != '{')
                {
                    braceStart--;
                }

                // Se per qualche motivo non troviamo l'apertura, appendi il resto e termina
                if (input[braceStart] != '{')
                {
                    sb.Append(input, i, input.Length - i);
                    break;
                }

                // Append di tutto ciò che precede il gruppo
                sb.Append(input, i, braceStart - i);

                // Scansiona con conteggio di profondità fino a chiudere il gruppo
                int j = braceStart;
                // Depth counts every '{' and '}', including braces inside nested groups. For
                // example, "a{\info{\title x}}b" with prefix "{\info" gives depth 1, 2, 1, 0, and
                // the result is "ab". Escaped braces such as \{ are counted as well.
                int depth = 0;

                // If the braces never balance, j runs to the end of input and the rest of the
                // string is dropped.
                while (j < input.Length)
                {
                    char c = input[j];
                    j++;

                    if (c == '{') depth++;
                    else if (c == '}')
                    {
                        depth--;
                        if (depth == 0)
                        {
                            break; // fine del gruppo
                        }
                    }
                }

                // Salta il gruppo (non aggiungere nulla a sb)
                i = j;
            }

            return sb.ToString();
        }



        /// <summary>
        /// Sets the shared server's RtfText and returns its Text trimmed, so leading and trailing
        /// whitespace never counts in plain-text comparisons. Returns empty for blank input or a
        /// null result.
        /// </summary>
        public static string RtfToPlainText(string rtf)
        {
            if (string.IsNullOrWhiteSpace(rtf))
            {
                return string.Empty;
            }
            string result = null;
            if (devExpressDocumentServer == null)
            {
                devExpressDocumentServer = Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;
            }

            if (devExpressDocumentServer != null)
            {
                devExpressDocumentServer.RtfText = rtf;
                result = devExpressDocumentServer.Text?.Trim();
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// The reverse of RtfToPlainText: sets the shared server's Text and reads the RTF it
        /// produces, so the output carries whatever default formatting the server applies.
        /// </summary>
        public static string PlainTextToRtf(string plainText)
        {
            if (string.IsNullOrWhiteSpace(plainText))
            {
                return string.Empty;
            }

            string result = null;

            if (devExpressDocumentServer == null)
            {
                devExpressDocumentServer = Singleton<DevExpress.XtraRichEdit.RichEditDocumentServer>.Instance;
            }

            if (devExpressDocumentServer != null)
            {
                devExpressDocumentServer.Text = plainText;
                result = devExpressDocumentServer.RtfText;
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// Treats null as the empty string, hashes the UTF-8 bytes, and formats the 32 hash bytes
        /// as 64 lowercase hex characters with the dashes of BitConverter.ToString removed.
        /// </summary>
        public static string ComputeSha256(string input)
        {
            if (input == null) input = "";
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = sha256.ComputeHash(bytes);
                return BitConverter.ToString(hashBytes).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Returns one lowercase SHA-256 hex hash per \objdata payload, in document order. Each
        /// payload ends at the first \result or '}', whichever comes first; control words are
        /// stripped, then every non-hex character. Payloads with an odd number of hex digits add no
        /// hash, so the list can be shorter than the number of \objdata matches.
        /// </summary>
        public static List<string> ExtractOleObjectHashes(string rtf)
        {
            var hashes = new List<string>();
            if (string.IsNullOrWhiteSpace(rtf)) return hashes;

            // Cerca tutte le occorrenze di \objdata e di oggetti OLE
            var matches = Regex.Matches(rtf, @"\\objdata(.*?)(\\result|})", RegexOptions.Singleline);
            foreach (Match m in matches)
            {
                string hexData = m.Groups[1].Value;
                // Pulisci la stringa: rimuovi comandi RTF e spazi
                hexData = Regex.Replace(hexData, @"\\[a-z]+\d*", "");
                hexData = Regex.Replace(hexData, @"[^0-9A-Fa-f]", "");

                // Deve avere lunghezza pari
                if (hexData.Length % 2 == 0)
                {
                    // Each pair of hex digits becomes one byte; for example, "010a" gives bytes
                    // 0x01 and 0x0A.
                    try
                    {
                        // Converti la stringa esadecimale in byte
                        var bytes = Enumerable.Range(0, hexData.Length / 2)
                            .Select(i => Convert.ToByte(hexData.Substring(i * 2, 2), 16))
                            .ToArray();

                        // Calcola hash SHA256 sul binario
                        using (SHA256 sha256 = SHA256.Create())
                        {
                            byte[] hash = sha256.ComputeHash(bytes);
                            hashes.Add(BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant());
                        }
                    }
                    catch
                    {
                        // Ignora errori di conversione se il parsing non è valido
                    }
                }
            }
            return hashes;
        }

        /// <summary>
        /// Uses the same matching and cleaning as ExtractOleObjectHashes but records each payload's
        /// byte count, which is half its hex digit count; for example, "\objdata 01 0a}" gives 2.
        /// Compare uses this list to match OLE objects by size and order.
        /// </summary>
        public static List<int> ExtractOleObjectLen(string rtf)
        {
            var lens = new List<int>();

            if (string.IsNullOrWhiteSpace(rtf))
            {
                return lens;
            }

            var matches = Regex.Matches(rtf, @"\\objdata(.*?)(\\result|})", RegexOptions.Singleline);

            if (matches != null && matches.Count > 0)
            {
                foreach(Match m in matches)
                {
                    string hexData = m.Groups[1].Value;
                    // Pulisci la stringa: rimuovi comandi RTF e spazi
                    hexData = Regex.Replace(hexData, @"\\[a-z]+\d*", "");
                    hexData = Regex.Replace(hexData, @"[^0-9A-Fa-f]", "");

                    // Deve avere lunghezza pari
                    if (hexData.Length % 2 == 0)
                    {
                        // Bytes are built only so that the decoded length can be counted; no hash
                        // is computed here.
                        try
                        {
                            // Converti la stringa esadecimale in byte
                             byte[] bytes = Enumerable.Range(0, hexData.Length / 2)
                                .Select(i => Convert.ToByte(hexData.Substring(i * 2, 2), 16))
                                .ToArray();
                            if (bytes != null)
                            {
                                lens.Add(bytes.Length);
                            }
                            bytes = null;
                        }
                        catch
                        {
                            // Ignora errori di conversione se il parsing non è valido
                        }
                    }
                }
            }
            

            return lens;
        }

        /// <summary>
        /// Fills an RtfComparisonResult with four independent checks: normalized RTF, trimmed plain
        /// text, SHA-256 of that plain text, and the ordered list of OLE payload sizes. The
        /// plain-text and OLE checks use the raw inputs, not the normalized ones.
        /// </summary>
        public static RtfComparisonResult Compare(string rtfA, string rtfB)
        {
            // The regex normalization runs first, and NormalizeRtfString then reparses its output,
            // so both sides are serialized by the same server and differences in layout are
            // smoothed out.
            var a = NormalizeRtfString(NormalizeRtf(rtfA));
            var b = NormalizeRtfString(NormalizeRtf(rtfB));

            var text_a = RtfToPlainText(rtfA);
            var text_b = RtfToPlainText(rtfB);

            var result = new RtfComparisonResult { NormalizedA = a, NormalizedB = b, PlainTextA = text_a, PlainTextB = text_b, OleLenHashesA = ExtractOleObjectLen(rtfA), OleLenHashesB = ExtractOleObjectLen(rtfB) };
            result.HashA = ComputeSha256(result.PlainTextA);
            result.HashB = ComputeSha256(result.PlainTextB);
            // The three string checks ignore case (string.Compare with ignoreCase true).
            // SequenceEqual depends on order, so two documents with the same OLE sizes in a
            // different order are not equal.
            result.AreNormalizedEqual = string.Compare(result.NormalizedA, result.NormalizedB, true) == 0;
            result.ArePlainTextsEqual = string.Compare(result.PlainTextA, result.PlainTextB, true) == 0;
            result.AreHashesEqual = string.Compare(result.HashA, result.HashB, true) == 0;
            result.AreOleLenEqual = result.OleLenHashesA.SequenceEqual(result.OleLenHashesB);
            return result;


        }


        /// <summary>
        /// Reduces Compare to its AreFullyEquivalent flag; every extraction and server round trip
        /// in Compare still runs.
        /// </summary>
        public static bool SimpleCompare(string rtfA, string rtfB)
        {
            return Compare(rtfA, rtfB).AreFullyEquivalent; 
        }


        /// <summary>
        /// Only detects the \objdata control word, case-insensitively; it does not check that a
        /// valid payload follows.
        /// </summary>
        public static bool ContainsOleObjects(string rtf)
        {
            if (string.IsNullOrWhiteSpace(rtf))
            {
                return false;
            }
            return Regex.IsMatch(rtf, @"\\objdata", RegexOptions.IgnoreCase);
        }


        /// <summary>
        /// Instance method: loads the file at the path as RTF into a temporary server that is
        /// disposed on return, and returns its plain text, not RTF.
        /// </summary>
        public string NormalizeRtf(string rtfFilePath)
        {
            // Create an instance of the RichEdit API
            using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                // Load the RTF file
                server.LoadDocument(rtfFilePath, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                // Return the normalized RTF content
                return server.Text;
            }
        }

        /// <summary>
        /// Applies ForceNormalizeRtf to both inputs so runs with no font name or size get the same
        /// defaults, then requires identical document text. After that it compares bold, italic,
        /// underline, font name and font size one character at a time, paragraph by paragraph, and
        /// returns false at the first difference.
        /// </summary>
        public static bool AreRtfStringsVisuallyEqual(string rtf1, string rtf2, float fontSizeTolerance = 0.01f)
        {
            using (var server1 = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            using (var server2 = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server1.RtfText = ForceNormalizeRtf(rtf1);
                server2.RtfText = ForceNormalizeRtf(rtf2);

                var doc1 = server1.Document;
                var doc2 = server2.Document;

                // Confronto testo visivo
                if (doc1.Text != doc2.Text)
                    return false;

                // Confronto formattazione paragrafi e character properties
                for (int i = 0; i < Math.Min(doc1.Paragraphs.Count, doc2.Paragraphs.Count); i++)
                {
                    var p1 = doc1.Paragraphs[i];
                    var p2 = doc2.Paragraphs[i];

                    if (p1.Range.Length != p2.Range.Length)
                        return false;

                    for (int j = 0; j < p1.Range.Length; j++)
                    {
                        // One-character ranges are built from each paragraph's start offset plus
                        // j, so both documents are read at the same relative position.
                        var r1 = doc1.CreateRange(p1.Range.Start.ToInt() + j, 1);
                        var r2 = doc2.CreateRange(p2.Range.Start.ToInt() + j, 1);

                        // Ottieni il formato effettivo degli run
                        var formatting1 = doc1.BeginUpdateCharacters(r1);
                        var formatting2 = doc2.BeginUpdateCharacters(r2);

                        // EndUpdateCharacters runs in finally so each BeginUpdateCharacters is
                        // closed even when the comparison returns early.
                        try
                        {
                            // Confronta solo proprietà "visive"
                            if (formatting1.Bold.GetValueOrDefault() != formatting2.Bold.GetValueOrDefault() ||
                                formatting1.Italic.GetValueOrDefault() != formatting2.Italic.GetValueOrDefault() ||
                                formatting1.Underline.GetValueOrDefault() != formatting2.Underline.GetValueOrDefault() ||
                                !AreFontNamesEqual(formatting1.FontName, formatting2.FontName) ||
                                !AreFontSizesEqual(formatting1.FontSize, formatting2.FontSize, fontSizeTolerance))
                            {
                                return false;
                            }
                        }
                        finally
                        {
                            doc1.EndUpdateCharacters(formatting1);
                            doc2.EndUpdateCharacters(formatting2);
                        }
                    }
                }

                return true;
            }
        }

        // Confronto nome font ignorando case sensitivity
        private static bool AreFontNamesEqual(string font1, string font2)
        {
            // Null and empty font names are treated as the same; otherwise names match without
            // regard to case.
            if (string.IsNullOrEmpty(font1) && string.IsNullOrEmpty(font2))
                return true;

            return string.Equals(font1, font2, StringComparison.OrdinalIgnoreCase);
        }

        // Confronto dimensione font con tolleranza
        private static bool AreFontSizesEqual(float? size1, float? size2, float tolerance)
        {
            // A size missing on either side counts as equal, so only two present sizes are tested;
            // for example, 10 and 10.005 match with the default tolerance of 0.01, but 10 and 10.5
            // do not.
            if (!size1.HasValue && !size2.HasValue)
                return true;

            if (!size1.HasValue || !size2.HasValue)
                return true;

            return Math.Abs(size1.Value - size2.Value) <= tolerance;
        }

        // Normalizza tutti i run assegnando default visivi se mancanti
        // Normalizza tutti i run assegnando default visivi se mancanti, ma NON altera la struttura interna
        public static string ForceNormalizeRtf(string inputRtf, string defaultFontName = "Tahoma", float defaultFontSize = 10f)
        {
            using (var richEditDocumentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                richEditDocumentServer.RtfText = inputRtf;
                var doc = richEditDocumentServer.Document;

                // BeginUpdate and EndUpdate wrap all paragraph edits so they are applied as one
                // batch before RtfText is read.
                doc.BeginUpdate();

                foreach (var paragraph in doc.Paragraphs)
                {
                    var range = paragraph.Range;
                    // Properties are read over the whole paragraph range, so a paragraph with
                    // mixed fonts or sizes may report no value and receive the default across all
                    // of it.
                    var props = doc.BeginUpdateCharacters(range);

                    // Aggiungi default solo se null
                    if (string.IsNullOrEmpty(props.FontName))
                        props.FontName = defaultFontName;

                    if (!props.FontSize.HasValue)
                        props.FontSize = defaultFontSize;

                    // Non applicare Bold/Italic/Underline se non già presenti
                    // (evita di forzare modifiche strutturali)

                    doc.EndUpdateCharacters(props);
                }

                doc.EndUpdate();

                return richEditDocumentServer.RtfText;
            }
        }

        /// <summary>
        /// Normalizza una stringa RTF caricandola in un RichEditDocumentServer e restituendo la versione normalizzata (testo).
        /// </summary>
        private static string NormalizeRtfString(string rtfContent)
        {
            // Encodes the string as UTF-8 and loads it through a MemoryStream as RTF, then returns
            // the server's own RtfText, so two inputs with the same content come back in one
            // canonical serialization. Empty or null input gives empty without creating a server.
            if (string.IsNullOrEmpty(rtfContent))
            {
                return string.Empty;
            }
            using (var richEditDocumentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(rtfContent)))
                {
                    // Carica il contenuto RTF in memoria
                    richEditDocumentServer.LoadDocument(memStream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                }

                // Usa l'RTF normalizzato anziché solo il testo
                return richEditDocumentServer.RtfText; // <- più fedele
            }
        }
    }

    /// <summary>
    /// StringWriter that reports a chosen Encoding in place of its default UTF-16 value, for code
    /// that reads TextWriter.Encoding while writing into the given StringBuilder.
    /// </summary>
    public class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding _encoding;

        public StringWriterWithEncoding(System.Text.StringBuilder sb, Encoding encoding) : base(sb)
        {
            _encoding = encoding;
        }

        public override Encoding Encoding => _encoding;
    }
}
