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

        /// <summary>
        /// Reading only: this converter never writes, and serialization of arrays falls back to the
        /// default handling.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            // Claims every array type, whatever its element type.
            return objectType.IsArray;
        }
    }
}
