/// <summary>
/// Declared outside any namespace, so it lies in the global namespace.
/// </summary>
public enum OriginalTextFormat
{
    PlainText,

    /// <summary>
    /// Represents the Rich text format (RTF)
    /// </summary>
    RTF,

    /// <summary>
    /// Represents the Html text format
    /// </summary>
    HTML,

    /// <summary>
    /// Represents the Wiki text format
    /// </summary>
    Wiki,
    Xml,
}
