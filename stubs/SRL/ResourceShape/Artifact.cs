// Stands in for SRL.ResourceShape.Artifact of the SRL library. This tree's only caller,
// Core.NewtonsoftSerialization.Serializer, needs just the type (typeof, as) and sends it through
// SRL.Utils.JsonSerialize; it reads no member, so the class carries only an id and a name.
using System;

namespace SRL.ResourceShape
{
    [Serializable]
    public class Artifact
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
