/*
 * Keeps a process-wide registry of WPF value converters so a converter can be chosen by a display
 * name or by a type name. Convert first looks for a converter registered for the value's exact
 * runtime type under that display name. Failing that, it treats the name as a type name and
 * resolves it by reflection over all loaded assemblies. Resolved types and converter instances are
 * cached in static dictionaries, so AddConverter, although an instance method, changes state that
 * every caller shares.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Data;
using Core.GUI.Properties;

namespace Core.GUI.Converters
{
    public class FactoryConverter : IFactoryConverter
    {
        private const String InstanceFieldName = "Instance";
        /// <summary>
        /// Maps the type of the value to convert to a set of (converter type, display name) pairs.
        /// Here DateTime has a long-format and a short-format text converter, labelled from the
        /// resource strings.
        /// </summary>
        private static readonly Dictionary<Type, HashSet<Tuple<Type, String>>> _predefinedConverters = LoadPredefinedConverters();

        /// <summary>
        /// Runs during static initialization. It must not touch _cachedTypes or
        /// _instancedConverters, because those are declared further down and are still null at that
        /// point.
        /// </summary>
        private static Dictionary<Type, HashSet<Tuple<Type, String>>> LoadPredefinedConverters()
        {
            return new Dictionary<Type, HashSet<Tuple<Type, String>>>()
            {
                { typeof(DateTime), new HashSet<Tuple<Type, String>>(){ new Tuple<Type, String>(typeof(DateTimeToPlainTextConverter), Properties.Resources.LongFormatDateLabel),
                        new Tuple<Type, String>(typeof(ShortDateTimeToPlainTextConverter), Properties.Resources.ShortFormatDate)
                    }
                }
            };
        }

        /// <summary>
        /// Returns the registry's own set, not a copy, so adding to it changes what Convert finds.
        /// An unregistered type or a null type gives null.
        /// </summary>
        public static HashSet<Tuple<Type, String>> GetCollectionOfConvertersByRelatedType(Type theTypeOfTheObjectToConvert)
        {
            HashSet<Tuple<Type, String>> converterSet = null;
            if (theTypeOfTheObjectToConvert != null)
            {
                _predefinedConverters.TryGetValue(theTypeOfTheObjectToConvert, out converterSet);
            }

            return converterSet;
        }

        public static Object Convert(String converterName, Object value, Type targetType = null, Object parameter = null, CultureInfo culture = null)
        {
            Object converted = null;

            if (!String.IsNullOrEmpty(converterName))
            {
                // A null value has no type, so the lookup goes straight to the type-name path. For
                // a DateTime value, a name equal to the short-format resource label, compared
                // without case, selects ShortDateTimeToPlainTextConverter.
                var theConverter = GetConverterByAssociatedType(value?.GetType(), converterName) ?? GetConverter(converterName);
                if (theConverter != null)
                {
                    converted = theConverter.Convert(value, targetType, parameter, culture);
                }
            }

            return converted;
        }

        /// <summary>
        /// Resolves the name to a type through ByName and then returns the cached or newly created
        /// instance. A null or blank name gives null.
        /// </summary>
        public static IValueConverter GetConverter(String converterTypeName)
        {
            IValueConverter theConverter = null;

            if (!String.IsNullOrWhiteSpace(converterTypeName))
            {
                var converterType = ByName(converterTypeName);
                if (converterType != null)
                {
                    theConverter = GetInstanceFromConverterType(converterType);
                }
            }

            return theConverter;
        }

        private static Type ByName(String name)
        {
            Type converterType = null;
            if (!_cachedTypes.TryGetValue(name, out converterType))
            {
                // First tries an exact full-name match in every loaded assembly, newest-loaded
                // first. If that fails, it prefers a type whose short name equals the text, then the
                // first type whose short name contains it, so a short name can still match an
                // unrelated type. GetTypes can throw on assemblies that fail to load.
                converterType = AppDomain.CurrentDomain.GetAssemblies().Reverse().Select(assembly => assembly.GetType(name)).FirstOrDefault(t => t != null)
                                 ?? AppDomain.CurrentDomain.GetAssemblies().Reverse().SelectMany(assembly => assembly.GetTypes()).Where(t => t.Name.Contains(name)).OrderBy(t => t.Name != name).FirstOrDefault();

                // Only successful lookups are cached, so a name that matches nothing rescans every
                // loaded assembly on each call.
                if (converterType != null)
                {
                    _cachedTypes[name] = converterType;
                }
            }

            return converterType;
        }

        private static IValueConverter GetConverterByAssociatedType(Type type, String converterName)
        {
            IValueConverter theConverter = null;

            if (type != null)
            {
                HashSet<Tuple<Type, String>> converterSet = null;
                if (_predefinedConverters.TryGetValue(type, out converterSet))
                {
                    // The display name comparison ignores case. If no pair matches, Item1 is null
                    // and GetInstanceFromConverterType returns null, which lets Convert fall back
                    // to GetConverter.
                    theConverter = GetInstanceFromConverterType(converterSet.Where(tuple => String.Compare(tuple.Item2, converterName, true) == 0).FirstOrDefault()?.Item1);
                }
            }

            return theConverter;
        }

        /// <summary>
        /// Returns one cached instance per converter type. A valid public static Instance field is
        /// preferred. Otherwise the object is created with GetUninitializedObject, which runs no
        /// constructor and no field initializers, so instance fields keep their default values.
        /// </summary>
        private static IValueConverter GetInstanceFromConverterType(Type converterType)
        {
            IValueConverter converter = null;
            if (converterType != null && !_instancedConverters.TryGetValue(converterType, out converter))
            {
                var instanceField = GetInstanceFieldInfoByType(converterType);
                if (instanceField != null)
                {
                    // The argument is ignored for a static field. A null Instance value is
                    // returned but not cached, so the field is read again on the next call.
                    converter = (IValueConverter)instanceField.GetValue(converterType);
                }
                else
                {
                    converter = (IValueConverter)FormatterServices.GetUninitializedObject(converterType);
                }

                if (converter != null && converterType != null)
                {
                    _instancedConverters[converterType] = converter;
                }
            }

            return converter;
        }

        /// <summary>
        /// Accepts the Instance field only when the type reflected on implements IValueConverter.
        /// Otherwise null is returned and an uninitialized object is created instead.
        /// </summary>
        private static System.Reflection.FieldInfo GetInstanceFieldInfoByType(Type converterType)
        {
            FieldInfo instanceField = null;
            if (converterType != null)
            {
                instanceField = converterType.GetField(InstanceFieldName, BindingFlags.Public | BindingFlags.Static);
                if (instanceField != null && !IsValidConverterType(instanceField.ReflectedType))
                {
                    instanceField = null;
                }
            }

            return instanceField;
        }

        private static Boolean IsValidConverterType(Type converterType)
        {
            Boolean result = false;

            if (converterType != null)
            {
                var interfaces = converterType.GetInterfaces();
                if (interfaces != null && interfaces.Length > 0)
                {
                    // Interfaces are matched by full name, ignoring case, and not by type
                    // identity.
                    result = interfaces.Where(implementedInterface => String.Compare(implementedInterface.FullName, typeof(IValueConverter).FullName, true) == 0).Count() > 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Silently does nothing if any argument is missing or the name is blank. An instance is
        /// cached under its runtime type only if none is cached yet, so an earlier instance of the
        /// same converter type keeps winning.
        /// </summary>
        public void AddConverter(Type typeToConvert, IValueConverter converter, String converterNameToShow)
        {
            if (_predefinedConverters != null && typeToConvert != null && converter != null && !String.IsNullOrWhiteSpace(converterNameToShow))
            {
                var tuple = new Tuple<Type, String>(converter.GetType(), converterNameToShow);
                if (!_instancedConverters.ContainsKey(tuple.Item1))
                {
                    _instancedConverters[tuple.Item1] = converter;
                }
                HashSet<Tuple<Type, String>> converterSet = null;
                // A pair is added only when no pair for the same converter type exists under this
                // value type. Registering a second display name for DateTimeToPlainTextConverter
                // on DateTime is therefore ignored.
                if (_predefinedConverters.TryGetValue(typeToConvert, out converterSet))
                {
                    var existingConverter = converterSet.Where(exisitingConverterTp => exisitingConverterTp.Item1 == converter.GetType()).FirstOrDefault();
                    if (existingConverter == null)
                    {
                        converterSet.Add(tuple);
                    }
                }
                else
                {
                    _predefinedConverters.Add(typeToConvert, new HashSet<Tuple<Type, String>>() { tuple });
                }
            }
        }

        HashSet<Tuple<Type, String>> IFactoryConverter.GetCollectionOfConvertersByRelatedType(Type theTypeOfTheObjectToConvert)
        {
            return GetCollectionOfConvertersByRelatedType(theTypeOfTheObjectToConvert);
        }

        Object IFactoryConverter.Convert(string converterName, Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return Convert(converterName, value, targetType, parameter, culture);
        }

        /// <summary>
        /// Keyed by the exact text passed to ByName, so "X" and a full name for the same type are
        /// separate entries.
        /// </summary>
        private static Dictionary<String, Type> _cachedTypes = new Dictionary<String, Type>();

        private static Dictionary<Type, IValueConverter> _instancedConverters = new Dictionary<Type, IValueConverter>();
    }
}
