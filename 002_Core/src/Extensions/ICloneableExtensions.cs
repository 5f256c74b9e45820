/*
 * Clones an ICloneable and passes the copy to TypeExtensions.TryCastObjectToType, which fills a T
 * that starts as default.
 */
using SRL.Utils;

namespace Core.Extensions
{
    public static class ICloneableExtensions
    {
        public static T Clone<T>(this System.ICloneable cloneable)
        {
            T clone = default;

            object objeto = cloneable?.Clone();
            
            TypeExtensions.TryCastObjectToType(objeto, ref clone);

            return clone;
        }
    }
}
