// Stands in for SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility of
// the SRL library. Written from this tree's callers: Core's facade of the same name
// (002_Core/src/NewtonsoftSerialization/JsonSerializerSettingsWithListCompatibility.cs) forwards
// every member here, and Core's StringExtensions.Compress/Decompress call the String2String pair.
// Compression is GZip. Where compressed bytes travel as a string they are written in Base64; the
// Encoding arguments say how text is turned into bytes before compressing (and back after
// decompressing). Each Compress* member is undone by its Decompress* partner.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace SRL.Utils.NewtonsoftSerialization
{
    public static class JsonSerializerSettingsWithListCompatibility
    {
        private static readonly Regex Base64Pattern = new Regex(@"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.Compiled);

        /// <summary>
        /// Settings that replace collections on deserialization instead of appending to the ones
        /// a constructor already filled.
        /// </summary>
        public static JsonSerializerSettings JsonSerializerWithListCompatibilitySettings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = new List<JsonConverter>()
        };

        /// <summary>
        /// Adds the converter to the shared settings; false when it is null or a converter of the
        /// same type is already there.
        /// </summary>
        public static bool AddConverter(JsonConverter jsonConverter)
        {
            IList<JsonConverter> converters = JsonSerializerWithListCompatibilitySettings.Converters;
            if (jsonConverter == null || converters.Any(c => c.GetType() == jsonConverter.GetType()))
            {
                return false;
            }
            converters.Add(jsonConverter);
            return true;
        }

        /// <summary>
        /// UTF-8 text, GZip, Base64. Null stays null.
        /// </summary>
        public static string Compress_String2String(string contentAsString)
        {
            return contentAsString == null ? null : CompressGZip(contentAsString, Encoding.UTF8);
        }

        public static string Decompress_String2String(string contentAsStringCompressed)
        {
            return contentAsStringCompressed == null ? null : DecompressGZip(contentAsStringCompressed, Encoding.UTF8);
        }

        /// <summary>
        /// GZip of the bytes of the file at path.
        /// </summary>
        public static byte[] Compress(string path)
        {
            return Compress(File.ReadAllBytes(path));
        }

        public static byte[] Compress(byte[] inputData)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    gzip.Write(inputData, 0, inputData.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] inputData)
        {
            using (var input = new MemoryStream(inputData))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// GZip of the file at path, as Base64.
        /// </summary>
        public static string CompressGZipFile(string path)
        {
            return System.Convert.ToBase64String(Compress(path));
        }

        /// <summary>
        /// Undoes CompressGZipFile: the file's original bytes.
        /// </summary>
        public static byte[] DecompressGZipFile(string stringCompressed)
        {
            return Decompress(System.Convert.FromBase64String(stringCompressed));
        }

        /// <summary>
        /// True for non-empty text made of Base64 characters, with a length that is a multiple of
        /// four and at most two '=' of padding at the end.
        /// </summary>
        public static bool IsBase64String(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }
            value = value.Trim();
            return value.Length % 4 == 0 && Base64Pattern.IsMatch(value);
        }

        public static byte[] CompressGZipStringResultBytes(string input, Encoding encoding)
        {
            return Compress(encoding.GetBytes(input));
        }

        public static string DecompressGZipBytesResultString(byte[] input, Encoding encoding)
        {
            return encoding.GetString(Decompress(input));
        }

        /// <summary>
        /// Text turned into bytes with encoding, GZip, Base64.
        /// </summary>
        public static string CompressGZipResultEncoded(string input, Encoding encoding)
        {
            return System.Convert.ToBase64String(CompressGZipStringResultBytes(input, encoding));
        }

        /// <summary>
        /// GZip, Base64. The bytes are not text, so encoding plays no part; it is kept so the
        /// overload pairs with DecompressGZipSourceEncoded_Bytes.
        /// </summary>
        public static string CompressGZipResultEncoded(byte[] input, Encoding encoding)
        {
            return System.Convert.ToBase64String(Compress(input));
        }

        /// <summary>
        /// Undoes CompressGZipResultEncoded(byte[], encoding): the original bytes.
        /// </summary>
        public static byte[] DecompressGZipSourceEncoded_Bytes(string stringUnicodeCompressed, Encoding encoding)
        {
            return Decompress(System.Convert.FromBase64String(stringUnicodeCompressed));
        }

        /// <summary>
        /// Undoes CompressGZipResultEncoded(string, encoding): the original text.
        /// </summary>
        public static string DecompressGZipSourceEncoded_String(string stringUnicodeCompressed, Encoding encoding)
        {
            return encoding.GetString(DecompressGZipSourceEncoded_Bytes(stringUnicodeCompressed, encoding));
        }

        public static string CompressGZipResultBase64(byte[] input)
        {
            return System.Convert.ToBase64String(Compress(input));
        }

        public static string CompressGZip(string input, Encoding encoding)
        {
            return CompressGZipResultEncoded(input, encoding);
        }

        public static string DecompressGZip(string input, Encoding encoding)
        {
            return DecompressGZipSourceEncoded_String(input, encoding);
        }
    }
}
