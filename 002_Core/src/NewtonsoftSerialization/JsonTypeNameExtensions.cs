using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Core.Extensions.NewtonsoftSerialization
{
    public static class JsonTypeNameExtensions
    {
        private static readonly Regex TypeNameRegex = new Regex("\"\\$type\"\\s*:\\s*\"(?<type>[^\",\\[\\]]+),\\s*(?<assembly>[^\",\\[\\]]+)\"");

        /// <summary>
        /// Points each "$type" of the JSON text whose assembly no longer holds the type at the
        /// loaded assembly that does, so text written by another version can still be read.
        /// </summary>
        public static string AdaptTypes(this string json)
        {
            return TypeNameRegex.Replace(json, match =>
            {
                string typeName = match.Groups["type"].Value;
                if (Type.GetType(typeName + ", " + match.Groups["assembly"].Value) != null)
                {
                    return match.Value;
                }

                var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetType(typeName) != null);
                return assembly == null ? match.Value : $"\"$type\":\"{typeName}, {assembly.GetName().Name}\"";
            });
        }
    }
}
