/*
 * Deserializes arrays with Newtonsoft.Json. It accepts a bare JSON array, an object holding
 * "$values" with an optional "$id", or a "$ref" object that points to an array registered earlier.
 * ReadJson loads the token and builds a typed array through ToArray. The serializer's
 * ReferenceResolver is the state shared between reads, so an array carrying an "$id" must be read
 * before any "$ref" to it. Writing is switched off.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Core.NewtonsoftSerialization
{
    public partial class ArrayReferencePreservngConverter : JsonConverter
    {
        private const string RefPropertyName = "$ref";
        private const string IdPropertyName = "$id";
        private const string ValuesPropertyName = "$values";

        public override bool CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// Reads a plain JSON array, an object with "$id" and "$values", or a "$ref" to an array
        /// read before.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Loading the whole token moves the reader past the complete value, so a caller
            // resumes after the array or wrapper object.
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Array)
            {
                return ToArray((JArray)token, objectType.GetElementType(), serializer);
            }

            JObject obj = (JObject)token;
            // "$ref" is checked first, and when it is present any "$values" or "$id" on the same
            // object is ignored.
            if (obj[RefPropertyName] != null)
            {
                return serializer.ReferenceResolver.ResolveReference(serializer, (string)obj[RefPropertyName]);
            }

            Array array = ToArray((JArray)obj[ValuesPropertyName], objectType.GetElementType(), serializer);
            if (obj[IdPropertyName] != null)
            {
                // Registration happens only after every element has been read.
                serializer.ReferenceResolver.AddReference(serializer, (string)obj[IdPropertyName], array);
            }
            return array;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        private static Array ToArray(JArray values, Type elementType, JsonSerializer serializer)
        {
            // Each element goes back through the serializer, so its converters still apply; for
            // example, an int element type with [1,2] yields an int[2] holding 1 and 2.
            Array array = Array.CreateInstance(elementType, values.Count);
            for (int i = 0; i < values.Count; i++)
            {
                array.SetValue(values[i].ToObject(elementType, serializer), i);
            }
            return array;
        }

        public override bool CanConvert(Type objectType)
        {
            // Only array types reach ReadJson, which is why GetElementType yields the element type
            // there.
            return objectType.IsArray;
        }
    }
}
