/*
 * RTF list styles, numbered explicitly so their stored values stay fixed.
 */
namespace Core.Rtf
{
    public enum RtfListType
    {
        Bulleted = 0,
        Numbered = 1,
    }
}
