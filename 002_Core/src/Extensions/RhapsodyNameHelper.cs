/*
 * Turns free text into a Rhapsody element name. Accents are stripped, only ASCII letters, digits,
 * underscores and hyphens survive, repeated separators are collapsed, and the length is capped.
 * The string overload uses metaClass only to decide whether the target is a Requirement, in which
 * case spaces are kept instead of becoming underscores.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Core.Extensions
{
	public static class RhapsodyNameHelper
	{
		public static string ToSafeRhapsodyElementName(
			string rawName,
			string metaClass = "",
			int maxLength = 120,
			string fallbackName = "Unnamed"
		)
		{
			var isRequirement = IsRequirementMetaClass(metaClass);
			return ToSafeRhapsodyElementName(rawName, isRequirement, maxLength, fallbackName);
		}

		public static string ToSafeRhapsodyElementName(
			string rawName,
			bool isRequirement,
			int maxLength = 120,
			string fallbackName = "Unnamed"
		)
		{
			// A blank fallback becomes Unnamed, and maxLength is raised to at least 10. A blank
			// rawName returns the fallback as given, without any filtering.
			if (String.IsNullOrWhiteSpace(fallbackName))
				fallbackName = "Unnamed";

			if (maxLength < 10)
				maxLength = 10;

			if (String.IsNullOrWhiteSpace(rawName))
				return fallbackName;

			var normalized = RemoveDiacritics(rawName.Trim());

			var sb = new StringBuilder();

			foreach (var c in normalized)
			{
				if (IsAsciiLetterOrDigit(c))
				{
					sb.Append(c);
				}
				else if (c == '_')
				{
					sb.Append('_');
				}
				else if (c == '-')
				{
					sb.Append('-');
				}
				else if (Char.IsWhiteSpace(c))
				{
					// En Requirement querés que quede humano.
					// En elementos IBM suele ser más seguro usar underscore.
					sb.Append(isRequirement ? ' ' : '_');
				}
				else
				{
					// Any other character, including punctuation and letters with no ASCII base,
					// becomes an underscore.
					sb.Append('_');
				}
			}

			var result = sb.ToString();

			// For example, "Área de control!" reaches this point as Area_de_control_ and ends as
			// Area_de_control. As a Requirement it ends as Area de control.
			if (isRequirement)
			{
				result = Regex.Replace(result, "[ ]{2,}", " ");
				result = Regex.Replace(result, "_{2,}", "_");
				result = result.Trim(' ', '_', '-');
			}
			else
			{
				result = Regex.Replace(result, @"\s+", "_");
				result = Regex.Replace(result, "_{2,}", "_");
				result = result.Trim('_', '-');
			}

			// After trimming, a name can begin with a digit. Such a name gets a leading
			// underscore, so 3D_view becomes _3D_view.
			if (String.IsNullOrWhiteSpace(result))
				result = fallbackName;

			// Rhapsody suele ser más feliz si el nombre empieza con letra o underscore.
			if (!Char.IsLetter(result[0]) && result[0] != '_')
				result = "_" + result;

			// Cutting may leave a trailing separator, so the result is trimmed again and falls
			// back to fallbackName if nothing remains.
			if (result.Length > maxLength)
			{
				result = result.Substring(0, maxLength);
				result = result.Trim(' ', '_', '-');

				if (String.IsNullOrWhiteSpace(result))
					result = fallbackName;
			}

			return result;
		}

		private static bool IsRequirementMetaClass(string metaClass)
		{
			if (String.IsNullOrWhiteSpace(metaClass))
				return false;

			return String.Equals(
				metaClass.Trim(),
				"Requirement",
				StringComparison.OrdinalIgnoreCase
			);
		}

		private static bool IsAsciiLetterOrDigit(char c)
		{
			return (c >= 'A' && c <= 'Z')
				|| (c >= 'a' && c <= 'z')
				|| (c >= '0' && c <= '9');
		}

		/// <summary>
		/// Decomposing to FormD splits é into e plus a combining accent, which is dropped.
		/// Recomposing with FormC then restores the remaining combined forms.
		/// </summary>
		private static string RemoveDiacritics(string text)
		{
			if (String.IsNullOrEmpty(text))
				return text;

			var normalized = text.Normalize(NormalizationForm.FormD);
			var sb = new StringBuilder();

			foreach (var c in normalized)
			{
				var category = CharUnicodeInfo.GetUnicodeCategory(c);

				if (category != UnicodeCategory.NonSpacingMark)
					sb.Append(c);
			}

			return sb
				.ToString()
				.Normalize(NormalizationForm.FormC);
		}
	}
}
