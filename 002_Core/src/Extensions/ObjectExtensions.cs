/*
 * Passes garbage collection, reflective property reads and object comparison through to
 * SRL.Utils.ObjectExtensions, and offers them as extension methods in Core.Extensions.
 */
using SRL.Utils;

namespace Core.Extensions
{
    public static class ObjectExtensions
    {
        public static void GC()
        {
            SRL.Utils.ObjectExtensions.GC();
        }

        /// <summary>
        /// The instance form ignores obj and simply runs the static GC.
        /// </summary>
        public static void GC(this object obj)
        {
            GC();
        }

        public static T GetPropertyValue<T>(this object obj, string propertyName)
        {
            return SRL.Utils.ObjectExtensions.GetPropertyValue<T>(obj, propertyName);
        }

        public static object GetPropertyValue(this object obj, string propertyName)
        {
            return SRL.Utils.ObjectExtensions.GetPropertyValue(obj, propertyName);
        }

        public static bool CompareObjects(this object first, object second)
        {
            return SRL.Utils.ObjectExtensions.CompareObjects(first, second);
        }
    }
}
