/*
 * Holds a file's name, extension, raw content and associated icon in a form that round-trips
 * through JSON via Serializer. The binary content and icon are stored as Base64 strings in private
 * JSON-marked properties, and the public FileContent and Icon properties convert to and from them
 * on each access. ToByte and ByteToSesFile wrap that JSON in UTF-8 bytes, while Serialize and
 * Deserialize work on the JSON string directly.
 */
using Core.NewtonsoftSerialization;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace Core
{
    public class SesFile
    {
        [JsonProperty]
        public string Extension { get; set; }

        [JsonProperty]
        public string FileName { get; set; }

        /// <summary>
        /// Base64 of FileContent; private, yet written to JSON and filled back through the JSON
        /// constructor.
        /// </summary>
        [JsonProperty]
        private string SerializableContent { get; set; }

        [JsonProperty]
        private string SerializableIcon { get; set; }

        [JsonIgnore]
        public byte[] FileContent
        {
            get
            {
                // An empty array round-trips to null: setting new byte[0] stores "" and this check
                // then returns null.
                if (!string.IsNullOrWhiteSpace(SerializableContent))
                {
                    // Each read decodes again into a new array, so edits to a returned array do
                    // not change the stored content.
                    return Convert.FromBase64String(SerializableContent);
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    SerializableContent = Convert.ToBase64String(value);
                }
                else
                {
                    SerializableContent = null;
                }
            }
        }

        /// <summary>
        /// Caches the decoded Icon so repeated gets return the same object; it is never serialized
        /// itself.
        /// </summary>
        private Icon _icon = null;

        [JsonIgnore]
        public Icon Icon
        {
            get
            {
                if (_icon != null)
                {
                    return _icon;
                }

                // The Base64 icon is decoded only on the first get after deserialization, then
                // served from _icon.
                if (SerializableIcon != null)
                {
                    byte[] bytes = Convert.FromBase64String(SerializableIcon);

                    if (bytes != null)
                    {
                        _icon = BytesToIcon(bytes);
                        return _icon;
                    }
                }
                return null;
            }
            set
            {
                // Keeps the given object as the cache and also saves its bytes, so the serialized
                // form matches what Icon returns.
                _icon = value;

                if (value != null)
                {
                    byte[] bytes = IconToBytes(value);

                    if (bytes != null)
                    {
                        SerializableIcon = Convert.ToBase64String(bytes);
                    }
                    else
                    {
                        SerializableIcon = null;
                    }
                }
                else
                {
                    SerializableIcon = null;
                }
            }
        }

        public SesFile(string path)
        {

            // For a missing path every property stays null.
            if (File.Exists(path))
            {
                Extension = Path.GetExtension(path);
                FileName = Path.GetFileName(path);
                FileContent = File.ReadAllBytes(path);
                // Takes the icon the system associates with this file, such as the icon for its
                // type.
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(path);
            }
        }

        public SesFile(string name, MemoryStream contentFile, string _extension = null, Icon theIcon = null)
        {
            FileName = name;
            // MemoryStream.ToArray copies the whole buffer whatever the stream position; a null
            // stream gives null content.
            FileContent = contentFile?.ToArray();
            Extension = _extension;
            Icon = theIcon;
        }

        /// <summary>
        /// Used by JSON deserialization: the Base64 strings are stored as-is, with no decoding
        /// until a property is read.
        /// </summary>
        [JsonConstructor]
        public SesFile(string fileName, string extension, string serializableContent, string serializableIcon)
        {
            this.FileName = fileName;
            this.Extension = extension;
            this.SerializableContent = serializableContent;
            this.SerializableIcon = serializableIcon;
        }

        public byte[] ToByte()
        {
            byte[] result = null;
            string serialize = Serializer.Serialize(this, excludeDefaultValues: false); //esto garantiza que se serializara todo aunque este a null para que se pueda deserializar
            if (!string.IsNullOrWhiteSpace(serialize))
            {
                // UTF-8 here must match the decoding in ByteToSesFile for the bytes to read back.
                result = Encoding.UTF8.GetBytes(serialize);
            }
            return result;
        }

        public string Serialize()
        {
            return Serializer.Serialize(this, excludeDefaultValues: false);
        }

        public static SesFile ByteToSesFile(byte[] content)
        {
            SesFile result = null;
            if (content != null)
            {
                // Whitespace-only text returns null without calling the deserializer.
                string value = Encoding.UTF8.GetString(content);
                if(!string.IsNullOrWhiteSpace(value))
                {
                    result = Serializer.Deserialize<SesFile>(value, null, false);
                }
            }
            return result;
        }

        public static SesFile Deserialize(string serialized)
        {
            SesFile result = null;
            if (!string.IsNullOrWhiteSpace(serialized))
            {
                result = Serializer.Deserialize<SesFile>(serialized, null, false);
            }
            return result;
        }

        private static byte[] IconToBytes(Icon icon)
        {
            using (var memoryStream = new MemoryStream())
            {
                // Writes the icon in icon-file format, the same format BytesToIcon reads back.
                icon.Save(memoryStream);
                return memoryStream.ToArray();
            }
        }

        private static Icon BytesToIcon(byte[] bytes)
        {
            using (var memoryStream = new MemoryStream(bytes))
            {
                return new Icon(memoryStream);
            }
        }
    }
}
