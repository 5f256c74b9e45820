/*
 * Categories for console messages, numbered 0 to 4 in declaration order.
 */
namespace Core
{
    public enum ConsoleMessageType
    {
        Normal,
        Success,
        Warning,
        Error,
        Info
    }
}
