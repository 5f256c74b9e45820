/*
 * Turns an ISerializable into a Base64 string with BinaryFormatter and back, and any failure
 * yields null or default instead of an exception. Deserialize installs RestrictedBinder, which
 * allows only types from T's assembly or from the assembly that defines object. Any other type
 * makes BindToType throw, and the catch turns that into default.
 */
using SRL.Utils;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Core.Extensions
{
    public static class SerializationExtensions
    {
        public static string Serialize(this ISerializable serializable)
        {
            string result = null;

            try
            {
                if(serializable != null)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    using (MemoryStream stream = new MemoryStream())
                    {
                        formatter.Serialize(stream, serializable);
                        // An empty stream leaves the result null.
                        if (stream != null && stream.Length > 0)
                        {
                            result = Convert.ToBase64String(stream.ToArray());
                        }
                    }
                }
            }

            catch (Exception)
            {
                // Any serialization error, such as a type not marked serializable, gives null.
                result = null;
            }

            return result;
        }

        public static T Deserialize<T>(this string base64EncodedString) where T : ISerializable
        {
            T result = default;

            try
            {
                if (!string.IsNullOrWhiteSpace(base64EncodedString))
                {
                    byte[] buffer = Convert.FromBase64String(base64EncodedString);

                    using (var stream = new MemoryStream(buffer))
                    {                        
                        var formatter = new BinaryFormatter();
                        formatter.Binder = new RestrictedBinder(typeof(T));
                        object obj = formatter.Deserialize(stream);

                        // A null graph or a failed cast into T also ends in default.
                        if(obj == null || !TypeExtensions.TryCastObjectToType(obj, ref result))
                        {
                            result = default;
                        }
                    }
                    
                    if(buffer != null)
                    {
                        // Clears the decoded bytes after use. This is skipped when an exception
                        // occurs earlier, because control jumps straight to the catch.
                        Array.Clear(buffer, 0, buffer.Length);
                        buffer = null;
                    }
                }
            }

            catch (Exception)
            {
                // Invalid Base64, a rejected type and formatter errors all end here as default.
                result = default;
            }

            return result;
        }

        /// <summary>
        /// Limits which types BinaryFormatter may create while deserializing.
        /// </summary>
        private sealed class RestrictedBinder : SerializationBinder
        {
            private readonly Type _rootType;

            public RestrictedBinder(Type rootType)
            {
                _rootType = rootType;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is looked up by its assembly-qualified name with throwOnError false, so
                // an unknown type gives null and is rejected below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || (type.Assembly != _rootType.Assembly && type.Assembly != typeof(object).Assembly))
                {
                    throw new SerializationException("Type is not permitted: " + typeName);
                }
                return type;
            }
        }
    }
}
