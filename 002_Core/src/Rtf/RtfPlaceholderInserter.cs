using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Core.Rtf
{
	/// <summary>
	/// Splits RTF fragments into list items and inserts a generated list into a template at a
	/// placeholder.
	/// </summary>
	public static class RtfPlaceholderInserter
	{
		/// <summary>
		/// Inserts a raw RTF block (containing multiple fields) into a RTF template at a 
		/// placeholder, generating list tables and raw item strings via RtfListTemplate.
		/// </summary>
		public static string InsertListAtPlaceholder(
			string rtfTemplate,
			string placeholder,
			RtfListTemplate listTemplate,
			IEnumerable<string> rawRtfItems,
			bool validateBalancedBraces = true)
		{
			if (string.IsNullOrEmpty(rtfTemplate))
				throw new ArgumentException("RTF template cannot be null or empty.", nameof(rtfTemplate));

			if (string.IsNullOrEmpty(placeholder))
				throw new ArgumentException("Placeholder token cannot be null or empty.", nameof(placeholder));

			if (listTemplate == null)
				throw new ArgumentNullException(nameof(listTemplate));

			var sb = new StringBuilder();

			// A null item sequence still inserts the list tables with no items.
			if (rawRtfItems != null)
			{
				foreach (var part in rawRtfItems)
				{
					if (validateBalancedBraces && !IsBalancedBraces(part))
						throw new InvalidOperationException("One of the raw RTF items has unbalanced braces.");

					sb.Append(listTemplate.BuildListItemRaw(part, 0));
				}
			}

			// The list table is emitted inline in the body rather than in the header. This works
			// in readers that accept it there.
			var block = listTemplate.BuildListTables() + sb.ToString();

			if (rtfTemplate.IndexOf(placeholder, StringComparison.Ordinal) < 0)
				throw new ArgumentException($"Placeholder '{placeholder}' not found in template.");

			// Every occurrence of the placeholder is replaced, so duplicates repeat the whole list
			// table.
			return rtfTemplate.Replace(placeholder, block);
		}

		/// <summary>
		/// Splits a mixed RTF fragment (with fields and paragraphs) into independent items ({\field...} and {\pard...}).
		/// </summary>
		public static List<string> SplitIntoFieldGroupsOrParagraphs(string rtfLinksSingleString, bool fallbackToParSplit = true)
		{
			var result = ExtractTopLevelFieldGroups(rtfLinksSingleString);
			// The \par split runs only when no \field group was found, so mixed input keeps only
			// its fields.
			if (result.Count == 0 && fallbackToParSplit)
				result = SplitByPar(rtfLinksSingleString);
			return result;
		}

		/// <summary>
		/// Extracts all top-level groups starting with \field (e.g., {\field ...}, {\*\fldinst ...}{\fldrslt ...}).
		/// Braces are interpreted outside of control words and escaped braces.
		/// </summary>
		public static List<string> ExtractTopLevelFieldGroups(string rtf)
		{
			var list = new List<string>();
			if (string.IsNullOrEmpty(rtf)) return list;

			int i = 0, n = rtf.Length;
			while (i < n)
			{
				// find next top-level '{' that is not escaped
				int start = NextUnescapedBrace(rtf, i, '{');
				if (start < 0) break;

				int end = FindMatchingGroupEnd(rtf, start);
				// An unclosed group stops the scan, so any groups after it are not returned.
				if (end < 0) break;

				var group = rtf.Substring(start, end - start + 1);

				if (StartsWithControlWord(group, @"\field"))
					list.Add(group);

				// The scan resumes after the whole group, so nested \field groups inside another
				// group are never returned separately.
				i = end + 1;
			}
			return list;
		}

		/// <summary>
		/// Splits a body by \par and wraps non-empty segments as {\pard ...}. This is only a fallback method.
		/// </summary>
		public static List<string> SplitByPar(string rtf)
		{
			var list = new List<string>();
			if (string.IsNullOrEmpty(rtf)) return list;

			// Simple and robust for \par; pairs with ExtractTopLevelFieldGroups when mixing content.
			var parts = Regex.Split(rtf, @"\\par(?![a-zA-Z])");
			foreach (var p in parts)
			{
				var t = p.Trim();
				if (string.IsNullOrEmpty(t)) continue;

				// A segment that already looks like a group is kept unchanged, even when its
				// braces are unbalanced.
				var frag = t.StartsWith("{") && t.EndsWith("}") ? t : "{\\pard " + t + "}";
				list.Add(frag);
			}
			return list;
		}

		// ------------------- helpers (brace/control-word awareness) -------------------

		public static bool IsBalancedBraces(string s)
		{
			if (string.IsNullOrEmpty(s)) return true;

			int depth = 0;
			bool escaped = false;

			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];

				if (escaped)
				{
					escaped = false;
					continue;
				}

				// A backslash escapes exactly the next char. This covers \{, \} and \\, and makes
				// a control word's first letter skipped harmlessly.
				if (c == '\\')
				{
					escaped = true;
					continue;
				}

				if (c == '{') depth++;
				else if (c == '}')
				{
					depth--;
					if (depth < 0) return false;
				}
			}
			// A trailing lone backslash counts as unbalanced.
			return depth == 0 && !escaped;
		}

		private static int NextUnescapedBrace(string s, int startIndex, char brace)
		{
			bool escaped = false;
			for (int i = startIndex; i < s.Length; i++)
			{
				char c = s[i];

				if (escaped)
				{
					escaped = false;
					continue;
				}

				if (c == '\\')
				{
					escaped = true;
					continue;
				}

				if (c == brace) return i;
			}
			return -1;
		}

		private static int FindMatchingGroupEnd(string s, int start)
		{
			if (start < 0 || start >= s.Length || s[start] != '{') return -1;

			int depth = 0;
			bool escaped = false;

			for (int i = start; i < s.Length; i++)
			{
				char c = s[i];

				if (escaped)
				{
					escaped = false;
					continue;
				}

				if (c == '\\')
				{
					escaped = true;
					continue;
				}

				if (c == '{') depth++;
				else if (c == '}')
				{
					depth--;
					if (depth == 0) return i;
				}
			}
			return -1;
		}

		private static bool StartsWithControlWord(string group, string controlWord /* e.g. @"\field" */)
		{
			// Skip the leading '{' and any trailing whitespace right after it
			if (string.IsNullOrEmpty(group) || group[0] != '{') return false;

			int i = 1;
			while (i < group.Length && char.IsWhiteSpace(group[i])) i++;

			// Handle optional \* destination prefix just in case
			if (i < group.Length && group[i] == '\\' && i + 1 < group.Length && group[i + 1] == '*')
			{
				// Skipping \* lets {\*\field ...} match as well.
				i += 2;
				while (i < group.Length && char.IsWhiteSpace(group[i])) i++;
			}

			// Now we need a control word at position i
			if (i >= group.Length || group[i] != '\\') return false;

			// Compare the control word as a prefix at position i
			if (string.Compare(group, i, controlWord, 0, controlWord.Length, StringComparison.Ordinal) == 0)
			{
				return true;
			}
			return false;
		}
	}

}
