/*
 * Stores bools as the numbers 1 and 0, and reads a value as true only when its text is "1".
 */
using Newtonsoft.Json;
using System;


namespace Core.NewtonsoftSerialization
{
    public class BoolConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(Convert.ToBoolean(value) ? 1 : 0);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
        JsonSerializer serializer)
        {
            // Any other value reads as false; for example, 0, 2 or "true" all give false.
            return reader.Value.ToString() == "1";
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(bool);
        }
    }
}
