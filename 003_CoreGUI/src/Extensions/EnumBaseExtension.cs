/*
 * Maps enum values to localized display text and back. Lookup keys in a ResourceManager take the
 * form TypeName_Member or TypeName_Member_tag, and the member's DisplayAttribute is the fallback.
 * ToEnum goes the other way: it searches the current culture's resource values first, then the
 * DisplayAttribute names.
 */
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Core.GUI.Extensions
{
    public static class EnumBaseExtension
    {
        private const string Separator = "_";

        /// <summary>
        /// Example: member Auto of enum Mode looks up key Mode_Auto. If the manager is null or the
        /// entry is blank, the DisplayAttribute name is used, and null comes back when neither
        /// exists.
        /// </summary>
        public static string ToString<TEnum>(this TEnum state, ResourceManager? resourceManager) where TEnum : Enum
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(state.GetType().Name);
            sb.Append(Separator);
            sb.Append(state.ToString());

            string? ret = resourceManager?.GetString(sb.ToString());
            if (string.IsNullOrWhiteSpace(ret))
            {
                ret = GetDisplayName(state, resourceManager);
            }
            return ret;
        }

        public static string ToString<TEnum>(this TEnum state, ResourceManager? resourceManager, string? tag) where TEnum : Enum
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(state.GetType().Name);
            sb.Append(Separator);
            sb.Append(state.ToString());
            // A tag of Short turns the key into Mode_Auto_Short; the fallback ignores the tag.
            if (!string.IsNullOrWhiteSpace(tag))
            {
                sb.Append(Separator);
                sb.Append(tag);
            }

            string? ret = resourceManager?.GetString(sb.ToString());
            if (string.IsNullOrWhiteSpace(ret))
            {
                ret = GetDisplayName(state, resourceManager);
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the member has no DisplayAttribute, or when the value matches no
        /// single field, as with a combined flags value. When the attribute names a ResourceType,
        /// its Name is looked up as a key in the given resourceManager.
        /// </summary>
        public static string? GetDisplayName(Enum value, ResourceManager? resourceManager)
        {
            var name = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>();
            if (name != null)
            {
                if (name.ResourceType != null)
                    return resourceManager?.GetString(name.Name!);
                else
                    return name.Name;
            }
            return null;
        }

        public static string? GetDisplayDescription(Enum value)
        {
            return (value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>()?.Description) ?? value.ToString();
        }

        public static TEnum? ToEnum<TEnum>(this string? state, ResourceManager? resourceManager, bool ignoreCase = true) where TEnum : Enum
        {
            TEnum ret = default;
            if (state != null)
            {
                var typeName = typeof(TEnum).Name;
                // Scans the current culture's resource set, walking parent cultures, for the first
                // entry whose key contains the enum type name and whose value equals state. With
                // no manager or no match, Key is null and the DisplayAttribute search below runs.
                var firstFounded = resourceManager
                                          ?.GetResourceSet(Thread.CurrentThread.CurrentCulture, true, true)
                                          .OfType<DictionaryEntry>()
                                           .FirstOrDefault(e => e.Key.ToString().Contains(typeName) && string.Compare(e.Value.ToString(), state, ignoreCase) == 0);
                // The member name is the last segment after '_'. So key Mode_Auto with value
                // Automatic maps state automatic to Mode.Auto when ignoreCase is true.
                var key = firstFounded?.Key?.ToString().Split(new string[] { Separator }, StringSplitOptions.None).LastOrDefault();
                if (!string.IsNullOrWhiteSpace(key))
                {
                    ret = ((TEnum[])Enum.GetValues(typeof(TEnum))).FirstOrDefault(item => item.ToString().CompareTo(key) == 0);                    
                }
                else
                {
                    // Matches state against each member's DisplayAttribute name; if nothing
                    // matches anywhere, default(TEnum) is returned.
                    var resFieldWithDisplayAttribute = from field in typeof(TEnum).GetFields()
                                                       let displayAttribute = field.GetCustomAttribute<DisplayAttribute>()
                                                       where displayAttribute != null && string.Compare(displayAttribute.Name, state, ignoreCase) == 0
                                                       select (TEnum?)field.GetValue(null);
                    if (resFieldWithDisplayAttribute.FirstOrDefault() is TEnum temp)
                        ret = temp;                                          
                }
            }
            return ret;
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for values outside the int range; value 3 with
        /// offset 1 gives 4.
        /// </summary>
        public static int ToInt<TEnum>(this TEnum state, int offset) where TEnum : Enum
        {
            return Convert.ToInt32(state) + offset;
        }

    }
}
