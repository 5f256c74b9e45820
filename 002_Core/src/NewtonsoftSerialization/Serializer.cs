/*
 * Converts objects to and from text or bytes with Newtonsoft.Json, in two formats. The binary pair
 * wraps plain JSON, with null and default members left out, in a length-prefixed string written by
 * BinaryWriter, and it reports failures as AppError results instead of throwing. The text methods
 * produce compressed JSON, optionally passed through a caller-supplied encryption function.
 * Reading reverses those steps in order: decrypt, decompress, adapt type names, then parse.
 * Artifact values take a separate serializer in both directions, chosen by exact type match, while
 * every other type uses the list-compatibility settings.
 */
using Newtonsoft.Json;
using SRL.ResourceShape;
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SRL.Utils;

using Core.Extensions;
using Core.Logging;
using Core.Utils;
using SRL.Utils.NewtonsoftSerialization;
using Core.Extensions.NewtonsoftSerialization;

namespace Core.NewtonsoftSerialization
{
    public static class Serializer
    {
        #region Binary serialization/deserialization

        public static Result<byte[], AppError> BinarySerialize<T>(T value) where T:class
        {
            byte[] bytes = null;

            if (value == null)
            {
                // Null input is reported as a warning-level error rather than serialized as the
                // JSON literal null.
                return new AppError(AppError.ArgumentNullErrorID, "Argument is null: value", SeverityType.Warning);
            }

            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings()
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                    NullValueHandling = NullValueHandling.Ignore
                };
                
                var jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(value, settings);
                if (!string.IsNullOrWhiteSpace(jsonStr))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (BinaryWriter writer = new BinaryWriter(ms))
                        {
                            // BinaryWriter.Write(string) emits a 7-bit encoded length followed by
                            // UTF-8 bytes, so the output can only be read back with
                            // BinaryReader.ReadString, as BinaryDeserialize does.
                            writer.Write(jsonStr);
                        }
                        bytes = ms.ToArray();
                    }
                }
            }
            catch (Exception exc)
            {
                return new AppError(exc);
            }

            return bytes;
        }

        public static Result<T, AppError> BinaryDeserialize<T>(byte[] buffer) where T : class
        {
            T value = null;

            string jsonStr = null;

            if (buffer == null)
            {
                return new AppError(AppError.ArgumentNullErrorID, "Argument is null: buffer", SeverityType.Warning);
            }

            try
            {
                using (MemoryStream memStream = new MemoryStream(buffer))
                {
                    using (BinaryReader br = new BinaryReader(memStream))
                    {
                        // An empty or truncated buffer makes ReadString throw, and the catch turns
                        // that into an error result. A buffer whose string is blank yields a
                        // successful result holding null.
                        jsonStr = br.ReadString();
                    }
                }

                if (!string.IsNullOrWhiteSpace(jsonStr))
                {
                    // Members left out on write because they were null or default keep whatever
                    // value the type's constructor gives them.
                    value = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(jsonStr);
                }
            }
            catch (Exception exc)
            {
                return new AppError(exc);
            }

            return value;
        }

        #endregion

        /// <summary>
        /// Compressed JSON without encryption.
        /// </summary>
        public static string Serialize<T>(T value)
        {
            // Passes no encryption function and encrypt false, so the result is just the
            // compressed JSON from the extension method below.
            return value.Serialize(null, false);
        }

        /// <summary>
        /// With excludeDefaultValues false every member is written, null and default ones
        /// included, as the overload below does.
        /// </summary>
        public static string Serialize(object value, bool excludeDefaultValues)
        {
            if (!excludeDefaultValues)
            {
                return value.Serialize(null, false);
            }

            JsonSerializerSettings settings = new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            // Unlike the extension method, this path uses neither the list-compatibility settings
            // nor the Artifact serializer, so an Artifact goes through JsonConvert here.
            return JsonConvert.SerializeObject(value, Formatting.None, settings).Compress();
        }

        /// <summary>
        /// Reads text written by Serialize without encryption.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            return json.Deserialize<T>(null, false);
        }

        public static string Serialize(
            this object value,
            // ReSharper disable once InconsistentNaming
            Func<string, string> encryptLongString,
            bool encrypt)
        {
            string json = null;
            if (value != null)
            {
                // This is an exact type comparison, so a class derived from Artifact does not
                // match and goes through JsonConvert instead.
                if (value.GetType() == typeof(Artifact))
                {
                    json = JsonSerialize.SerializeToJson(value as Artifact, true, true);
                }
                else
                {
                    json = JsonConvert.SerializeObject(value, Formatting.None, JsonSerializerSettingsWithListCompatibility.JsonSerializerWithListCompatibilitySettings);
                }
            }
            json = json.Compress();

            if (encrypt)
            {
                try
                {
                    // With a null function, the null-conditional call leaves json null, so encrypt
                    // true without a function returns null. An exception thrown by the function is
                    // logged and also gives null.
                    json = encryptLongString?.Invoke(json);
                }
                catch (Exception exc)
                {
                    CoreLog.GetInstance().WriteException(exc);
                    json = null;
                }
            }

            return json;
        }

        public static T Deserialize<T>(this string json, Func<string, string> decryptLongStringFunction, bool isEncrypted)
        {
            T tObject = default(T);

            if (!string.IsNullOrWhiteSpace(json))
            {
                if (isEncrypted)
                {
                    try
                    {
                        // A decryption failure is logged and ends in default(T) instead of
                        // propagating to the caller.
                        json = decryptLongStringFunction?.Invoke(json);
                    }
                    catch (Exception exc)
                    {
                        CoreLog.GetInstance().WriteException(exc);
                        json = null;
                    }
                }

                if (!string.IsNullOrWhiteSpace(json))
                {
                    json = json.Decompress();
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        // This runs before the Artifact check, so both branches parse the adapted
                        // text.
                        json = json.AdaptTypes();
                        if (typeof(T) != typeof(Artifact))
                        {
                            JsonSerializerSettings settings = JsonSerializerSettingsWithListCompatibility.JsonSerializerWithListCompatibilitySettings;
                            // Parse errors from this call are not caught and reach the caller.
                            return JsonConvert.DeserializeObject<T>(json, settings);
                        }

                        JsonSerialize.DeserializeFromJsonString(json).TryCastObjectToType(out tObject);
                    }
                }
            }

            return tObject;
        }

        public static T Deserialize<T>(
            this string json,
            // ReSharper disable once InconsistentNaming
            Func<string, string> decryptLongStringFunction,
            bool isEncrypted,
            string originalType,
            string newType
            )
        {
            T tObject = default(T);

            if (!string.IsNullOrWhiteSpace(json))
            {
                if (isEncrypted)
                {
                    try
                    {
                        json = decryptLongStringFunction?.Invoke(json);
                    }
                    catch (Exception exc)
                    {
                        CoreLog.GetInstance().WriteException(exc);
                        json = null;
                    }
                }

                if (!string.IsNullOrWhiteSpace(json))
                {
                    json = json.Decompress();
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        // This is a plain substring replacement over the whole text. With
                        // originalType "Old.Type" and newType "New.Type", every occurrence
                        // changes, including any inside property values.
                        if (!string.IsNullOrWhiteSpace(originalType) && !string.IsNullOrWhiteSpace(newType) && json.Contains(originalType))
                        {
                            json = json.Replace(originalType, newType);
                        }
                        if (typeof(T) != typeof(Artifact))
                        {
                            // Unlike the two-flag overload, type adaptation is skipped here for
                            // Artifact, which is parsed from the text after only the substring
                            // replacement.
                            json = json.AdaptTypes();
                            JsonSerializerSettings settings = JsonSerializerSettingsWithListCompatibility.JsonSerializerWithListCompatibilitySettings;
                            return JsonConvert.DeserializeObject<T>(json, settings);
                        }

                        JsonSerialize.DeserializeFromJsonString(json).TryCastObjectToType(out tObject);

                    }
                }
            }

            return tObject;
        }
    }
}
