using System.Text;
using System.Windows.Media.Effects;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SRL.Utils.NewtonsoftSerialization;

namespace Core.NewtonsoftSerialization
{
    /// <summary>
    /// Pass-through facade: every member forwards unchanged to the class of the same name in
    /// SRL.Utils.NewtonsoftSerialization. Behaviour on null, empty or malformed input is whatever
    /// that library does.
    /// </summary>
    public static class JsonSerializerSettingsWithListCompatibility
    {
        #region Compression     

        /// <summary>
        /// This value is not used by any of the forwarding methods here.
        /// </summary>
        private const int BUFFER_SIZE = 65536;
        public static string Compress_String2String(string contentAsString)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Compress_String2String(contentAsString);
        }

        public static string Decompress_String2String(string contentAsStringCompressed)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Decompress_String2String(contentAsStringCompressed);
        }

        /// <summary>
        /// This overload takes a file path, not content, and is distinguished from Compress(byte[])
        /// only by the parameter type.
        /// </summary>
        public static byte[] Compress(string path)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Compress(path);
        }

        /// <summary>
        /// Uses Gzip compression. Use it wisely! Not for all data types you will get better results. 
        /// </summary>
        public static byte[] Compress(byte[] inputData)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Compress(inputData);
        }

        /// <summary>
        /// Uses Gzip compression. Use it wisely! Not for all data types you will get better results. 
        /// </summary>
        public static byte[] Decompress(byte[] inputData)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.Decompress(inputData);
        }

        public static string CompressGZipFile(string path)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.CompressGZipFile(path);
        }

        /// <summary>
        /// Uses Gzip compression assuming UTF16 is used for encoding. Use it wisely! Not for all data types you will get better results. 
        /// </summary>
        public static byte[] DecompressGZipFile(string stringCompressed)
        {
            // Despite the name, the argument is a compressed string and not a file path.
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.DecompressGZipFile(stringCompressed);
        }

        /// <summary>
        /// https://stackoverflow.com/a/1228743
        /// </summary>
        public static bool IsBase64String(string value)
        {
            // Delegates entirely. It is not implemented here.
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.IsBase64String(value);
        }

        /// <summary>
        /// Uses Gzip compression. Use it wisely! Not for all data types you will get better results. 
        /// Uses specific encoding
        /// </summary>
        public static byte[] CompressGZipStringResultBytes(string input, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.CompressGZipStringResultBytes(input, encoding);
        }

        /// <summary>
        ///  Uses specific encoding
        /// </summary>
        public static string DecompressGZipBytesResultString(byte[] input, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.DecompressGZipBytesResultString(input, encoding);
        }

        /// <summary>
        /// Uses Gzip compression. Use it wisely! Not for all data types you will get better results.
        /// Then, encodes using an specific encoding
        /// </summary>
        public static string CompressGZipResultEncoded(string input, Encoding encoding)
        {
            // The string and byte[] overloads must stay paired with DecompressGZipSourceEncoded_*
            // using the same Encoding, or the round trip fails.
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.CompressGZipResultEncoded(input, encoding);
        }

        /// <summary>
        /// Uses Gzip compression. Use it wisely! Not for all data types you will get better results. 
        /// Then, encodes using an specific encoding
        /// </summary>
        public static string CompressGZipResultEncoded(byte[] input, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.CompressGZipResultEncoded(input, encoding);
        }

        /// <summary>
        /// Unencodes using an specific encoding. Then, decompress
        /// </summary>
        public static byte[] DecompressGZipSourceEncoded_Bytes(string stringUnicodeCompressed, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.DecompressGZipSourceEncoded_Bytes(stringUnicodeCompressed, encoding);
        }

        /// <summary>
        /// Unencodes using an specific encoding. Then, decompress and converts decompressed byte[ ] to string
        /// </summary>
        public static string DecompressGZipSourceEncoded_String(string stringUnicodeCompressed, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.DecompressGZipSourceEncoded_String(stringUnicodeCompressed, encoding);
        }

        /*Not recomended due it might generate an string longer than original string*/
        public static string CompressGZipResultBase64(byte[] input)
        {
            // The result can be longer than the input, because Base64 adds about a third to the
            // compressed bytes.
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.CompressGZipResultBase64(input);
        }

        #endregion

        /// <summary>
        /// Compress and decompress must be given the same Encoding on both sides.
        /// </summary>
        public static string CompressGZip(string input, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.CompressGZip(input, encoding);
        }

        public static string DecompressGZip(string input, Encoding encoding)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.DecompressGZip(input, encoding);
        }

        /// <summary>
        /// This field holds the library's settings object, read once at type initialization.
        /// Reassigning the field here does not affect the library, but mutating the object it
        /// points to does.
        /// </summary>
        public static JsonSerializerSettings JsonSerializerWithListCompatibilitySettings = SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.JsonSerializerWithListCompatibilitySettings;

        /// <summary>
        /// Converters are added to the shared library settings, so the change affects every user of
        /// those settings process-wide.
        /// </summary>
        public static bool AddConverter(JsonConverter jsonConverter)
        {
            return SRL.Utils.NewtonsoftSerialization.JsonSerializerSettingsWithListCompatibility.AddConverter(jsonConverter);
        }

    }
}
