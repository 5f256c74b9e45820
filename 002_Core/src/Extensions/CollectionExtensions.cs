/*
 * Converts values to and from a flat comma-separated text form. CollectionToString walks a value
 * recursively: simple values are formatted culture-invariantly and escaped, dictionaries become
 * key:value pairs, other sequences become their items, and remaining objects become their public
 * readable properties sorted by name, all joined by commas. CreateCollectionFromString goes the
 * other way for one level only. It splits the text with ParseCsv and converts each part to the
 * element, key or value type of a Dictionary or an Add-capable generic collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Core.Extensions
{
	public static class CollectionExtensions
	{
		/// <summary>
		/// Strings are excluded even though they are enumerable, so only real sequences count; null
		/// gives false.
		/// </summary>
		public static bool IsCollectionType(Type type)
		{
			if (type == null)
				return false;

			if (type == typeof(string))
				return false;

			if (type.IsArray)
				return true;

			if (typeof(IEnumerable).IsAssignableFrom(type))
				return true;

			return false;
		}

		public static string CollectionToString(object value)
		{
			if (value == null)
				return null;

			if (IsSimpleType(value.GetType()))
				return Escape(ConvertSimpleValueToString(value));

			if (value is IDictionary dict)
			{
				var entries = new List<string>();
				foreach (DictionaryEntry entry in dict)
				{
					var key = Escape(entry.Key?.ToString());
					var val = CollectionToString(entry.Value);
					entries.Add($"{key}:{val}");
				}
				return string.Join(",", entries);
			}

			if (value is IEnumerable enumerable && !(value is string))
			{
				var items = new List<string>();
				foreach (var item in enumerable)
				{
					items.Add(CollectionToString(item));
				}
				return string.Join(",", items);
			}

			// Fallback for complex objects. For example, an object with Name "a" and Id 2 yields
			// Id:2,Name:a, because the properties are ordered by name.
			return ObjectToString(value);
		}

		private static string ObjectToString(object obj)
		{
			var properties = obj.GetType()
								.GetProperties(BindingFlags.Public | BindingFlags.Instance)
								.Where(p => p.CanRead)
								.OrderBy(p => p.Name);

			var parts = new List<string>();
			foreach (var prop in properties)
			{
				var key = Escape(prop.Name);
				var val = CollectionToString(prop.GetValue(obj));
				parts.Add($"{key}:{val}");
			}

			return string.Join(",", parts);
		}

		private static bool IsSimpleType(Type type)
		{
			var underlyingType = Nullable.GetUnderlyingType(type) ?? type;

			return underlyingType.IsPrimitive
				|| underlyingType.IsEnum
				|| underlyingType == typeof(string)
				|| underlyingType == typeof(decimal)
				|| underlyingType == typeof(DateTime)
				|| underlyingType == typeof(DateTimeOffset)
				|| underlyingType == typeof(Guid)
				|| underlyingType == typeof(TimeSpan);
		}

		/// <summary>
		/// DateTime and DateTimeOffset are matched before IFormattable, which they also implement,
		/// so they get the round-trip "o" format. For example, 1.5 gives "1.5" in every culture,
		/// and true gives "true".
		/// </summary>
		private static string ConvertSimpleValueToString(object value)
		{
			return value switch
			{
				null => null,
				DateTime dt => dt.ToString("o"),
				DateTimeOffset dto => dto.ToString("o"),
				bool b => b.ToString().ToLowerInvariant(),
				IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
				_ => value.ToString()
			};
		}

		/// <summary>
		/// Null becomes an empty string. Text with a comma or quote is wrapped in quotes with its
		/// inner quotes doubled, so a,"b" becomes "a,""b""", which ParseCsv reads back as one part.
		/// </summary>
		private static string Escape(string value)
		{
			if (value == null) return "";

			var needsQuotes = value.Contains(",") || value.Contains("\"");
			if (value.Contains("\""))
				value = value.Replace("\"", "\"\"");

			if (needsQuotes)
				value = "\"" + value + "\"";

			return value;
		}

		/// <summary>
		/// Blank input gives a new empty instance of propertyType. A list needs a generic argument
		/// and an Add method, and items, keys and values are converted using the invariant culture.
		/// </summary>
		public static object CreateCollectionFromString(string value, Type propertyType)
		{
			if (string.IsNullOrWhiteSpace(value))
				return Activator.CreateInstance(propertyType);

			var parts = ParseCsv(value);

			if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				var genericArgs = propertyType.GetGenericArguments();
				var keyType = genericArgs[0];
				var valueType = genericArgs[1];

				var dict = (IDictionary)Activator.CreateInstance(propertyType);

				foreach (var part in parts)
				{
					// ✅ Separar el par key:value en el primer ':'
					var sep = part.IndexOf(':');
					// Only the first colon splits, so in "a:b:c" the key is a and the value is
					// b:c. A part without any colon throws FormatException.
					var pairParts = sep < 0 ? new List<string> { part } : new List<string> { part.Substring(0, sep), part.Substring(sep + 1) }; // divide solo en el primer ':'
					if (pairParts.Count < 2) throw new FormatException("Invalid entry for dictionary: " + part);

					var key = ConvertItem(pairParts[0], keyType);
					var val = ConvertItem(pairParts[1], valueType);
					dict.Add(key, val);
				}

				return dict;
			}

			if (typeof(IEnumerable).IsAssignableFrom(propertyType) && propertyType != typeof(string))
			{
				// The element type is taken as the first generic argument. Items are added in
				// input order through the public Add method found by reflection.
				var elementType = propertyType.GetGenericArguments()[0];
				var collection = Activator.CreateInstance(propertyType);
				var addMethod = propertyType.GetMethod("Add");

				foreach (var part in parts)
				{
					var item = ConvertItem(part, elementType);
					addMethod.Invoke(collection, new[] { item });
				}

				return collection;
			}

			throw new NotSupportedException($"Type not supported: {propertyType}");
		}

		/// <summary>
		/// Enums accept a member name or numeric text, Guids use Guid.Parse, and everything else
		/// goes through Convert.ChangeType with the invariant culture. Text that cannot be parsed
		/// throws.
		/// </summary>
		private static object ConvertItem(string text, Type type)
		{
			if (type.IsEnum) return Enum.Parse(type, text);
			if (type == typeof(Guid)) return Guid.Parse(text);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Splits on commas outside quotes. A quote toggles quoted mode, and a doubled quote inside
		/// quotes gives one literal quote. For x,"y,z","""" the parts are x, y,z and a single
		/// quote. A trailing comma adds an empty last part.
		/// </summary>
		private static List<string> ParseCsv(string input)
		{
			var result = new List<string>();
			var current = new System.Text.StringBuilder();
			var inQuotes = false;

			for (int i = 0; i < input.Length; i++)
			{
				var c = input[i];

				if (c == '"')
				{
					if (inQuotes && i + 1 < input.Length && input[i + 1] == '"')
					{
						current.Append('"');
						i++;
					}
					else
					{
						inQuotes = !inQuotes;
					}
				}
				else if (c == ',' && !inQuotes)
				{
					result.Add(current.ToString());
					current.Clear();
				}
				else
				{
					current.Append(c);
				}
			}

			result.Add(current.ToString());
			return result;
		}
	}
}
