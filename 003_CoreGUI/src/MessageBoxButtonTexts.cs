namespace Core.GUI
{
    /// <summary>
    /// Own texts for the buttons of a message box; a button whose text is left null or blank shows
    /// its localized default.
    /// </summary>
    public class MessageBoxButtonTexts
    {
        public string OK { get; set; }

        public string Cancel { get; set; }

        public string Yes { get; set; }

        public string No { get; set; }
    }
}
