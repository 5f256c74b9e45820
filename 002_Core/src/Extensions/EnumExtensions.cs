/*
 * Reads the DisplayAttribute on an enum member and returns its name, description and order as a
 * tuple, or three nulls when there is no such member or attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Core.Extensions
{
    public static class EnumExtensions
    {
        public static (string name, string description, int? order) GetDisplayInfo(this System.Enum value)
        {
            // A combined or undefined value has no member with its string form, so the lookup
            // gives null here.
            var fieldInfo = value.GetType().GetMember(value.ToString()).FirstOrDefault();

            if (fieldInfo == null)
            {
                return (null, null,null);
            }

            DisplayAttribute displayAttribute = fieldInfo.GetCustomAttribute<DisplayAttribute>();

            return displayAttribute == null ? (null, null, null) : (displayAttribute.GetName(), displayAttribute.GetDescription(), displayAttribute.GetOrder());
        }
    }
}
