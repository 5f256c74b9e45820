// Stand-in for the MHT (MIME HTML) import and export of the DevExpress document server, written
// from the callers in this tree (003_CoreGUI). Export wraps the HTML of the document in a one-part
// multipart/related message; import takes the first text/html part of a message (or a message
// whose body is HTML), decoding base64 or quoted-printable in the charset it names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class MhtFormat
    {
        private const string Boundary = "----=_NextPart_000_0000";

        public static string Write(string html)
        {
            string body = Convert.ToBase64String(Encoding.UTF8.GetBytes(html ?? string.Empty), Base64FormattingOptions.InsertLineBreaks);
            return "MIME-Version: 1.0\r\n"
                + "Content-Type: multipart/related; boundary=\"" + Boundary + "\"; type=\"text/html\"\r\n\r\n"
                + "--" + Boundary + "\r\n"
                + "Content-Type: text/html; charset=\"utf-8\"\r\n"
                + "Content-Transfer-Encoding: base64\r\n\r\n"
                + body + "\r\n"
                + "--" + Boundary + "--\r\n";
        }

        /// <summary>The HTML the message holds; empty when it holds none.</summary>
        public static string ReadHtml(string mht)
        {
            SplitPart(mht ?? string.Empty, out Dictionary<string, string> headers, out string body);
            headers.TryGetValue("content-type", out string contentType);
            contentType = contentType ?? string.Empty;

            Match boundary = Regex.Match(contentType, "boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
            if (contentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && boundary.Success)
            {
                foreach (string part in body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None))
                {
                    string html = ReadHtml(part.TrimStart('\r', '\n'));
                    if (html.Length > 0)
                    {
                        return html;
                    }
                }
                return string.Empty;
            }
            if (!contentType.StartsWith("text/html", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            Match charset = Regex.Match(contentType, "charset=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
            Encoding encoding = charset.Success ? Encoding.GetEncoding(charset.Groups[1].Value) : Encoding.UTF8;
            headers.TryGetValue("content-transfer-encoding", out string transferEncoding);
            switch ((transferEncoding ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "base64":
                    return encoding.GetString(Convert.FromBase64String(body.Trim()));
                case "quoted-printable":
                    return encoding.GetString(DecodeQuotedPrintable(body));
                default:
                    return body;
            }
        }

        /// <summary>Splits a MIME entity at its first empty line into headers (names in lower case, folded lines joined) and body.</summary>
        private static void SplitPart(string entity, out Dictionary<string, string> headers, out string body)
        {
            headers = new Dictionary<string, string>();
            Match end = Regex.Match(entity, "\r?\n\r?\n");
            string head = end.Success ? entity.Substring(0, end.Index) : entity;
            body = end.Success ? entity.Substring(end.Index + end.Length) : string.Empty;
            foreach (string line in Regex.Replace(head, "\r?\n[ \t]+", " ").Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim().ToLowerInvariant()] = line.Substring(colon + 1).Trim();
                }
            }
        }

        private static byte[] DecodeQuotedPrintable(string text)
        {
            text = Regex.Replace(text, "=\r?\n", string.Empty);
            var bytes = new MemoryStream();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                {
                    bytes.WriteByte(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    byte[] character = Encoding.UTF8.GetBytes(text[i].ToString());
                    bytes.Write(character, 0, character.Length);
                }
            }
            return bytes.ToArray();
        }
    }
}
