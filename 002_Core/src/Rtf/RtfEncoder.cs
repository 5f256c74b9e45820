using System;
using System.Text;

namespace Core.Rtf
{
	public static class RtfEncoder
	{
		/// <summary>
		/// Encodes a text string into RTF-safe content (single-line, no document header).
		/// - Escapes backslash, braces
		/// - Converts CR/LF into \par (or \line)
		/// - Converts tabs to \tab (optional)
		/// - Non-ASCII code points are encoded as \uN?  (N can be negative)
		/// - Surrogate pairs are encoded as two \uN? tokens (UTF-16 units)
		/// </summary>
		public static string EncodeText(string s, char fallbackAscii = '?', bool convertNewlinesToPar = true, bool convertTabs = true)
		{
			// A null input yields an empty body rather than throwing. An empty string takes the
			// same path, since the loop never runs.
			if (s == null)
				return string.Empty;

			// Reserve some extra space for control words
			var sb = new StringBuilder(s.Length + 32);

			// Fallback char must be ASCII for \uN? semantics
			if (fallbackAscii > 127)
				throw new ArgumentException("Fallback must be a single ASCII character (0..127).", nameof(fallbackAscii));

			// Iterate by UTF-16 code units (char). For surrogate pairs, emit two \uN? sequences.
			int i = 0;
			while (i < s.Length)
			{
				char ch = s[i];

				// Control character handling first
				if (ch == '\r' || ch == '\n')
				{
					// handle CRLF as single \par
					if (ch == '\r' && i + 1 < s.Length && s[i + 1] == '\n') i++;
					// A CR, an LF or a CRLF pair each produce exactly one token. A lone CR
					// followed later by LF produces two.
					sb.Append(convertNewlinesToPar ? "\\par " : "\\line ");
					i++;
					continue;
				}

				if (ch == '\t')
				{
					sb.Append(convertTabs ? "\\tab " : "\t");
					i++;
					continue;
				}

				// Escape core RTF specials
				if (ch == '\\')
				{
					sb.Append("\\\\");
					i++;
					continue;
				}
				if (ch == '{')
				{
					sb.Append("\\{");
					i++;
					continue;
				}
				if (ch == '}')
				{
					sb.Append("\\}");
					i++;
					continue;
				}

				// ASCII printable or other ASCII whitespace -> emit directly
				if (ch <= 127)
				{
					// Control chars below 0x20, other than CR, LF and tab, pass through unescaped.
					sb.Append(ch);
					i++;
					continue;
				}

				// For Unicode chars (non-ASCII): handle surrogate pairs and encode as \uN?
				short hi, lo;
				if (char.IsHighSurrogate(ch))
				{
					// expect following low surrogate
					if (i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]))
					{
						// full code point -> emit two UTF-16 units as RTF Unicode pairs
						int codePoint = char.ConvertToUtf32(ch, s[i + 1]);
						// For RTF, emit the UTF-16 unit values (not the codepoint), because most readers expect UTF-16 units
						hi = (short)ch;
						lo = (short)s[i + 1];
						sb.Append("\\u").Append(hi).Append(fallbackAscii);
						sb.Append("\\u").Append(lo).Append(fallbackAscii);
						i += 2;
						continue;
					}
					else
					{
						// malformed high surrogate without low -> treat as \u of its value
						short val = (short)ch;
						sb.Append("\\u").Append(val).Append(fallbackAscii);
						i++;
						continue;
					}
				}
				else if (char.IsLowSurrogate(ch))
				{
					// orphan low surrogate
					short val = (short)ch;
					sb.Append("\\u").Append(val).Append(fallbackAscii);
					i++;
					continue;
				}
				else
				{
					// Normal BMP non-ASCII code unit -> signed 16-bit representation
					// Code units up to 0x7FFF are emitted as they are.
					int code = (int)ch;
					if (code <= 0x7FFF)
					{
						hi = (short)ch; // safe cast fits positive
					}
					else
					{
						// code units in BMP are <= 0xFFFF. For values <= 0xFFFF but > 0x7FFF we map into signed 16-bit:
						// signed = code - 65536  (results in negative short)
						int mapped = code - 65536;
						hi = (short)mapped;
					}

					sb.Append("\\u").Append(hi).Append(fallbackAscii);
					i++;
					continue;
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Produce a full RTF document wrapper containing the encoded body.
		/// </summary>
		public static string WrapAsRtfDocument(string encodedBody, int ansiCodePage = 1252, string fontName = "Arial", int fontSizeHalfPoints = 24)
		{
			// Throws NullReferenceException when encodedBody is null. EncodeText never returns
			// null.
			var sb = new StringBuilder(encodedBody.Length + 128);
			sb.Append("{\\rtf1\\ansi\\ansicpg").Append(ansiCodePage).Append("\\deff0\\uc1");
			sb.Append("{\\fonttbl{\\f0 ").Append(fontName).Append(";}}");
			sb.Append("\\f0\\fs").Append(fontSizeHalfPoints); // default font control
			// The newline only separates the header from the body. RTF readers ignore bare CR/LF,
			// so it adds no text.
			sb.Append("\n");
			sb.Append(encodedBody);
			sb.Append("}");
			return sb.ToString();
		}

		/// <summary>
		/// Convenience function: encode plain text and wrap as a full RTF document.
		/// </summary>
		public static string ToRtfDocument(string plainText, char fallbackAscii = '?', bool convertNewlinesToPar = true, bool convertTabs = true, int ansiCodePage = 1252, string fontName = "Arial", int fontSizeHalfPoints = 24)
		{
			var body = EncodeText(plainText, fallbackAscii, convertNewlinesToPar, convertTabs);
			return WrapAsRtfDocument(body, ansiCodePage, fontName, fontSizeHalfPoints);
		}

		/// <summary>
		/// Encode plain text into RTF where non-ASCII characters are emitted as code-page bytes \'XXhex
		/// using the specified system code page (e.g. 1250 for Eastern European Windows-1250).
		/// </summary>
		/// <param name="s">input text. Each char is encoded on its own; surrogates fall back to \uN?.</param>
		/// <param name="codePage">System code page (e.g. 1250, 1252, 1255...)</param>
		/// <param name="unicodeFallbackAscii">ASCII char used for the \uN? fallback when the code page cannot encode a char</param>
		public static string EncodeTextWithAnsiHexFallback(string s, int codePage = 1252, char unicodeFallbackAscii = '?')
		{
			if (s == null) return string.Empty;

			// Exception fallbacks make unmappable chars throw, which drives the catch below.
			// GetEncoding itself throws for an unknown or unregistered code page.
			var enc = Encoding.GetEncoding(codePage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
			var sb = new StringBuilder(s.Length + 32);

			// iterate by char, encoding each char with the target code page; a CRLF pair is read as
			// one CR
			foreach (char ch in s.Replace("\r\n", "\r"))
			{
				// Escape RTF specials
				if (ch == '\\') { sb.Append("\\\\"); continue; }
				if (ch == '{') { sb.Append("\\{"); continue; }
				if (ch == '}') { sb.Append("\\}"); continue; }
				// A CR, an LF or a CRLF pair each give one \par, as in EncodeText.
				if (ch == '\r') { sb.Append("\\par "); continue; }
				if (ch == '\n') { sb.Append("\\par "); continue; }
				if (ch == '\t') { sb.Append("\\tab "); continue; }

				if (ch <= 127)
				{
					sb.Append(ch);
					continue;
				}

				// For each char, try to encode using the target code page. This returns 1 or 2 bytes (DBCS).
				try
				{
					var bytes = enc.GetBytes(new[] { ch });
					foreach (var b in bytes)
					{
						// Emit as \'XX where XX is lowercase hex (e.g. \'e0)
						sb.Append("\\'");
						sb.Append(b.ToString("x2"));
					}
				}
				catch (EncoderFallbackException)
				{
					// Not representable in target code page -> fallback to \uN? with ASCII fallback
					short code = (short)ch;
					sb.Append("\\u").Append(code).Append(unicodeFallbackAscii);
				}
			}

			return sb.ToString();
		}

	}
}
