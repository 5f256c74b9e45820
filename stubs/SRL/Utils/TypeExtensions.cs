// Stands in for SRL.Utils.TypeExtensions (third-party SRL library, not on any registry).
// Written from this tree's callers: Core.GUI calls the generic CanCastObjectToType<T>() as an
// extension (its converters); Core calls TryCastObjectToType<T>(object, ref T) statically
// (ICloneableExtensions, SerializationExtensions) and CanCastObjectToType(obj, Type[, bool]) both
// as an extension and statically (X509CertificateProvider, X509PRIVARACustomStore).
// The out form of TryCastObjectToType lives in CastExtensions: ref and out overloads cannot share
// one class (CS0663).
using System;

namespace SRL.Utils
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Puts obj into result when obj is a T. Null is never a T here. On failure result keeps
        /// the value it had.
        /// </summary>
        public static bool TryCastObjectToType<T>(object obj, ref T result)
        {
            if (obj is T value)
            {
                result = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when obj is an instance of type (or of a type derived from it / implementing it).
        /// A null obj counts only when acceptNull is true and type can hold null.
        /// </summary>
        public static bool CanCastObjectToType(this object obj, Type type, bool acceptNull = default)
        {
            if (type == null)
            {
                return false;
            }
            if (obj == null)
            {
                return acceptNull && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null);
            }
            return type.IsInstanceOfType(obj);
        }

        /// <summary>True when obj is a T; null never is.</summary>
        public static bool CanCastObjectToType<T>(this object obj)
        {
            return CanCastObjectToType(obj, typeof(T));
        }
    }
}
