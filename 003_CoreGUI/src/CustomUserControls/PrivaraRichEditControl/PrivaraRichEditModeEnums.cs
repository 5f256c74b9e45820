namespace Core.GUI.CustomUserControls.PrivaraRichEditControl
{
    using System.Dynamic;

    /// <summary>
    ///     How to synchonise the bound data and the data displayed on the PrivaraRichEdit control.
    /// </summary>
    public enum PrivaraRichEditUpdateMode
    {
        /// <summary>
        ///     Synchonise the bound data and the data displayed just when the PrivaraRichEdit control loses focus.
        /// </summary>
        LostFocus = 0,

        /// <summary>
        ///     Synchonise the bound data and the data displayed in the PrivaraRichEdit control immediately after edit.
        /// </summary>
        /// <remarks>
        ///     Immediate mode doesn't work with the normal style. External changes to data will cause PrivaraRichEdit to update.
        /// </remarks>
        Immediate = 1,

        /// <summary>
        ///     Synchonise the bound data and the data displayed in the PrivaraRichEdit control when the bound control calls UpdateSource().
        /// </summary>
        Explicit = 2,
    }

    /// <summary>
    ///     How to display plain text in the PrivaraRichEditViewer control.
    /// </summary>
    public enum PrivaraRichEditViewerDisplayMode
    {
        /// <summary>
        ///     Just display the source text.
        /// </summary>
        PlainText = 0,

        /// <summary>
        ///     Rich RTF text formatting support.
        /// </summary>
        RichText = 1,
    }

    /// <summary>
    ///     How to display the plain text in the tooltip.
    /// </summary>
    public enum PrivaraRichEditViewerToolTipMode
    {
        /// <summary>
        ///     Just display the source text.
        /// </summary>
        PlainText = 0,

        /// <summary>
        ///     Rich RTF text formatting support.
        /// </summary>
        RichText = 1,
    }
}
