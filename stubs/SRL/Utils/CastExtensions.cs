// Stands in for the extension form obj.TryCastObjectToType<T>(out T) of the SRL.Utils library.
// Written from this tree's callers (X509Certificate2Extensions, NewtonsoftSerialization.Serializer).
// It sits apart from TypeExtensions because a ref and an out overload cannot share one class.
namespace SRL.Utils
{
    public static class CastExtensions
    {
        /// <summary>
        /// Puts obj into result when obj is a T; otherwise result is default(T). Null is never a T.
        /// </summary>
        public static bool TryCastObjectToType<T>(this object obj, out T result)
        {
            if (obj is T value)
            {
                result = value;
                return true;
            }
            result = default;
            return false;
        }
    }
}
