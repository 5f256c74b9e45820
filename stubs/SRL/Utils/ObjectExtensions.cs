// Stands in for SRL.Utils.ObjectExtensions of the SRL library. Written from this tree's callers:
// Core.Extensions.ObjectExtensions forwards GC(), GetPropertyValue<T>, GetPropertyValue and
// CompareObjects here, always in static form. They are plain static methods, not extensions, so
// they never clash with Core's own extensions of the same names.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SRL.Utils
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Full collection: collect, run pending finalizers, collect what they released.
        /// </summary>
        public static void GC()
        {
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        /// <summary>
        /// Value of the public instance property propertyName of obj when it is a T; otherwise
        /// default(T).
        /// </summary>
        public static T GetPropertyValue<T>(object obj, string propertyName)
        {
            return GetPropertyValue(obj, propertyName) is T value ? value : default;
        }

        /// <summary>
        /// Value of the public instance property propertyName of obj, or null when obj is null or
        /// has no such readable property.
        /// </summary>
        public static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            PropertyInfo property = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0)
            {
                return null;
            }
            return property.GetValue(obj);
        }

        /// <summary>
        /// Deep value comparison: equal by Equals, or same type with equal sequences (for
        /// enumerables) and equal public readable properties, compared the same way.
        /// </summary>
        public static bool CompareObjects(object first, object second)
        {
            return Compare(first, second, new HashSet<(object, object)>(new PairComparer()));
        }

        private static bool Compare(object first, object second, HashSet<(object, object)> visiting)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first == null || second == null || first.GetType() != second.GetType())
            {
                return false;
            }
            if (first.Equals(second))
            {
                return true;
            }
            if (first is string || first.GetType().IsPrimitive || first.GetType().IsEnum)
            {
                return false;
            }
            // A pair already being compared further up counts as equal, so cycles end.
            if (!visiting.Add((first, second)))
            {
                return true;
            }

            bool equal = true;
            if (first is IEnumerable firstItems)
            {
                IEnumerator a = firstItems.GetEnumerator();
                IEnumerator b = ((IEnumerable)second).GetEnumerator();
                while (equal)
                {
                    bool hasA = a.MoveNext();
                    bool hasB = b.MoveNext();
                    if (hasA != hasB)
                    {
                        equal = false;
                    }
                    else if (!hasA)
                    {
                        break;
                    }
                    else
                    {
                        equal = Compare(a.Current, b.Current, visiting);
                    }
                }
            }
            else
            {
                foreach (PropertyInfo property in first.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    if (!Compare(property.GetValue(first), property.GetValue(second), visiting))
                    {
                        equal = false;
                        break;
                    }
                }
            }

            visiting.Remove((first, second));
            return equal;
        }

        private sealed class PairComparer : IEqualityComparer<(object, object)>
        {
            public bool Equals((object, object) x, (object, object) y)
            {
                return ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2);
            }

            public int GetHashCode((object, object) pair)
            {
                return RuntimeHelpers.GetHashCode(pair.Item1) * 31 + RuntimeHelpers.GetHashCode(pair.Item2);
            }
        }
    }
}
