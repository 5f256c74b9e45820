/*
 * Flattens a bound collection into one display string for WPF, with one item per line. The input's
 * runtime type is tested against a fixed set of list, set, observable collection and dictionary
 * types, and each type has its own text layout. Unmatched types, null and empty collections all
 * give string.Empty. The conversion is one-way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Core.GUI.Converters
{
    public class CollectionToUniqueStringConverter : IValueConverter
    {
        /// <summary>
        /// Shared instance taken from Singleton&lt;T&gt;.Instance, so XAML or code can use one
        /// object instead of creating a new converter each time.
        /// </summary>
        public static readonly CollectionToUniqueStringConverter Instance = Singleton<CollectionToUniqueStringConverter>.Instance;

        private const string SemiColom_Format = "{0};";
        private const string Separator = ";";

        /// <summary>
        /// Each `as` test below runs in turn, but a value has one runtime type, so in practice only
        /// one branch assigns converted. An empty collection fails its Count &gt; 0 test and leaves
        /// string.Empty.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var converted = string.Empty;

            if (value != null)
            {
                var list = value as List<String>;

                // The separator follows every item except the last, so the list {"a","b"} becomes
                // "a;" then a newline then "b".
                if (list != null && list?.Count > 0)
                {
                    converted = String.Join(Separator + Environment.NewLine, list);
                }

                var hashSetString = value as HashSet<String>;

                if (hashSetString != null && hashSetString?.Count > 0)
                {
                    converted = String.Join(Separator + Environment.NewLine, hashSetString);
                }

                var hashSetOfInt = value as HashSet<int>;

                if (hashSetOfInt != null && hashSetOfInt?.Count > 0)
                {
                    converted = String.Join<int>(Separator + Environment.NewLine, hashSetOfInt);
                }

                var hashSetBool = value as HashSet<bool>;

                if (hashSetBool != null && hashSetBool?.Count > 0)
                {
                    converted = String.Join<bool>(Separator + Environment.NewLine, hashSetBool);
                }

                var observableCollection = value as ObservableCollection<String>;

                if (observableCollection != null && observableCollection?.Count > 0)
                {
                    converted = String.Join(Separator + Environment.NewLine, observableCollection);
                }

                var observebleCollectiontInt = value as ObservableCollection<int>;

                if (observebleCollectiontInt != null && observebleCollectiontInt?.Count > 0)
                {
                    converted = String.Join<int>(Separator + Environment.NewLine, observebleCollectiontInt);
                }

                // With int keys, only the values are shown and the keys are dropped. Each value
                // gets its own trailing semicolon, so the values "x" and "y" give "x;" newline
                // "y;", unlike the list layout above.
                var dictionaryOfIntAndString = value as Dictionary<int, string>;

                if (dictionaryOfIntAndString != null && dictionaryOfIntAndString?.Count > 0)
                {
                    converted = String.Join(Environment.NewLine, dictionaryOfIntAndString.Values.Select(val => String.Format(SemiColom_Format, val)));
                }

                var dictionaryOfStringAndString = value as Dictionary<String, String>;
                // With string keys, each entry becomes a "key: value" line. Entries appear in the
                // dictionary's enumeration order.
                if (dictionaryOfStringAndString != null && dictionaryOfStringAndString?.Count > 0)
                {
                    converted = ConvertDictionaryToString(dictionaryOfStringAndString);
                }

                // Handles string keys mapped to string lists; see
                // ConvertDictionaryOfStringListToString for the per-line layout.
                var dictionaryOfStringAndListOfString = value as Dictionary<String, List<String>>;
                if (dictionaryOfStringAndListOfString != null && dictionaryOfStringAndListOfString?.Count > 0)
                {
                    converted = ConvertDictionaryOfStringListToString(dictionaryOfStringAndListOfString);
                }
            }

            return converted;

        }

        /// <summary>
        /// Throws because a joined display string cannot be split back into the original collection
        /// type.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static String ConvertDictionaryToString(Dictionary<string, string> dictionary)
        {
            List<String> dictionaryKeyValueStrings = new List<String>();

            foreach (KeyValuePair<String, String> kvp in dictionary)
            {
                dictionaryKeyValueStrings.Add(String.Format("{0}: {1}", kvp.Key, kvp.Value));
            }

            return String.Join(Environment.NewLine, dictionaryKeyValueStrings);
        }

        /// <summary>
        /// Each entry becomes "key: a; b". A null or empty list still produces a line, "key: " with
        /// nothing after it, so every key appears in the output.
        /// </summary>
        private static String ConvertDictionaryOfStringListToString(Dictionary<string, List<string>> dictionary)
        {
            List<String> dictionaryKeyValueStrings = new List<String>();

            foreach (KeyValuePair<String, List<String>> kvp in dictionary)
            {
                var listAsString = String.Empty;

                if (kvp.Value?.Count > 0)
                {
                    listAsString = String.Join("; ", kvp.Value);
                }

                dictionaryKeyValueStrings.Add(String.Format("{0}: {1}", kvp.Key, listAsString));
            }

            return String.Join(Environment.NewLine, dictionaryKeyValueStrings);
        }
    }
}
