/*
 * Maps an enum value to text or an image taken from attributes on its enum member, for WPF
 * bindings. The binding parameter picks what to read: it must be one of the three Type fields
 * below, and any other parameter gives null. For text, the DataAnnotations DisplayAttribute is
 * read first, and the older System.ComponentModel attribute is used when that yields blank text.
 * GetAttribute does the reflection lookup and is public for reuse elsewhere.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using DevExpress.Mvvm.DataAnnotations;
using Core.GUI.Icons;

namespace Core.GUI.Converters
{
    public class EnumToAnotationValueConverter : IValueConverter
    {
        /// <summary>
        /// Compared by reference with the binding parameter, so XAML must pass exactly
        /// typeof(DescriptionAttribute), typeof(DisplayNameAttribute) or typeof(ImageAttribute).
        /// </summary>
        public static readonly Type DescriptionAttribute = typeof(DescriptionAttribute);

        public static readonly Type DisplayNameAttribute = typeof(DisplayNameAttribute);

        public static readonly Type ImageAttribute = typeof(ImageAttribute);

        public static readonly EnumToAnotationValueConverter Instance = Singleton<EnumToAnotationValueConverter>.Instance;

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Object convertValue = null;

            var genericEnum = value as Enum;
            if (genericEnum != null && parameter != null)
            {
                var attributeType = parameter as Type;

                if (attributeType != null)
                {
                    // The Description and DisplayName branches have the same shape. A null result
                    // from DisplayAttribute becomes "", and that blank string then triggers the
                    // fallback lookup on the ComponentModel attribute.
                    if (attributeType == DescriptionAttribute)
                    {
                        var theAttribute = GetAttribute<DisplayAttribute>(genericEnum);
                        if (theAttribute != null)
                        {
                            convertValue = theAttribute.GetDescription() ?? String.Empty;
                        }

                        var stringValue = convertValue as String;
                        if (stringValue != null && String.IsNullOrWhiteSpace(stringValue))
                        {
                            convertValue = GetAttribute<DescriptionAttribute>(genericEnum)?.Description ?? String.Empty;
                        }
                    }
                    else if (attributeType == DisplayNameAttribute)
                    {
                        var theAttribute = GetAttribute<DisplayAttribute>(genericEnum);
                        if (theAttribute != null)
                        {
                            convertValue = theAttribute.GetName() ?? String.Empty;
                        }

                        var stringValue = convertValue as String;
                        if (stringValue != null && String.IsNullOrWhiteSpace(stringValue))
                        {
                            convertValue = GetAttribute<DisplayNameAttribute>(genericEnum)?.DisplayName ?? String.Empty;
                        }
                    }
                    else if (attributeType == ImageAttribute)
                    {
                        // The ImageUri text goes to StringOrBytesToImageSource with a null second
                        // argument. With no ImageAttribute on the member, the result stays null.
                        var theAttribute = GetAttribute<ImageAttribute>(genericEnum);
                        if (theAttribute != null)
                        {
                            convertValue = StringOrBytesToImageSource.GetImageFromStringOrByteArray(theAttribute.ImageUri, null);
                        }
                    }
                }
            }

            return convertValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source property unchanged, so this converter works only
            // in the one-way direction.
            return Binding.DoNothing;
        }

        /// <summary>
        /// Finds the enum member by the name that ToString returns. A combined flags value or an
        /// undefined number formats as something like "A, B" or "5", so GetMember finds nothing and
        /// null is returned. Inherited attributes are not considered.
        /// </summary>
        public static T GetAttribute<T>(Enum GenericEnum) where T : Attribute
        {
            T retVal = null;

            MemberInfo memberInfo = GenericEnum.GetType()?.GetMember(GenericEnum.ToString())?.FirstOrDefault();

            if (memberInfo != null)
                retVal = memberInfo.GetCustomAttribute(typeof(T), false) as T;

            return retVal;
        }

        #endregion
    }
}
