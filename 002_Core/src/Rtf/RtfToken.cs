/*
 * Represents a typed span of an RTF string as a start index and length, without copying the text.
 * Equality and hashing work on the span's characters rather than on its position, so two tokens
 * with the same type and text at different offsets, or in different strings, are equal.
 */
using System;
using NLog;
using RichTextManager;

namespace Core.Rtf
{
    public struct RtfToken : IEquatable<RtfToken>
    {
        /// <summary>
        /// The default value has a null Rtf, so IsEmpty is true and ToString returns an empty
        /// string.
        /// </summary>
        public static RtfToken None { get; } = new RtfToken();

        public RtfToken(RtfTokenType type, int startIndex, int length, string rtf) : this()
        {
            this.Type = type;
            this.StartIndex = startIndex;
            this.Length = length;
            this.Rtf = rtf;
        }

        public RtfTokenType Type { get; set; }

        public int StartIndex { get; set; }

        public int Length { get; set; }

        public string Rtf { get; set; }

        public bool IsEmpty => this.Rtf == null;

        /// <summary>
        /// Type and Length are checked first, so different lengths are unequal before any text is
        /// read. An empty token equals only another empty token of the same type and length.
        /// </summary>
        public bool Equals(RtfToken other)
        {
            if (this.Type != other.Type)
            {
                return false;
            }

            if (this.Length != other.Length)
            {
                return false;
            }

            if (this.IsEmpty)
            {
                return other.IsEmpty;
            }

            // An ordinal comparison over Length characters from each token's own StartIndex; for
            // example, "ab" at 0 in "abc" equals "ab" at 2 in "xxab".
            return string.CompareOrdinal(this.Rtf, this.StartIndex, other.Rtf, other.StartIndex, this.Length) == 0;
        }

        bool IEquatable<RtfToken>.Equals(RtfToken other)
        {
            return this.Equals(other);
        }

        public static bool operator ==(RtfToken first, RtfToken second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(RtfToken first, RtfToken second)
        {
            return !first.Equals(second);
        }

        public override string ToString()
        {
            if (this.Rtf == null)
            {
                return string.Empty;
            }

            return this.Rtf.Substring(this.StartIndex, this.Length);
        }

        public override bool Equals(object obj)
        {
            return obj is RtfToken rtfToken && this.Equals(rtfToken);
        }

        public override int GetHashCode()
        {
            if (this.Rtf == null)
            {
                return 0;
            }

            int hashCode = this.Type.GetHashCode() ^ this.Length.GetHashCode();
            int startIndex = this.StartIndex;
            // XORs every span character's hash into the type and length hash, so tokens that are
            // equal under Equals produce the same value; an empty token hashes to 0.
            for (int index = 0; index <= this.Length - 1; index++)
            {
                hashCode ^= this.Rtf[startIndex + index].GetHashCode();
            }

            return hashCode;
        }
    }
}
