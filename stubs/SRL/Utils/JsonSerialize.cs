// Stands in for SRL.Utils.JsonSerialize of the SRL library, the Artifact JSON writer/reader.
// Written from this tree's callers (Core.NewtonsoftSerialization.Serializer):
// SerializeToJson(Artifact, bool, bool) and DeserializeFromJsonString(string) -> object.
// The meaning of the two bools is not visible from the callers (both pass true); here they are
// taken as "indented" and "leave out null values".
using Newtonsoft.Json;
using SRL.ResourceShape;

namespace SRL.Utils
{
    public static class JsonSerialize
    {
        public static string SerializeToJson(Artifact artifact, bool indented, bool ignoreNullValues)
        {
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = ignoreNullValues ? NullValueHandling.Ignore : NullValueHandling.Include
            };
            return JsonConvert.SerializeObject(artifact, indented ? Formatting.Indented : Formatting.None, settings);
        }

        /// <summary>
        /// Reads JSON written by SerializeToJson back into an Artifact (null for "null" or empty
        /// text).
        /// </summary>
        public static object DeserializeFromJsonString(string json)
        {
            return JsonConvert.DeserializeObject<Artifact>(json);
        }
    }
}
