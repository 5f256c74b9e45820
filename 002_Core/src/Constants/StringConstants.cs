/*
 * Shared literal strings and characters, so separators, format patterns, file extensions and
 * attribute names are spelled the same everywhere.
 */
namespace Core.Constants
{
    public static class StringConstants
    {
        /// <summary>
        /// Most punctuation comes as both a string and a char constant, for string joins and for
        /// Split or IndexOf calls that take a char.
        /// </summary>
        public const string Ellipsis = "...";
        public const string OpenBracket = "{";
        public const char OpenBracketChar = '{';
        public const char CloseBracketChar = '}';
        public const string CloseBracket = "}";
        public const string OpenSquareBracket = "[";
        public const char OpenSquareBracketChar = '[';
        public const char CloseSquareBracketChar = ']';
        public const string CloseSquareBracket = "]";
        public const string Coma = ",";
        public const string ComaPlusSpace = ", ";
        public const string ComaInQuotes = "','";
        public const char ComaChar = ',';
        public const string WhiteSpace = " ";
        public const char WhiteSpaceChar = ' ';
        public const string TwoPoints = ":";
        public const string Slash = "/";
        public const char SlashChar = '/';
        public const string Backslash = @"\";
        public const char BackslashChar = '\\';
        public const string Dot = ".";
        public const string Name = "Name";
        public const string Log = "Log";
        public const string LogExtension = "log";
        public const string SemiColon = ";";
        /// <summary>
        /// Single-character replacements for ";" and "=", kept next to the characters they pair
        /// with so callers can swap one for the other in text that uses those characters as
        /// delimiters.
        /// </summary>
        public const string EscapedSemiColon = "¬";
        public const string OpenParenthesis = "(";
        public const char OpenParenthesisChar = '(';
        public const string CloseParenthesis = ")";
        public const char CloseParenthesisChar = ')';
        public const string Arrow = "->";
        public const string ThickArrow = "=>";
        public const string LargeArrow = "-->";
        public const string LargeThickArrow = "==>";
        public const string Quote = "'";
        public const string Tab = "\t";
        public const string Equal = "=";
        public const string EscapedEqual = "ª";
        /// <summary>
        /// Shows at most two decimals and drops trailing zeros, so 3.14159 gives "3.14", 2.5 gives
        /// "2.5" and 2 gives "2".
        /// </summary>
        public const string Two_Decimals_Format = "{0:0.##}";
        public const string Bullet_Format = "• {0}";
        public const string Two_Strings_WhitesPace_Format = "{0} {1}";
        /// <summary>
        /// Joins two strings with a Windows CR+LF line break, for example "a\r\nb".
        /// </summary>
        public const string Two_Strings_BreakLine_Format = "{0}\r\n{1}";
        public const string Two_Strings_Format = "{0}{1}";
        public const string Single_String_Format = "{0}";
        public const string FileName_Extension_String_Format = "{0}.{1}";
        public const string Single_String_Format_GroupBox_Header = "{0}:";
        public const string Two_Strings_Colon_Format = "{0}: {1}";
        public const string Percentage_Format = "{0}%";
        public const string Percentage_Format_With_Whitespace = "{0} %";
        public const string Hexadecimal_Number_Prefix = "0x";
        public const string X509_Subject_Prefix = "CN=";
        /// <summary>
        /// A multi-character separator, much less likely than a single character to appear inside
        /// the values it joins.
        /// </summary>
        public const string Separator1 = "@@@_$$$_@@@";
        /// <summary>
        /// WPF pack URI pattern: {0} is the assembly name and {1} the resource path within it.
        /// </summary>
        public const string PackResourceFormat = "pack://application:,,,/{0};component/{1}";
        public const string AllFiles = "*";
        public const string AllFilesFilter = "*.*";
        public const string DLL = "dll";
        public const string EXE = "exe";
        /// <summary>
        /// Extensions come with and without the leading dot and as search patterns, because
        /// different APIs expect different forms.
        /// </summary>
        public const string DllExtension = ".dll";
        public const string ExeExtension = ".exe";
        public const string DllExtensionSearchPattern = "*.dll";
        public const string ExeExtensionSearchPattern = "*.exe";
        public const string ElementInDiagramXCoordinate = "x";
        public const string ElementInDiagramYCoordinate = "y";
        public const string ElementInDiagramWidth = "width";
        public const string ElementInDiagramHeight = "height";
        public const string ElementInDiagramZOrder = "zorder";
    }
}
