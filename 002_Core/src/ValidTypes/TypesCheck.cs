/*
 * Classifies loosely typed values as numeric, text or key-value sequences, handing back a typed
 * copy through out parameters. Each check returns false for null and leaves its outputs null when
 * it fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Core.ValidTypes
{
	public static class TypesCheck
	{
		public static bool IsNumericValue(object value)
		{
			if (value == null)
				return false;

			string resultAsString;
			double? number;

			return IsNumericValue(value, out resultAsString, out number);
		}

		/// <summary>
		/// Strings count when double.TryParse accepts them under the current culture, and they are
		/// returned unchanged. Boxed numeric primitives are converted through dynamic to their
		/// ToString text and to double, so large long, ulong or decimal values can lose precision.
		/// </summary>
		public static bool IsNumericValue(object value, out string result, out double? resultAsDouble)
		{
			result = null;
			var successful = false;
			resultAsDouble = null;

			if (value == null)
				return successful;

			double _tmpNumber;

			if (value is string stringValue && double.TryParse(stringValue, out _tmpNumber))
			{
				result = stringValue;
				resultAsDouble = _tmpNumber;
				successful = true;
			}
			else if (value is byte || value is sbyte ||
				 value is short || value is ushort ||
				 value is int || value is uint ||
				 value is long || value is ulong ||
				 value is float || value is double || value is decimal)
			{
				result = ((dynamic)value).ToString();
				resultAsDouble = (double)((dynamic)value);
				successful = true;
			}

			return successful;
		}

		/// <summary>
		/// Type.GetTypeCode reports an enum as its underlying integer code, so enum types return
		/// true. Nullable&lt;int&gt; reports Object and returns false.
		/// </summary>
		public static bool IsNumericType(Type type)
		{
			if (type == null)
				return false;

			var code = Type.GetTypeCode(type);

			switch (code)
			{
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.UInt16:
				case TypeCode.UInt32:
				case TypeCode.UInt64:
				case TypeCode.Int16:
				case TypeCode.Int32:
				case TypeCode.Int64:
				case TypeCode.Decimal:
				case TypeCode.Double:
				case TypeCode.Single:
					return true;
				default:
					return false;
			}
		}

		public static bool IsStringValue(dynamic value, out string resultAsString)
		{
			resultAsString = null;
			var successful = false;

			if (value == null)
				return successful;

			if (value is string)
			{
				resultAsString = value as string;
				successful = true;
			}
			else if (value is IEnumerable resultAsEnumerable)
			{
				// Any other sequence is serialized as a JSON array; for example, an int array
				// holding 1 and 2 gives [1,2]. If serialization throws, the method still reports
				// success with a null string.
				try
				{
					resultAsString = JsonSerializer.Serialize(resultAsEnumerable.Cast<object>().ToArray());
				}
				catch { }

				successful = true;
			}

			return successful;
		}

		public static bool IsIEnumerableOfNumericValues(dynamic value, out IEnumerable<KeyValuePair<string, double>> resultAsIEnumerableOfNumbers)
		{
			var successful = false;
			resultAsIEnumerableOfNumbers = null;

			if (value == null)
				return successful;

			// The is test matches only sequences whose elements are exactly KeyValuePair<string,
			// double>, such as Dictionary<string, double>. A Dictionary<string, int> does not
			// qualify, because the struct element type allows no variance.
			if (value is IEnumerable<KeyValuePair<string, double>>)
			{
				resultAsIEnumerableOfNumbers = value as IEnumerable<KeyValuePair<string, double>>;
				successful = true;
			}

			return successful;
		}

		public static bool IsIEnumerableOfStringValues(dynamic value, out IEnumerable<KeyValuePair<string, string>> resultAsIEnumerableOfNumbers)
		{
			var successful = false;
			resultAsIEnumerableOfNumbers = null;

			if (value == null)
				return successful;

			if (value is IEnumerable<KeyValuePair<string, string>>)
			{
				resultAsIEnumerableOfNumbers = value as IEnumerable<KeyValuePair<string, string>>;
				successful = true;
			}

			return successful;
		}
	}
}
