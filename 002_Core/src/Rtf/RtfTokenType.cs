/*
 * Kinds of token in an RTF stream, numbered explicitly with None as zero.
 */
namespace Core.Rtf
{
    public enum RtfTokenType
    {   
        None = 0,
        StartGroup = 1,
        EndGroup = 2,
        CRLF = 3,
        ControlWord = 4,
        ControlSymbol = 5,
        IgnoredDelimiter = 6,
        Content = 7,
    }
}
