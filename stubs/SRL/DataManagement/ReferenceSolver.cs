// Stands in for SRL.DataManagement.ReferenceSolver of the SRL library. Written from this tree's
// only caller, Core.GUI's ViewModelBase, which hands it to Json.NET as the reference resolver:
// each object serialized gets a number as id, and ids read back resolve to their objects.
using System.Collections.Generic;
using Newtonsoft.Json.Serialization;

namespace SRL.DataManagement
{
    public class ReferenceSolver : IReferenceResolver
    {
        private readonly Dictionary<string, object> objectsById = new Dictionary<string, object>();
        private readonly Dictionary<object, string> idsByObject = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);

        public object ResolveReference(object context, string reference)
        {
            objectsById.TryGetValue(reference, out object value);
            return value;
        }

        public string GetReference(object context, object value)
        {
            if (!idsByObject.TryGetValue(value, out string id))
            {
                id = (idsByObject.Count + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                AddReference(context, id, value);
            }
            return id;
        }

        public bool IsReferenced(object context, object value)
        {
            return idsByObject.ContainsKey(value);
        }

        public void AddReference(object context, string reference, object value)
        {
            objectsById[reference] = value;
            idsByObject[value] = reference;
        }

        private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
